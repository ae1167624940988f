/*
 * Marker asset of a reel: the base asset fields plus a list of markers.
 */
namespace Utils.Schemas.SMPTE.CPL
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/429-7/2006/CPL")]
    public class MarkerAssetType : GenericAssetType
    {
        [System.Xml.Serialization.XmlArrayItemAttribute("Marker", IsNullable=false)]
        public System.Collections.Generic.List<MarkerType> MarkerList { get; set; }

        public MarkerAssetType()
        {
            // Starts empty so callers can add markers without a null check.
            MarkerList = new System.Collections.Generic.List<MarkerType>();
        }
    }
}
