using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Xunit;
using AM = Utils.Schemas.SMPTE.AM;
using CPL = Utils.Schemas.SMPTE.CPL;
using DCST = Utils.Schemas.SMPTE.DCST;
using ETM = Utils.Schemas.SMPTE.ETM;
using FLM = Utils.Schemas.ISDCF.FLM;
using IAM = Utils.Schemas.INTEROP.AM;
using ICPL = Utils.Schemas.INTEROP.CPL;
using IPKL = Utils.Schemas.INTEROP.PKL;
using KDM = Utils.Schemas.SMPTE.KDM;
using PKL = Utils.Schemas.SMPTE.PKL;
using SiteList = Utils.Schemas.SiteList.SiteList;

namespace Tests.Utils
{
    public class SchemaTests
    {
        // As Play does: every Utils.Schemas.* type goes in as an extra type, so each serializer
        // built here also proves that no schema type breaks such a serializer.
        private static readonly Type[] _rgTypes = typeof(SiteList).Assembly.GetTypes().Where(t => (t.Namespace != null) && t.Namespace.StartsWith("Utils.Schemas.")).ToArray();

        private const string Dsig = "xmlns:dsig='http://www.w3.org/2000/09/xmldsig#'";
        private const string Head = "<Id>urn:uuid:1</Id><IssueDate>2012-01-01T00:00:00Z</IssueDate>";
        private const string Asset = "<Id>urn:uuid:{0}</Id><EditRate>24 1</EditRate><IntrinsicDuration>240</IntrinsicDuration>";
        private const string Signer = "<Signer><dsig:X509Data><dsig:X509IssuerSerial><dsig:X509IssuerName>CN=ca</dsig:X509IssuerName>"
                                      + "<dsig:X509SerialNumber>12345678901234567890</dsig:X509SerialNumber></dsig:X509IssuerSerial></dsig:X509Data></Signer>";
        private const string Signature = "<dsig:Signature><dsig:SignedInfo><dsig:Reference URI='#ID_AuthenticatedPublic'>"
                                         + "<dsig:DigestMethod Algorithm='http://www.w3.org/2000/09/xmldsig#sha1'/><dsig:DigestValue>AQID</dsig:DigestValue>"
                                         + "</dsig:Reference></dsig:SignedInfo><dsig:SignatureValue>AQIDBA==</dsig:SignatureValue>{0}</dsig:Signature>";

        private static readonly string _strSmpteCpl = "<CompositionPlaylist xmlns='http://www.smpte-ra.org/schemas/429-7/2006/CPL' " + Dsig + ">" + Head
                                                      + "<ContentTitleText>Film</ContentTitleText><ContentKind>feature</ContentKind>"
                                                      + "<ContentVersion><Id>urn:uuid:2</Id><LabelText>v1</LabelText></ContentVersion>"
                                                      + "<RatingList><Rating><Agency>http://www.mpaa.org/</Agency><Label>PG</Label></Rating></RatingList>"
                                                      + "<ReelList><Reel><Id>urn:uuid:3</Id><AssetList>"
                                                      + "<MainMarkers>" + string.Format(Asset, 4) + "<MarkerList><Marker><Label>FFOC</Label><Offset>1</Offset></Marker></MarkerList></MainMarkers>"
                                                      + "<MainPicture>" + string.Format(Asset, 5) + "<EntryPoint>24</EntryPoint><KeyId>urn:uuid:9</KeyId><FrameRate>24 1</FrameRate></MainPicture>"
                                                      + "<MainSound>" + string.Format(Asset, 6) + "<Language>fr</Language></MainSound>"
                                                      + "</AssetList></Reel></ReelList>" + Signer + string.Format(Signature, "") + "</CompositionPlaylist>";

