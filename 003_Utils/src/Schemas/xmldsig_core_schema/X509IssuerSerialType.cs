using System;
using System.Xml.Serialization;

namespace Utils.Schemas.xmldsig_core_schema
{
    [XmlType(Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    [Serializable]
    public class X509IssuerSerialType
    {
        public string X509IssuerName { get; set; }

        /// <summary>
        /// xs:integer is held as a string, so serial numbers longer than a long are kept exactly.
        /// </summary>
        [XmlElement(DataType = "integer")]
        public string X509SerialNumber { get; set; }
    }
}
