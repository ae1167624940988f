/*
 * Maps xmldsig SignedInfo to its list of references only.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Utils.Schemas.xmldsig_core_schema
{
    [XmlType(Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    [XmlRootAttribute("SignedInfo", Namespace = "http://www.w3.org/2000/09/xmldsig#", IsNullable = false)]
    [Serializable]
    public class SignedInfoType
    {
        /// <summary>
        /// Written as repeated Reference elements, without a wrapper.
        /// </summary>
        [XmlElement("Reference")]
        public List<ReferenceType> References { get; set; }

        public SignedInfoType()
        {
            // Starts empty, so a SignedInfo with no references serializes to no Reference
            // elements.
            References = new List<ReferenceType>();
        }
    }
}
