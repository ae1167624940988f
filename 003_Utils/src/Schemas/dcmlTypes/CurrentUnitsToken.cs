/*
 * dcmlTypes current units, amps or milliamps; the XML type name is currentUnitsToken.
 */
namespace Utils.Schemas.dcmlTypes
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="currentUnitsToken", Namespace="http://www.smpte-ra.org/schemas/433/2008/dcmlTypes")]
    public enum CurrentUnitsToken
    {
        amps,

        milliamps,
    }
}
