/*
 * Maps the CPL ContentVersion element: an Id written as xs:anyURI and a label text, in the 429-7
 * CPL namespace.
 */
namespace Utils.Schemas.SMPTE.CPL
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/429-7/2006/CPL")]
    [System.Xml.Serialization.XmlRootAttribute("ContentVersion", Namespace="http://www.smpte-ra.org/schemas/429-7/2006/CPL", IsNullable=false)]
    public class ContentVersionType
    {
        /// <summary>
        /// The same URI that the XML attributes on this type use, exposed as a constant.
        /// </summary>
        public const string Namespace = "http://www.smpte-ra.org/schemas/429-7/2006/CPL";

        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string Id { get; set; }

        public dcmlTypes.UserTextType LabelText { get; set; }
    }
}
