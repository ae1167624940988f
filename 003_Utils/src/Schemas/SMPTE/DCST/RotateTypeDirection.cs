/*
 * DCST rotation direction: none, left or right, written as the member names.
 */
namespace Utils.Schemas.SMPTE.DCST
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.smpte-ra.org/schemas/428-7/2007/DCST")]
    public enum RotateTypeDirection
    {
        none,

        left,

        right,
    }
}
