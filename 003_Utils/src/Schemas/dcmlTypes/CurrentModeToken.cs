/*
 * dcmlTypes current mode, AC or DC; the XML type name is currentModeToken.
 */
namespace Utils.Schemas.dcmlTypes
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="currentModeToken", Namespace="http://www.smpte-ra.org/schemas/433/2008/dcmlTypes")]
    public enum CurrentModeToken
    {
        AC,

        DC,
    }
}
