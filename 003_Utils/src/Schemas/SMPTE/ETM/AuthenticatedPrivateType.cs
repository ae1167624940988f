/*
 * Describes an authenticated private block for XmlSerializer: any number of xmlenc EncryptedKey
 * elements, an optional EncryptedData element and an ID attribute.
 */
namespace Utils.Schemas.SMPTE.ETM
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/430-3/2006/ETM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.smpte-ra.org/schemas/430-3/2006/ETM", IsNullable=true)]
    public class AuthenticatedPrivateType
    {
        public const string Namespace = "http://www.smpte-ra.org/schemas/430-3/2006/ETM";

        /// <summary>
        /// No wrapper: each key is its own EncryptedKey element in the xmlenc namespace, directly
        /// inside this element, in list order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("EncryptedKey", Namespace = "http://www.w3.org/2001/04/xmlenc#")]
        public System.Collections.Generic.List<Schemas.xenc_schema.EncryptedKeyType> EncryptedKeys { get; set; }

        /// <summary>
        /// Null omits the EncryptedData element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.w3.org/2001/04/xmlenc#")]
        public Schemas.xenc_schema.EncryptedDataType EncryptedData { get; set; }

        /// <summary>
        /// Typed as an XML ID, so its value is meant to be a unique name within the document.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string Id { get; set; }

        public AuthenticatedPrivateType()
        {
            // Starts empty so keys can be added without a null check.
            EncryptedKeys = new System.Collections.Generic.List<Schemas.xenc_schema.EncryptedKeyType>();
        }
    }
}
