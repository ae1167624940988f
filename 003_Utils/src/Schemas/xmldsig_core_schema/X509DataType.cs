/*
 * Maps an xmldsig X509Data element; it has no XmlRoot, so it is written only inside another
 * element, such as KeyInfo.
 */
using System;
using System.Xml.Serialization;

namespace Utils.Schemas.xmldsig_core_schema
{
    [XmlType(Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    [Serializable]
    public class X509DataType
    {
        public X509IssuerSerialType X509IssuerSerial { get; set; }

        public string X509SubjectName { get; set; }

        public X509CertificateProxy X509Certificate { get; set; }
    }
}
