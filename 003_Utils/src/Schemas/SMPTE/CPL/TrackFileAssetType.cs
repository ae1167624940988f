namespace Utils.Schemas.SMPTE.CPL
{
    /// <summary>
    /// Base of the assets kept in a track file. KeyId is null for an unencrypted track file.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/429-7/2006/CPL")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PictureTrackFileAssetType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SoundTrackFileAssetType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SubtitleTrackFileAssetType))]
    public abstract class TrackFileAssetType : GenericAssetType
    {
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string KeyId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] Hash { get; set; }
    }
}
