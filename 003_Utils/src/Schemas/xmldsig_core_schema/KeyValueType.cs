/*
 * Maps an xmldsig KeyValue element; only a DSAKeyValue child is mapped, so other key value kinds
 * are skipped on read.
 */
using System;
using System.Xml.Serialization;

namespace Utils.Schemas.xmldsig_core_schema
{
    [XmlType(Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    [XmlRootAttribute("KeyValue", Namespace = "http://www.w3.org/2000/09/xmldsig#", IsNullable = false)]
    [Serializable]
    public class KeyValueType
    {
        public DSAKeyValueType DSAKeyValue { get; set; }
    }
}
