using System;
using System.Xml.Serialization;
using Utils.Schemas.xmldsig_core_schema;

namespace Utils.Schemas.xenc_schema
{
    /// <summary>
    /// The key transport algorithm; for RSA-OAEP it carries the digest of the mask function in the
    /// XML-DSig namespace.
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/2001/04/xmlenc#")]
    [Serializable]
    public class EncryptionMethodType
    {
        [XmlElement(Namespace = "http://www.w3.org/2000/09/xmldsig#")]
        public DigestMethodType DigestMethod { get; set; }

        [XmlAttribute(DataType = "anyURI")]
        public string Algorithm { get; set; }
    }
}