        private static string Probe(CPL.CompositionPlaylistType cpl)
        {
            IEnumerable<string> rgAssets = cpl.ReelList[0].AssetList.Select(a => $"{a.GetType().Name}:{a.Id}:{a.EntryPointSpecified}");
            return string.Join(" ", rgAssets) + $" {cpl.ContentKind.Value} {cpl.ContentVersion.LabelText.Value} {cpl.RatingList[0].Label} "
                   + $"{((CPL.MarkerAssetType) cpl.ReelList[0].AssetList[0]).MarkerList[0].Label.Value} {((CPL.SoundTrackFileAssetType) cpl.ReelList[0].AssetList[2]).Language} "
                   + $"{cpl.Signer.X509Data[0].X509IssuerSerial.X509SerialNumber} {cpl.Signature.SignedInfo.References[0].DigestMethod.Algorithm} {cpl.Signature.SignatureValue.Value.Length}";
        }

        private const string ProbedCpl = "MarkerAssetType:urn:uuid:4:False PictureTrackFileAssetType:urn:uuid:5:True SoundTrackFileAssetType:urn:uuid:6:False feature v1 PG FFOC fr "
                                         + "12345678901234567890 http://www.w3.org/2000/09/xmldsig#sha1 4";

        private static object Read(Type type, string xml)
        {
            XmlSerializer xs = new XmlSerializer(type, _rgTypes);
            using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
            {
                Assert.True(xs.CanDeserialize(reader));
                return xs.Deserialize(reader);
            }
        }

        private static object[] Case<T>(string xml, Func<T, string> probe, string expected)
        {
            return new object[] {typeof(T), xml, (Func<object, string>) (o => probe((T) o)), expected};
        }

