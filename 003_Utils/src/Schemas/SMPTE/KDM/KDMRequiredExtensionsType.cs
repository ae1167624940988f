/*
 * Holds the KDM required-extensions document for XmlSerializer. It carries the recipient's
 * certificate issuer and subject, the playlist id and title, a content-key validity window,
 * optional authorized-device information, typed key ids and forensic-mark flags. Unlike the other
 * schema classes here, these declare no Namespace constant; the namespace appears only in their
 * attributes.
 */
namespace Utils.Schemas.SMPTE.KDM
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/430-1/2006/KDM")]
    [System.Xml.Serialization.XmlRootAttribute("KDMRequiredExtensions", Namespace="http://www.smpte-ra.org/schemas/430-1/2006/KDM", IsNullable=false)]
    public class KDMRequiredExtensionsType
    {

        /// <summary>
        /// The recipient's X509IssuerSerial uses the xmldsig type, but with no namespace override
        /// the element itself stays in the KDM namespace.
        /// </summary>
        public KDMRequiredExtensionsTypeRecipient Recipient { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string CompositionPlaylistId { get; set; }

        public dcmlTypes.UserTextType ContentTitleText { get; set; }

        /// <summary>
        /// base64Binary writes the byte array as Base64 text and decodes it on reading; null omits
        /// the element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] ContentAuthenticator { get; set; }

        /// <summary>
        /// Both bounds are value types with no Specified companions, so both are always written;
        /// nothing here checks that this one precedes ContentKeysNotValidAfter.
        /// </summary>
        public System.DateTime ContentKeysNotValidBefore { get; set; }

        public System.DateTime ContentKeysNotValidAfter { get; set; }

        public AuthorizedDeviceInfoType AuthorizedDeviceInfo { get; set; }

        /// <summary>
        /// Written as a KeyIdList wrapper with one TypedKeyId child per entry.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("TypedKeyId", IsNullable=false)]
        public System.Collections.Generic.List<TypedKeyIdType> KeyIdList { get; set; }

        /// <summary>
        /// Each string becomes a ForensicMarkFlag element of type anyURI; the text is not checked
        /// as a URI.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("ForensicMarkFlag", DataType="anyURI", IsNullable=false)]
        public System.Collections.Generic.List<string> ForensicMarkFlagList { get; set; }

        public KDMRequiredExtensionsType()
        {
            // Both lists start empty; AuthorizedDeviceInfo is not created here and stays null
            // until assigned, which omits it.
            ForensicMarkFlagList = new System.Collections.Generic.List<string>();
            KeyIdList = new System.Collections.Generic.List<TypedKeyIdType>();
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.smpte-ra.org/schemas/430-1/2006/KDM")]
    public class KDMRequiredExtensionsTypeRecipient
    {

        public Schemas.xmldsig_core_schema.X509IssuerSerialType X509IssuerSerial { get; set; }

        public string X509SubjectName { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/430-1/2006/KDM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.smpte-ra.org/schemas/430-1/2006/KDM", IsNullable=true)]
    public class TypedKeyIdType
    {

        public TypedKeyIdTypeKeyType KeyType { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string KeyId { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.smpte-ra.org/schemas/430-1/2006/KDM")]
    public class TypedKeyIdTypeKeyType
    {

        /// <summary>
        /// Scope is written only when it differs from this default.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI", AttributeName="scope")]
        [System.ComponentModel.DefaultValueAttribute("http://www.smpte-ra.org/430-1/2006/KDM#kdm-key-type")]
        public string Scope { get; set; }

        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value { get; set; }

        public TypedKeyIdTypeKeyType()
        {
            // Matches the DefaultValue above, so a KeyType read without a scope attribute gets the
            // default scope.
            Scope = "http://www.smpte-ra.org/430-1/2006/KDM#kdm-key-type";
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/430-1/2006/KDM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.smpte-ra.org/schemas/430-1/2006/KDM", IsNullable=true)]
    public class AuthorizedDeviceInfoType
    {

        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string DeviceListIdentifier { get; set; }

        public dcmlTypes.UserTextType DeviceListDescription { get; set; }

        /// <summary>
        /// A jagged array: each inner byte array becomes one CertificateThumbprint element in
        /// Base64 inside a DeviceList wrapper; it is not initialized, so it stays null and is
        /// omitted until set.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("CertificateThumbprint", DataType="base64Binary", IsNullable=false)]
        public byte[][] DeviceList { get; set; }
    }
}
