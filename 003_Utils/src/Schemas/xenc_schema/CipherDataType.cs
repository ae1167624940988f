using System;
using System.Xml.Serialization;

namespace Utils.Schemas.xenc_schema
{
    [XmlType(Namespace = "http://www.w3.org/2001/04/xmlenc#")]
    [Serializable]
    public class CipherDataType
    {
        [XmlElement(DataType = "base64Binary")]
        public byte[] CipherValue { get; set; }
    }
}
