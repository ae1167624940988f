/*
 * Sound track file asset; adds a language element typed as xs:language, such as "en".
 */
namespace Utils.Schemas.SMPTE.CPL
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/429-7/2006/CPL")]
    public class SoundTrackFileAssetType : TrackFileAssetType
    {
        [System.Xml.Serialization.XmlElementAttribute(DataType="language")]
        public string Language { get; set; }
    }
}
