/*
 * Maps a packing list document for XmlSerializer. The document holds identifying text, issue date,
 * a group id, a list of assets, and an optional signer and signature. Each asset records its id, a
 * hash, a size, a type and its original file name. This AssetType is a separate class from the
 * asset map's AssetType despite the shared name.
 */
namespace Utils.Schemas.SMPTE.PKL
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/429-8/2007/PKL")]
    [System.Xml.Serialization.XmlRootAttribute("PackingList", Namespace="http://www.smpte-ra.org/schemas/429-8/2007/PKL", IsNullable=false)]
    public class PackingListType
    {
        public const string Namespace = "http://www.smpte-ra.org/schemas/429-8/2007/PKL";

        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string Id { get; set; }

        public dcmlTypes.UserTextType AnnotationText { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string IconId { get; set; }

        public System.DateTime IssueDate { get; set; }

        public dcmlTypes.UserTextType Issuer { get; set; }

        public dcmlTypes.UserTextType Creator { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string GroupId { get; set; }

        /// <summary>
        /// Written as an AssetList wrapper with one Asset child per entry, in list order.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Asset", IsNullable=false)]
        public System.Collections.Generic.List<AssetType> AssetList { get; set; }

        public Schemas.xmldsig_core_schema.KeyInfoType Signer { get; set; }

        /// <summary>
        /// Moved into the xmldsig namespace by its attribute; null omits the signature.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
        public Schemas.xmldsig_core_schema.SignatureType Signature { get; set; }

        public PackingListType()
        {
            // Starts empty so assets can be added without a null check.
            AssetList = new System.Collections.Generic.List<AssetType>();
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/429-8/2007/PKL")]
    [System.Xml.Serialization.XmlRootAttribute("Asset", Namespace="http://www.smpte-ra.org/schemas/429-8/2007/PKL", IsNullable=false)]
    public class AssetType
    {
        public const string Namespace = "http://www.smpte-ra.org/schemas/429-8/2007/PKL";

        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string Id { get; set; }

        public dcmlTypes.UserTextType AnnotationText { get; set; }

        /// <summary>
        /// The hash bytes are written as Base64 text; null omits the element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] Hash { get; set; }

        /// <summary>
        /// Kept as text, so a size such as "5000000000" survives beyond Int32 range, but it is not
        /// checked to be positive.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        public string Size { get; set; }

        /// <summary>
        /// No DataType, so the type text is written and read unchanged.
        /// </summary>
        public string Type { get; set; }

        public dcmlTypes.UserTextType OriginalFileName { get; set; }
    }
}
