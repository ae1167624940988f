using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Utils.Schemas.xmldsig_core_schema
{
    [XmlType(Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    [XmlRootAttribute("KeyInfo", Namespace = "http://www.w3.org/2000/09/xmldsig#", IsNullable = false)]
    [Serializable]
    public class KeyInfoType
    {
        public KeyValueType KeyValue { get; set; }

        /// <summary>
        /// One X509Data element per certificate of the chain, written without a wrapper.
        /// </summary>
        [XmlElement("X509Data")]
        public List<X509DataType> X509Data { get; set; }

        public KeyInfoType()
        {
            X509Data = new List<X509DataType>();
        }
    }
}