        public static IEnumerable<object[]> Documents()
        {
            yield return Case<AM.AssetMapType>("<AssetMap xmlns='http://www.smpte-ra.org/schemas/429-9/2007/AM'>" + Head + "<VolumeCount>1</VolumeCount><AssetList>"
                                               + "<Asset><Id>urn:uuid:2</Id><PackingList>true</PackingList><ChunkList><Chunk><Path>PKL.xml</Path></Chunk></ChunkList></Asset>"
                                               + "</AssetList></AssetMap>",
                                               am => $"{am.AssetList[0].PackingList} {am.AssetList[0].ChunkList[0].Path}", "True PKL.xml");
            yield return Case<IAM.AssetMapType>("<AssetMap xmlns='http://www.digicine.com/PROTO-ASDCP-AM-20040311#'>" + Head + "<AssetList>"
                                                + "<Asset><Id>urn:uuid:2</Id><PackingList/><ChunkList><Chunk><Path>PKL.xml</Path></Chunk></ChunkList></Asset>"
                                                + "<Asset><Id>urn:uuid:3</Id><ChunkList><Chunk><Path>CPL.xml</Path></Chunk></ChunkList></Asset></AssetList></AssetMap>",
                                                am => string.Join(" ", am.AssetList.Select(a => $"{a.PackingList != null}:{a.ChunkList[0].Path}")), "True:PKL.xml False:CPL.xml");
            yield return Case<PKL.PackingListType>("<PackingList xmlns='http://www.smpte-ra.org/schemas/429-8/2007/PKL'>" + Head + "<AssetList>"
                                                   + "<Asset><Id>urn:uuid:3</Id><Hash>AQID</Hash><Size>3</Size><Type>text/xml</Type></Asset></AssetList></PackingList>",
                                                   pkl => $"{pkl.AssetList[0].Id} {pkl.AssetList[0].Type} {pkl.AssetList[0].Hash.Length}", "urn:uuid:3 text/xml 3");
            yield return Case<IPKL.PackingListType>("<PackingList xmlns='http://www.digicine.com/PROTO-ASDCP-PKL-20040311#'>" + Head + "<AssetList>"
                                                    + "<Asset><Id>urn:uuid:3</Id><Hash>AQID</Hash><Size>3</Size><Type>text/xml;asdcpKind=CPL</Type></Asset></AssetList></PackingList>",
                                                    pkl => $"{pkl.Id} {pkl.AssetList[0].Id} {pkl.AssetList[0].Type}", "urn:uuid:1 urn:uuid:3 text/xml;asdcpKind=CPL");
            yield return Case<CPL.CompositionPlaylistType>(_strSmpteCpl, Probe, ProbedCpl);
            yield return Case<ICPL.CompositionPlaylistType>("<CompositionPlaylist xmlns='http://www.digicine.com/PROTO-ASDCP-CPL-20040511#' " + Dsig + ">" + Head
                                                            + "<ContentKind>trailer</ContentKind><ReelList><Reel><Id>urn:uuid:3</Id><AssetList>"
                                                            + "<MainPicture>" + string.Format(Asset, 5) + "<FrameRate>24 1</FrameRate><ScreenAspectRatio>1.85</ScreenAspectRatio></MainPicture>"
                                                            + "</AssetList></Reel></ReelList>" + Signer + "</CompositionPlaylist>",
                                                            cpl => $"{cpl.ContentKind.Value} {((ICPL.PictureTrackFileAssetType) cpl.ReelList[0].AssetList[0]).ScreenAspectRatio.Value} "
                                                                   + $"{cpl.Signer.X509Data[0].X509IssuerSerial.X509IssuerName}", "trailer 1.85 CN=ca");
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
                                                               return $"{flm.FacilityInfo.AddressList[0].ItemElementName}:{flm.FacilityInfo.AddressList[0].Item.City} {aud.ScreenAspectRatio} {aud.AdjustableScreenMask} "
                                                                      + $"{aud.Digital3DSystem.ScreenColor} {dev.DeviceTypeID.Value} {dev.DeviceIdentifier.Idtype} {dev.SoftwareList.Software[0].SoftwareKind}";
                                                           }, "Physical:Paris Item239 Both Silver PLY CertThumbprint Firmware");
            yield return Case<DCST.SubtitleReelType>("<SubtitleReel xmlns='http://www.smpte-ra.org/schemas/428-7/2007/DCST'>" + Head
                                                     + "<ContentTitleText>Film</ContentTitleText><ReelNumber>1</ReelNumber><Language>en</Language><EditRate>24 1</EditRate>"
                                                     + "<TimeCodeRate>24</TimeCodeRate><LoadFont ID='f1'>urn:uuid:2</LoadFont><SubtitleList><Font ID='f1' Weight='bold'>"
                                                     + "<Subtitle SpotNumber='1' TimeIn='00:00:01:00' TimeOut='00:00:02:00'><Text Valign='bottom' Vposition='10' Direction='rtl'>Hello</Text></Subtitle>"
                                                     + "</Font></SubtitleList></SubtitleReel>",
                                                     st =>
                                                     {
                                                         DCST.SubtitleReelTypeFont font = (DCST.SubtitleReelTypeFont) st.SubtitleList[0];
                                                         DCST.TextType text = (DCST.TextType) font.Subtitles[0].Items[0];
                                                         return $"{st.LoadFonts[0].ID} {font.Weight} {font.Italic} {font.Subtitles[0].TimeIn} {text.Text[0]} {text.Halign} {text.Valign} {text.Vposition} {text.Direction}";
                                                     }, "f1 bold no 00:00:01:00 Hello center bottom 10 rtl");
        }

        [Theory]
        [MemberData(nameof(Documents))]
        public void ReadsEachDocumentKind(Type type, string xml, Func<object, string> probe, string expected)
        {
            Assert.Equal(expected, probe(Read(type, xml)));
        }

        [Fact]
        public void ReadsKdmWithItsKeysExtensionsAndSignerCertificate()
        {
            // A small self-signed certificate (CN=signer), made once with openssl; Mono has no CertificateRequest.
            const string strCert = "MIIBdjCCAR2gAwIBAgIUKqGvk9KjB/PEnwuaePMaANFRTr0wCgYIKoZIzj0EAwIwETEPMA0GA1UEAwwGc2lnbmVyMB4XDTI2MTIxMzIxMzUxM1oXDTM2MTIxMDIxMzUxM1owETEPMA0GA1UEAwwGc2lnbmVyMFkwEwYHKoZIzj0CAQYIKoZIzj0DAQcDQgAEngIWUH390gmsGL9c5EzdkChNoU++YgyvPvHOcrR/BxyUG3DkViQjijwrlk1MI1En7gUFIdbYjJqS/nAXcsptd6NTMFEwHQYDVR0OBBYEFLmnWO/8mE0Scueq10kjLqdbGjtGMB8GA1UdIwQYMBaAFLmnWO/8mE0Scueq10kjLqdbGjtGMA8GA1UdEwEB/wQFMAMBAf8wCgYIKoZIzj0EAwIDRwAwRAIgPOJNjY6vHVUHN01PKGRgl53mqkHN9kScP4otVEimX7cCIDna952Qk9MNavuk45YEOMff1hbHx0YiP9XDr/uv97jk";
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
                         + string.Format(Signature, "<dsig:KeyInfo><dsig:X509Data><dsig:X509Certificate>" + strCert + "</dsig:X509Certificate></dsig:X509Data></dsig:KeyInfo>")
                         + "</DCinemaSecurityMessage>";

            ETM.DCinemaSecurityMessageType kdm = (ETM.DCinemaSecurityMessageType) Read(typeof(ETM.DCinemaSecurityMessageType), xml);
            // The XmlElement member receives the one element inside RequiredExtensions.
            XmlElement elExt = kdm.AuthenticatedPublic.RequiredExtensions;
            KDM.KDMRequiredExtensionsType ext = (KDM.KDMRequiredExtensionsType) new XmlSerializer(typeof(KDM.KDMRequiredExtensionsType)).Deserialize(new XmlNodeReader(elExt));

            Assert.Equal("7", kdm.AuthenticatedPublic.Signer.X509SerialNumber);
            Assert.Equal("CN=projector 8 urn:uuid:2 MDIK urn:uuid:3",
                         $"{ext.Recipient.X509SubjectName} {ext.Recipient.X509IssuerSerial.X509SerialNumber} {ext.CompositionPlaylistId} {ext.KeyIdList[0].KeyType.Value} {ext.KeyIdList[0].KeyId}");
            Assert.Equal(5, kdm.AuthenticatedPrivate.EncryptedKeys.Single().CipherData.CipherValue.Length);
            Assert.Equal("http://www.w3.org/2000/09/xmldsig#sha1", kdm.AuthenticatedPrivate.EncryptedKeys[0].EncryptionMethod.DigestMethod.Algorithm);
            Assert.Equal("CN=signer", kdm.Signature.KeyInfo.X509Data[0].X509Certificate.Certificate.Subject);
        }

        [Fact]
        public void WritesCplBackAndReadsTheSameValues()
        {
            XmlSerializer xs = new XmlSerializer(typeof(CPL.CompositionPlaylistType), _rgTypes);
            StringWriter writer = new StringWriter();
            xs.Serialize(writer, Read(typeof(CPL.CompositionPlaylistType), _strSmpteCpl));

            Assert.Equal(ProbedCpl, Probe((CPL.CompositionPlaylistType) Read(typeof(CPL.CompositionPlaylistType), writer.ToString())));
            // Default scopes and unset EntryPoints are left out of the written document.
            Assert.DoesNotContain("scope=", writer.ToString());
            Assert.Single(writer.ToString().Split(new[] {"<EntryPoint>"}, StringSplitOptions.None).Skip(1));
        }

        [Fact]
        public void RefusesXmlOfAnotherKind()
        {
            // Same root name, Interop namespace: a SMPTE serializer must not take it.
            const string xml = "<CompositionPlaylist xmlns='http://www.digicine.com/PROTO-ASDCP-CPL-20040511#'><Id>urn:uuid:1</Id></CompositionPlaylist>";
            XmlSerializer xs = new XmlSerializer(typeof(CPL.CompositionPlaylistType), _rgTypes);

            Assert.False(xs.CanDeserialize(XmlReader.Create(new StringReader(xml))));
            Assert.Throws<InvalidOperationException>(() => xs.Deserialize(new StringReader(xml)));
        }
    }
}
