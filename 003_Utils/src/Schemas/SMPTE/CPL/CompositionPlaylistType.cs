/*
 * Describes a composition playlist document for XmlSerializer. It holds identifying text, dates,
 * content kind and version, rating and reel lists, and an optional signer and signature built from
 * the shared xmldsig types.
 */
namespace Utils.Schemas.SMPTE.CPL
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/429-7/2006/CPL")]
    [System.Xml.Serialization.XmlRootAttribute("CompositionPlaylist", Namespace="http://www.smpte-ra.org/schemas/429-7/2006/CPL", IsNullable=false)]
    public class CompositionPlaylistType
    {
        public const string Namespace = "http://www.smpte-ra.org/schemas/429-7/2006/CPL";

        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string Id { get; set; }

        public dcmlTypes.UserTextType AnnotationText { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string IconId { get; set; }

        /// <summary>
        /// A value type with no Specified companion, so it is always written, even when left at its
        /// default.
        /// </summary>
        public System.DateTime IssueDate { get; set; }

        public dcmlTypes.UserTextType Issuer { get; set; }

        public dcmlTypes.UserTextType Creator { get; set; }

        public dcmlTypes.UserTextType ContentTitleText { get; set; }

        public ContentKindType ContentKind { get; set; }

        public ContentVersionType ContentVersion { get; set; }

        [System.Xml.Serialization.XmlArrayItemAttribute("Rating", IsNullable=false)]
        public System.Collections.Generic.List<RatingType> RatingList { get; set; }

        /// <summary>
        /// Each ReelType becomes a Reel element inside a ReelList wrapper, in list order.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Reel", IsNullable=false)]
        public System.Collections.Generic.List<ReelType> ReelList { get; set; }

        /// <summary>
        /// Signer stays in the playlist namespace, while Signature below is moved into the xmldsig
        /// namespace by its attribute; leaving either null omits that element.
        /// </summary>
        public Schemas.xmldsig_core_schema.KeyInfoType Signer { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
        public Schemas.xmldsig_core_schema.SignatureType Signature { get; set; }

        public CompositionPlaylistType()
        {
            // Both lists start empty, so a playlist can be built by adding reels alone; an empty
            // RatingList still writes an empty wrapper element.
            ReelList = new System.Collections.Generic.List<ReelType>();
            RatingList = new System.Collections.Generic.List<RatingType>();
        }
    }
}
