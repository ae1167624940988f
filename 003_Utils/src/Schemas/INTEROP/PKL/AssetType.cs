namespace Utils.Schemas.INTEROP.PKL
{
    /// <summary>
    /// One asset of an Interop packing list. Type is the MIME type, which may carry parameters,
    /// such as "text/xml;asdcpKind=CPL".
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.digicine.com/PROTO-ASDCP-PKL-20040311#")]
    [System.Xml.Serialization.XmlRootAttribute("Asset", Namespace="http://www.digicine.com/PROTO-ASDCP-PKL-20040311#", IsNullable=false)]
    public class AssetType
    {
        public const string Namespace = "http://www.digicine.com/PROTO-ASDCP-PKL-20040311#";

        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string Id { get; set; }

        public string Type { get; set; }
    }
}
