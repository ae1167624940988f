namespace Utils.Schemas.SMPTE.CPL
{
    /// <summary>
    /// One reel of a composition. The element name of each asset picks its type on read, and the
    /// type picks the element name on write; an asset of an unlisted type throws on write.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/429-7/2006/CPL")]
    [System.Xml.Serialization.XmlRootAttribute("Reel", Namespace="http://www.smpte-ra.org/schemas/429-7/2006/CPL", IsNullable=false)]
    public class ReelType
    {
        public const string Namespace = "http://www.smpte-ra.org/schemas/429-7/2006/CPL";

        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string Id { get; set; }

        public dcmlTypes.UserTextType AnnotationText { get; set; }

        [System.Xml.Serialization.XmlArrayItemAttribute("MainMarkers", typeof(MarkerAssetType))]
        [System.Xml.Serialization.XmlArrayItemAttribute("MainPicture", typeof(PictureTrackFileAssetType))]
        [System.Xml.Serialization.XmlArrayItemAttribute("MainSound", typeof(SoundTrackFileAssetType))]
        [System.Xml.Serialization.XmlArrayItemAttribute("MainSubtitle", typeof(SubtitleTrackFileAssetType))]
        public System.Collections.Generic.List<GenericAssetType> AssetList { get; set; }

        public ReelType()
        {
            AssetList = new System.Collections.Generic.List<GenericAssetType>();
        }
    }
}
