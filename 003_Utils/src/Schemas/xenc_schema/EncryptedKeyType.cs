using System;
using System.Xml.Serialization;

namespace Utils.Schemas.xenc_schema
{
    /// <summary>
    /// An encrypted key, mapped as a type only: its content is skipped when read, and nothing here
    /// decrypts it.
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/2001/04/xmlenc#")]
    [XmlRootAttribute("EncryptedKey", Namespace = "http://www.w3.org/2001/04/xmlenc#", IsNullable = false)]
    [Serializable]
    public class EncryptedKeyType
    {
    }
}
