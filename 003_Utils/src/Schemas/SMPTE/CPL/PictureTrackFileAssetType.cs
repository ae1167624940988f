namespace Utils.Schemas.SMPTE.CPL
{
    /// <summary>
    /// FrameRate and ScreenAspectRatio are rationals kept as text, such as "24 1" and "1998 1080".
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/429-7/2006/CPL")]
    public class PictureTrackFileAssetType : TrackFileAssetType
    {
        public string FrameRate { get; set; }

        public string ScreenAspectRatio { get; set; }
    }
}
