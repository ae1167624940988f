namespace Utils.Schemas.INTEROP.PKL
{
    /// <summary>
    /// Root of an Interop packing list. Only the Id and the asset list are mapped; other elements
    /// are skipped on read.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.digicine.com/PROTO-ASDCP-PKL-20040311#")]
    [System.Xml.Serialization.XmlRootAttribute("PackingList", Namespace="http://www.digicine.com/PROTO-ASDCP-PKL-20040311#", IsNullable=false)]
    public class PackingListType
    {
        public const string Namespace = "http://www.digicine.com/PROTO-ASDCP-PKL-20040311#";

        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string Id { get; set; }

        [System.Xml.Serialization.XmlArrayItemAttribute("Asset", IsNullable=false)]
        public System.Collections.Generic.List<AssetType> AssetList { get; set; }

        public PackingListType()
        {
            AssetList = new System.Collections.Generic.List<AssetType>();
        }
    }
}
