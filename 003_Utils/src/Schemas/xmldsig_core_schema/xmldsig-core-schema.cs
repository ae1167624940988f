/*
 * Maps XML digital signature elements onto classes for XmlSerializer. X509CertificateProxy reads
 * its element by hand, decoding the base64 text into an X509Certificate2. DSAKeyValueType and
 * ReferenceType instead rely on attributes that bind base64Binary elements to byte arrays and ID
 * or anyURI attributes to strings, with both types placed in the XML-DSig namespace.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;

namespace Utils.Schemas.xmldsig_core_schema
{
    #region X509CertificateProxy
    [XmlRootAttribute("X509Certificate")]
    public sealed class X509CertificateProxy : System.Xml.Serialization.IXmlSerializable
    {
        public X509Certificate2 Certificate { get; set; }

        System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.WriteXml(System.Xml.XmlWriter writer)
        {
        }

        /// <summary>
        /// Decodes the element's base64 content in 256-byte chunks until ReadElementContentAsBase64
        /// returns 0, so 600 decoded bytes arrive as 256, 256 and 88. The collected bytes then
        /// build the certificate, and bytes that are not a valid certificate make the
        /// X509Certificate2 constructor throw.
        /// </summary>
        void IXmlSerializable.ReadXml(System.Xml.XmlReader reader)
        {
            var buffer = new byte[256];
            using (var stream = new MemoryStream())
            {
                int cbmoved;
                while ((cbmoved = reader.ReadElementContentAsBase64(buffer, 0, buffer.Length)) > 0)
                {
                    stream.Write(buffer, 0, cbmoved);
                }
                Certificate = new X509Certificate2(stream.ToArray());
            }
        }
    }
    #endregion
    #region DSAKeyValueType
    [XmlType(Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    [XmlRootAttribute("DSAKeyValue", Namespace = "http://www.w3.org/2000/09/xmldsig#", IsNullable = false)]
    [Serializable]
    public class DSAKeyValueType
    {
        [XmlElement(DataType = "base64Binary")]
        public byte[] P { get; set; }

        [XmlElement(DataType = "base64Binary")]
        public byte[] Q { get; set; }

        [XmlElement(DataType = "base64Binary")]
        public byte[] G { get; set; }

        [XmlElement(DataType = "base64Binary")]
        public byte[] Y { get; set; }

        [XmlElement(DataType = "base64Binary")]
        public byte[] J { get; set; }

        [XmlElement(DataType = "base64Binary")]
        public byte[] Seed { get; set; }

        [XmlElement(DataType = "base64Binary")]
        public byte[] PgenCounter { get; set; }
    }
    #endregion
    #region ReferenceType
    [XmlType(Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    [XmlRootAttribute("Reference", Namespace = "http://www.w3.org/2000/09/xmldsig#", IsNullable = false)]
    [Serializable]
    public class ReferenceType
    {
        /// <summary>
        /// Serialized as a wrapping Transforms element that holds one Transform child per list
        /// item, and IsNullable false means null items are not written as nil elements.
        /// </summary>
        [XmlArrayItemAttribute("Transform", IsNullable = false)]
        public List<TransformType> Transforms { get; set; }

        public DigestMethodType DigestMethod { get; set; }


        [XmlElement(DataType = "base64Binary")]
        public byte[] DigestValue { get; set; }

        /// <summary>
        /// Id, URI and Type become attributes of the Reference element rather than child elements.
        /// </summary>
        [XmlAttribute(DataType = "ID")]
        public string Id { get; set; }

        [XmlAttribute(DataType = "anyURI")]
        public string URI { get; set; }

        [XmlAttribute(DataType = "anyURI")]
        public string Type { get; set; }

        /// <summary>
        /// Both members start non-null, so callers can add transforms or fill in the digest method
        /// straight after construction without null checks.
        /// </summary>
        public ReferenceType()
        {
            DigestMethod = new DigestMethodType();
            Transforms = new List<TransformType>();
        }
    }
    #endregion
}
