namespace Utils.Schemas.SMPTE.CPL
{
    /// <summary>
    /// The content kind as text, such as "feature" or "trailer". A scope equal to the default is
    /// left out on output, and the constructor sets the same value so a missing scope reads back
    /// as that default.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/429-7/2006/CPL")]
    [System.Xml.Serialization.XmlRootAttribute("ContentKind", Namespace="http://www.smpte-ra.org/schemas/429-7/2006/CPL", IsNullable=false)]
    public class ContentKindType
    {
        public const string Namespace = "http://www.smpte-ra.org/schemas/429-7/2006/CPL";

        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI", AttributeName="scope")]
        [System.ComponentModel.DefaultValueAttribute("http://www.smpte-ra.org/schemas/429-7/2006/CPL#standard-content")]
        public string Scope { get; set; }

        public ContentKindType()
        {
            Scope = "http://www.smpte-ra.org/schemas/429-7/2006/CPL#standard-content";
        }
    }
}
