/*
 * Anonymous dcmlTypes token saying whether a device id is a CertThumbprint or a DeviceUID.
 */
namespace Utils.Schemas.dcmlTypes
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.smpte-ra.org/schemas/433/2008/dcmlTypes")]
    public enum DeviceIdentifierPolyTypeIdtype
    {
        CertThumbprint,

        DeviceUID,
    }
}
