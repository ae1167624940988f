/*
 * FLM screen surface tokens Silver, White and Other, written as the member names.
 */
namespace Utils.Schemas.ISDCF.FLM
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isdcf.com/2010/06/FLM")]
    public enum ScreenTypeToken
    {
        Silver,

        White,

        Other,
    }
}
