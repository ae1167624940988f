/*
 * Maps a CPL Rating element: the rating agency as an xs:anyURI element and its label as plain
 * text.
 */
namespace Utils.Schemas.SMPTE.CPL
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/429-7/2006/CPL")]
    [System.Xml.Serialization.XmlRootAttribute("Rating", Namespace="http://www.smpte-ra.org/schemas/429-7/2006/CPL", IsNullable=false)]
    public class RatingType
    {
        /// <summary>
        /// Repeats the namespace URI given in the XML attributes.
        /// </summary>
        public const string Namespace = "http://www.smpte-ra.org/schemas/429-7/2006/CPL";

        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string Agency { get; set; }

        public string Label { get; set; }
    }
}
