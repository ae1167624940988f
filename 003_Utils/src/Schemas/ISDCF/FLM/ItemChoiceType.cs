/*
 * FLM choice tokens Billing, Physical and Shipping, kept out of exported schemas by
 * IncludeInSchema false.
 */
namespace Utils.Schemas.ISDCF.FLM
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false, Namespace="http://isdcf.com/2010/06/FLM")]
    public enum ItemChoiceType
    {
        Billing,

        Physical,

        Shipping,
    }
}
