namespace Utils.Schemas.SMPTE.CPL
{
    /// <summary>
    /// Base type of every asset in a reel. Each derived type must be listed in XmlInclude, or the
    /// serializer cannot handle it through a GenericAssetType reference.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/429-7/2006/CPL")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MarkerAssetType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TrackFileAssetType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PictureTrackFileAssetType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SoundTrackFileAssetType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SubtitleTrackFileAssetType))]
    public abstract class GenericAssetType
    {
        public const string Namespace = "http://www.smpte-ra.org/schemas/429-7/2006/CPL";

        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string Id { get; set; }

        public dcmlTypes.UserTextType AnnotationText { get; set; }

        /// <summary>
        /// Kept as text, such as "24 1"; not parsed here.
        /// </summary>
        public string EditRate { get; set; }

        public long IntrinsicDuration { get; set; }

        /// <summary>
        /// EntryPoint and Duration are written only when their Specified flag is true.
        /// </summary>
        public long EntryPoint { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EntryPointSpecified { get; set; }

        public long Duration { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DurationSpecified { get; set; }
    }
}
