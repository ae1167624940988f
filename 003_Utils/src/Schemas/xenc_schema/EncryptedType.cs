using System;
using System.Xml.Serialization;
using Utils.Schemas.xmldsig_core_schema;

namespace Utils.Schemas.xenc_schema
{
    /// <summary>
    /// Common content of EncryptedKey and EncryptedData. The cipher bytes are carried as they are;
    /// nothing here decrypts them.
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/2001/04/xmlenc#")]
    [XmlInclude(typeof(EncryptedKeyType))]
    [XmlInclude(typeof(EncryptedDataType))]
    [Serializable]
    public abstract class EncryptedType
    {
        public EncryptionMethodType EncryptionMethod { get; set; }

        [XmlElement(Namespace = "http://www.w3.org/2000/09/xmldsig#")]
        public KeyInfoType KeyInfo { get; set; }

        public CipherDataType CipherData { get; set; }

        [XmlAttribute(DataType = "ID")]
        public string Id { get; set; }

        [XmlAttribute(DataType = "anyURI")]
        public string Type { get; set; }
    }
}
