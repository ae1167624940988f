/*
 * Models a marker for XmlSerializer: a label qualified by a scope attribute, optional annotation
 * text and an integer offset.
 */
namespace Utils.Schemas.SMPTE.CPL
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/429-7/2006/CPL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.smpte-ra.org/schemas/429-7/2006/CPL", IsNullable=true)]
    public class MarkerType
    {
        public const string Namespace = "http://www.smpte-ra.org/schemas/429-7/2006/CPL";

        /// <summary>
        /// MarkerTypeLabel is an anonymous type, so it appears only as this Label element, with the
        /// scope as an attribute and the label as its text.
        /// </summary>
        public MarkerTypeLabel Label { get; set; }

        public dcmlTypes.UserTextType AnnotationText { get; set; }

        /// <summary>
        /// As a long with no Specified companion, Offset is always written, even when zero.
        /// </summary>
        public long Offset { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.smpte-ra.org/schemas/429-7/2006/CPL")]
    public class MarkerTypeLabel
    {
        public const string Namespace = "http://www.smpte-ra.org/schemas/429-7/2006/CPL";

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI", AttributeName="scope")]
        [System.ComponentModel.DefaultValueAttribute("http://www.smpte-ra.org/schemas/429-7/2006/CPL#standard-markers")]
        public string Scope { get; set; }

        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value { get; set; }

        public MarkerTypeLabel()
        {
            // Matches the DefaultValue above: a scope left at this value is not written, and a
            // Label read without a scope attribute keeps this value.
            Scope = "http://www.smpte-ra.org/schemas/429-7/2006/CPL#standard-markers";
        }
    }
}
