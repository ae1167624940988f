/*
 * Maps an asset map document and its nested asset, chunk and volume index elements onto classes
 * that XmlSerializer can read and write, all in one XML namespace. An AssetMapType root holds a
 * list of AssetType entries. Each of those holds a list of ChunkType entries that place the
 * asset's bytes at a path, volume, offset and length. VolumeIndexType is a separate root carrying
 * a single index. Integer-typed elements are held as strings, so callers must parse them before
 * doing arithmetic.
 */
namespace Utils.Schemas.SMPTE.AM
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/429-9/2007/AM")]
    [System.Xml.Serialization.XmlRootAttribute("AssetMap", Namespace="http://www.smpte-ra.org/schemas/429-9/2007/AM", IsNullable=false)]
    public class AssetMapType
    {
        public const string Namespace = "http://www.smpte-ra.org/schemas/429-9/2007/AM";

        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string Id { get; set; }

        public dcmlTypes.UserTextType AnnotationText { get; set; }

        public dcmlTypes.UserTextType Creator { get; set; }

        /// <summary>
        /// XmlSerializer maps the positiveInteger type to a string, so a value such as "3" stays
        /// text and nothing here checks that it is above zero.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        public string VolumeCount { get; set; }

        /// <summary>
        /// Written in xs:dateTime form; the DateTime's Kind decides whether a zone offset, a Z or
        /// nothing follows the time.
        /// </summary>
        public System.DateTime IssueDate { get; set; }

        public dcmlTypes.UserTextType Issuer { get; set; }

        /// <summary>
        /// Serialized as an AssetList wrapper element with one Asset child per entry, in list
        /// order; the item type is this namespace's AssetType, not the packing list class of the
        /// same name.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Asset", IsNullable=false)]
        public System.Collections.Generic.List<AssetType> AssetList { get; set; }

        public AssetMapType()
        {
            // Starts non-null so assets can be added at once; an empty list still writes an empty
            // AssetList wrapper.
            AssetList = new System.Collections.Generic.List<AssetType>();
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/429-9/2007/AM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.smpte-ra.org/schemas/429-9/2007/AM", IsNullable=true)]
    public class ChunkType
    {
        public const string Namespace = "http://www.smpte-ra.org/schemas/429-9/2007/AM";

        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string Path { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        public string VolumeIndex { get; set; }

        /// <summary>
        /// nonNegativeInteger allows zero, unlike VolumeIndex and Length; because it is a string,
        /// an offset such as "5000000000" is kept whole even though it exceeds Int32.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string Offset { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        public string Length { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/429-9/2007/AM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.smpte-ra.org/schemas/429-9/2007/AM", IsNullable=true)]
    public class AssetType
    {
        public const string Namespace = "http://www.smpte-ra.org/schemas/429-9/2007/AM";

        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string Id { get; set; }

        public dcmlTypes.UserTextType AnnotationText { get; set; }

        /// <summary>
        /// Written only when PackingListSpecified is true, following XmlSerializer's
        /// Specified-suffix convention; on reading, the serializer sets that flag when the element
        /// is present.
        /// </summary>
        public bool PackingList { get; set; }

        /// <summary>
        /// XmlIgnore keeps the flag itself from appearing as an element.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PackingListSpecified { get; set; }

        [System.Xml.Serialization.XmlArrayItemAttribute("Chunk", IsNullable=false)]
        public System.Collections.Generic.List<ChunkType> ChunkList { get; set; }

        public AssetType()
        {
            // Starts empty so chunks can be appended without a null check.
            ChunkList = new System.Collections.Generic.List<ChunkType>();
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/429-9/2007/AM")]
    [System.Xml.Serialization.XmlRootAttribute("VolumeIndex", Namespace="http://www.smpte-ra.org/schemas/429-9/2007/AM", IsNullable=false)]
    public class VolumeIndexType
    {
        public const string Namespace = "http://www.smpte-ra.org/schemas/429-9/2007/AM";

        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        public string Index { get; set; }
    }
}
