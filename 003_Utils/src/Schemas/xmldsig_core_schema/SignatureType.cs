using System;
using System.Xml.Serialization;

namespace Utils.Schemas.xmldsig_core_schema
{
    /// <summary>
    /// An enveloped XML signature. Only its references and key info are mapped: nothing here
    /// computes or checks it.
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    [XmlRootAttribute("Signature", Namespace = "http://www.w3.org/2000/09/xmldsig#", IsNullable = false)]
    [Serializable]
    public class SignatureType
    {
        public SignedInfoType SignedInfo { get; set; }

        public KeyInfoType KeyInfo { get; set; }
    }
}
