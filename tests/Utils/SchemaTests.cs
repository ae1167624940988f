/*
 * Deserializes small hand-written XML documents with XmlSerializer into the Utils.Schemas types
 * and checks chosen fields. Read builds a serializer for the root type with every schema type as
 * an extra type, asserts CanDeserialize on the reader, then deserializes. Documents supplies
 * theory rows built by Case: the root type, the XML, a probe that turns the result into one
 * string, and the expected string. The KDM test reads the security message, then deserializes its
 * extension element again with a serializer of its own. The last test checks that a root with the
 * same name in another namespace is refused.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Xunit;
using CPL = Utils.Schemas.SMPTE.CPL;
using DCST = Utils.Schemas.SMPTE.DCST;
using ETM = Utils.Schemas.SMPTE.ETM;
using FLM = Utils.Schemas.ISDCF.FLM;
using KDM = Utils.Schemas.SMPTE.KDM;
using SiteList = Utils.Schemas.SiteList.SiteList;

namespace Tests.Utils
{
    public class SchemaTests
    {
        // As Play does: every Utils.Schemas.* type goes in as an extra type, so each serializer
        // built here also proves that no schema type breaks such a serializer.
        private static readonly Type[] _rgTypes = typeof(SiteList).Assembly.GetTypes().Where(t => (t.Namespace != null) && t.Namespace.StartsWith("Utils.Schemas.")).ToArray();

        /// <summary>
        /// Declares the dsig prefix for the XML signature namespace; it goes on the KDM root so the
        /// dsig: elements in the document and in Signature resolve.
        /// </summary>
        private const string Dsig = "xmlns:dsig='http://www.w3.org/2000/09/xmldsig#'";
        /// <summary>
        /// Id and IssueDate elements that the subtitle reel document starts with.
        /// </summary>
        private const string Head = "<Id>urn:uuid:1</Id><IssueDate>2012-01-01T00:00:00Z</IssueDate>";
        /// <summary>
        /// A Signature block with one Reference to the AuthenticatedPublic Id, a digest method, and
        /// key info that carries an X509 certificate. It uses the dsig prefix, so it must be placed
        /// inside an element that includes Dsig. The test only reads these values; nothing verifies
        /// the signature.
        /// </summary>
        private const string Signature = "<dsig:Signature><dsig:SignedInfo><dsig:Reference URI='#ID_AuthenticatedPublic'>"
                                         + "<dsig:DigestMethod Algorithm='http://www.w3.org/2000/09/xmldsig#sha1'/><dsig:DigestValue>AQID</dsig:DigestValue>"
                                         + "</dsig:Reference></dsig:SignedInfo><dsig:SignatureValue>AQIDBA==</dsig:SignatureValue><dsig:KeyInfo><dsig:X509Data><dsig:X509Certificate>"
                                         // A self-signed certificate for CN=signer, made once with openssl.
                                         + "MIIBezCCASWgAwIBAgIUPj6ln2ssdnecWTCx8bhidATNAEgwDQYJKoZIhvcNAQELBQAwETEPMA0GA1UEAwwGc2lnbmVyMCAXDTI2MTIxMzIzMDcwNloYDzIxMjYxMTE5MjMwNzA2WjARMQ8wDQYDVQQDDAZzaWduZXIwXDANBgkqhkiG9w0BAQEFAANLADBIAkEA81foURmpeavAlp707isJdQOnylUYKBvCtp9XnsVRyPZIVxWJc+h8Y0wuLd5PrRK29xmPAfBp+ZIo+LGyTfTg9wIDAQABo1MwUTAdBgNVHQ4EFgQUnE7pK2AGjr9PCIN0LiEFQ1kJsGowHwYDVR0jBBgwFoAUnE7pK2AGjr9PCIN0LiEFQ1kJsGowDwYDVR0TAQH/BAUwAwEB/zANBgkqhkiG9w0BAQsFAANBAMBvc8fGPE+HfcCEfcJ3dX6umEGcdQJJWK0flAjWk9d8Fnfj9ZXDXv/sm1UmrqjhC5FQMAdwiLMLeWS48ATQ+F4="
                                         + "</dsig:X509Certificate></dsig:X509Data></dsig:KeyInfo></dsig:Signature>";

        private static object Read(Type type, string xml)
        {
            // The constructor builds mappings for the root type and every extra type, and
            // XmlSerializer throws on any mapping it cannot build, so each call also tests the
            // whole schema set.
            XmlSerializer xs = new XmlSerializer(type, _rgTypes);
            using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
            {
                // CanDeserialize compares the root element's name and namespace with the type's
                // root mapping, so this fails on a document whose root does not match, before any
                // field is read.
                Assert.True(xs.CanDeserialize(reader));
                return xs.Deserialize(reader);
            }
        }

        private static object[] Case<T>(string xml, Func<T, string> probe, string expected)
        {
            // Wraps the typed probe as a Func<object, string> that casts back to T, so rows for
            // different root types fit the one theory signature.
            return new object[] {typeof(T), xml, (Func<object, string>) (o => probe((T) o)), expected};
        }

        public static IEnumerable<object[]> Documents()
        {
            // The FLM row follows a path from the address choice through the auditorium, the
            // device group and the device to the software list, so a wrong mapping at any level
            // breaks the single expected string.
            yield return Case<FLM.FacilityListMessageType>("<FacilityListMessage xmlns='http://isdcf.com/2010/06/FLM'><MessageId>urn:uuid:1</MessageId><IssueDate>2012-01-01T00:00:00Z</IssueDate>"
                                                           + "<FacilityInfo><FacilityID>urn:x-facilityID:example.org:1</FacilityID><FacilityName>Cinema</FacilityName>"
                                                           + "<AddressList><Address><Physical><City>Paris</City></Physical></Address></AddressList></FacilityInfo>"
                                                           + "<AuditoriumList><Auditorium><AuditoriumNumber>1</AuditoriumNumber><ScreenAspectRatio>2.39</ScreenAspectRatio>"
                                                           + "<AdjustableScreenMask>Both</AdjustableScreenMask><Digital3DSystem><IsActive>true</IsActive><ScreenColor>Silver</ScreenColor></Digital3DSystem>"
                                                           + "<DeviceGroupList><DeviceGroup><Device><DeviceTypeID>PLY</DeviceTypeID><DeviceIdentifier idtype='CertThumbprint'>AQID</DeviceIdentifier>"
                                                           + "<IsActive>true</IsActive><SoftwareList><Software><SoftwareKind>Firmware</SoftwareKind></Software></SoftwareList>"
                                                           + "</Device></DeviceGroup></DeviceGroupList></Auditorium></AuditoriumList></FacilityListMessage>",
                                                           flm =>
                                                           {
                                                               FLM.AuditoriumType aud = flm.AuditoriumList[0];
                                                               FLM.DeviceType dev = aud.DeviceGroupList[0].Devices[0];
                                                               // ItemElementName records which choice element was
                                                               // read, here Physical. The 2.39 aspect ratio comes
                                                               // back as the enum member Item239, because enum
                                                               // values print by their C# names.
                                                               return $"{flm.FacilityInfo.AddressList[0].ItemElementName}:{flm.FacilityInfo.AddressList[0].Item.City} {aud.ScreenAspectRatio} {aud.AdjustableScreenMask} "
                                                                      + $"{aud.Digital3DSystem.ScreenColor} {dev.DeviceTypeID.Value} {dev.DeviceIdentifier.Idtype} {dev.SoftwareList.Software[0].SoftwareKind}";
                                                           }, "Physical:Paris Item239 Both Silver PLY CertThumbprint Firmware");
            // The subtitle reel begins with Head, loads one font, and has one Font in SubtitleList
            // that holds one Subtitle with one Text.
            yield return Case<DCST.SubtitleReelType>("<SubtitleReel xmlns='http://www.smpte-ra.org/schemas/428-7/2007/DCST'>" + Head
                                                     + "<ContentTitleText>Film</ContentTitleText><ReelNumber>1</ReelNumber><Language>en</Language><EditRate>24 1</EditRate>"
                                                     + "<TimeCodeRate>24</TimeCodeRate><LoadFont ID='f1'>urn:uuid:2</LoadFont><SubtitleList><Font ID='f1' Weight='bold'>"
                                                     + "<Subtitle SpotNumber='1' TimeIn='00:00:01:00' TimeOut='00:00:02:00'><Text Valign='bottom' Vposition='10' Direction='rtl'>Hello</Text></Subtitle>"
                                                     + "</Font></SubtitleList></SubtitleReel>",
                                                     st =>
                                                     {
                                                         // The items in SubtitleList and in a Subtitle come
                                                         // back under a broader type, so the probe casts them
                                                         // to the concrete Font and Text classes.
                                                         DCST.SubtitleReelTypeFont font = (DCST.SubtitleReelTypeFont) st.SubtitleList[0];
                                                         DCST.TextType text = (DCST.TextType) font.Subtitles[0].Items[0];
                                                         // Italic and Halign are absent from the XML; the
                                                         // expected "no" and "center" are the values the
                                                         // schema types give when those attributes are
                                                         // missing.
                                                         return $"{st.LoadFonts[0].ID} {font.Weight} {font.Italic} {font.Subtitles[0].TimeIn} {text.Text[0]} {text.Halign} {text.Valign} {text.Vposition} {text.Direction}";
                                                     }, "f1 bold no 00:00:01:00 Hello center bottom 10 rtl");
        }

        [Theory]
        [MemberData(nameof(Documents))]
        public void ReadsEachDocumentKind(Type type, string xml, Func<object, string> probe, string expected)
        {
            // Reducing each result to one string means a failed row shows every probed field at
            // once.
            Assert.Equal(expected, probe(Read(type, xml)));
        }

        [Fact]
        public void ReadsKdmWithItsKeysExtensionsAndSignature()
        {
            // The root declares three namespaces: ETM as the default, dsig through Dsig and enc
            // for the encrypted key. KDMRequiredExtensions then switches the default namespace to
            // the KDM schema for its own content.
            string xml = "<DCinemaSecurityMessage xmlns='http://www.smpte-ra.org/schemas/430-3/2006/ETM' " + Dsig + " xmlns:enc='http://www.w3.org/2001/04/xmlenc#'>"
                         + "<AuthenticatedPublic Id='ID_AuthenticatedPublic'><MessageId>urn:uuid:1</MessageId><MessageType>http://www.smpte-ra.org/430-1/2006/KDM#kdm-key-type</MessageType>"
                         + "<IssueDate>2012-01-01T00:00:00Z</IssueDate><Signer><dsig:X509IssuerName>CN=ca</dsig:X509IssuerName><dsig:X509SerialNumber>7</dsig:X509SerialNumber></Signer>"
                         + "<RequiredExtensions><KDMRequiredExtensions xmlns='http://www.smpte-ra.org/schemas/430-1/2006/KDM'><Recipient><X509IssuerSerial>"
                         + "<dsig:X509IssuerName>CN=ca</dsig:X509IssuerName><dsig:X509SerialNumber>8</dsig:X509SerialNumber></X509IssuerSerial><X509SubjectName>CN=projector</X509SubjectName></Recipient>"
                         + "<CompositionPlaylistId>urn:uuid:2</CompositionPlaylistId><ContentKeysNotValidBefore>2012-01-01T00:00:00Z</ContentKeysNotValidBefore>"
                         + "<KeyIdList><TypedKeyId><KeyType>MDIK</KeyType><KeyId>urn:uuid:3</KeyId></TypedKeyId></KeyIdList></KDMRequiredExtensions></RequiredExtensions></AuthenticatedPublic>"
                         + "<AuthenticatedPrivate Id='ID_AuthenticatedPrivate'><enc:EncryptedKey><enc:EncryptionMethod Algorithm='http://www.w3.org/2001/04/xmlenc#rsa-oaep-mgf1p'>"
                         + "<dsig:DigestMethod Algorithm='http://www.w3.org/2000/09/xmldsig#sha1'/></enc:EncryptionMethod><enc:CipherData><enc:CipherValue>AQIDBAU=</enc:CipherValue></enc:CipherData>"
                         + "</enc:EncryptedKey></AuthenticatedPrivate>"
                         + Signature
                         + "</DCinemaSecurityMessage>";

            // The KDM is read with Read, which passes every schema type as an extra type, as the
            // theory rows do.
            ETM.DCinemaSecurityMessageType kdm = (ETM.DCinemaSecurityMessageType) Read(typeof(ETM.DCinemaSecurityMessageType), xml);
            // The XmlElement member receives the one element inside RequiredExtensions.
            XmlElement elExt = kdm.AuthenticatedPublic.RequiredExtensions;
            // The extension element is deserialized with a serializer for its own type alone, read
            // through an XmlNodeReader over the element already in memory.
            KDM.KDMRequiredExtensionsType ext = (KDM.KDMRequiredExtensionsType) new XmlSerializer(typeof(KDM.KDMRequiredExtensionsType)).Deserialize(new XmlNodeReader(elExt));

            Assert.Equal("CN=projector urn:uuid:2 MDIK urn:uuid:3",
                         $"{ext.Recipient.X509SubjectName} {ext.CompositionPlaylistId} {ext.KeyIdList[0].KeyType.Value} {ext.KeyIdList[0].KeyId}");
            // The signer's serial number (7) and the recipient's (8) come from different branches.
            // The reference URI and digest algorithm come from SignedInfo. The Subject is read
            // from the certificate object that the X509Certificate member exposes, so that text
            // must load as a real certificate.
            Assert.Equal("7 8 #ID_AuthenticatedPublic http://www.w3.org/2000/09/xmldsig#sha1 CN=signer",
                         $"{kdm.AuthenticatedPublic.Signer.X509SerialNumber} {ext.Recipient.X509IssuerSerial.X509SerialNumber} {kdm.Signature.SignedInfo.References[0].URI} "
                         + $"{kdm.Signature.SignedInfo.References[0].DigestMethod.Algorithm} {kdm.Signature.KeyInfo.X509Data[0].X509Certificate.Certificate.Subject}");
        }

        [Fact]
        public void RefusesXmlOfAnotherKind()
        {
            // Play skips an XML asset that its serializer cannot take: same root name, Interop
            // namespace, so the SMPTE serializer must refuse it.
            const string xml = "<CompositionPlaylist xmlns='http://www.digicine.com/PROTO-ASDCP-CPL-20040511#'><Id>urn:uuid:1</Id></CompositionPlaylist>";
            // Built with the same extra types as Read, so the refusal depends only on the root
            // mapping.
            XmlSerializer xs = new XmlSerializer(typeof(CPL.CompositionPlaylistType), _rgTypes);

            // The local name CompositionPlaylist matches, but the Interop namespace does not, so
            // CanDeserialize must be false.
            Assert.False(xs.CanDeserialize(XmlReader.Create(new StringReader(xml))));
            // Deserialize on the same text throws InvalidOperationException instead of returning
            // an object; a fresh StringReader is used because the first reader was already
            // consumed.
            Assert.Throws<InvalidOperationException>(() => xs.Deserialize(new StringReader(xml)));
        }
    }
}
