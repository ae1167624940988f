/*
 * dcmlTypes time units from year down to millisecond; the XML type name is timeUnitToken, and
 * members are written as named.
 */
namespace Utils.Schemas.dcmlTypes
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="timeUnitToken", Namespace="http://www.smpte-ra.org/schemas/433/2008/dcmlTypes")]
    public enum TimeUnitToken
    {
        year,

        month,

        week,

        day,

        hour,

        minute,

        second,

        millisecond,
    }
}
