/*
 * FLM aspect ratios; XmlEnum maps each Item member to its decimal text, so Item185 reads and
 * writes "1.85", while Other keeps its name.
 */
namespace Utils.Schemas.ISDCF.FLM
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isdcf.com/2010/06/FLM")]
    public enum ScreenAspectRatioType
    {
        [System.Xml.Serialization.XmlEnumAttribute("1.85")]
        Item185,

        [System.Xml.Serialization.XmlEnumAttribute("2.39")]
        Item239,

        [System.Xml.Serialization.XmlEnumAttribute("1.66")]
        Item166,

        [System.Xml.Serialization.XmlEnumAttribute("1.37")]
        Item137,

        Other,
    }
}
