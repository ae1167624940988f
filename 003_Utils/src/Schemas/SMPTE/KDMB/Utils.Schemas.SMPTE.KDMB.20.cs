using System;
using System.Xml.Serialization;
namespace Utils.Schemas.SMPTE.KDMB {
[SerializableAttribute()]
[XmlRootAttribute("Catalog", Namespace="", IsNullable=false)]
public partial class CatalogType {
    /// <summary>
    /// Root Catalog sits in no namespace, unlike the FLM and ETM documents.
    /// </summary>
    [XmlElementAttribute(DataType="anyURI")]
    public string Id { get; set; }
    /// <summary>
    ///        Optional annotation, e.g. a title to identify the material
    ///        The attribute must appear exactly once and be of the form "xml:lang=lang-id".
    ///      </summary>
    public Utils.Schemas.dcmlTypes.UserTextType AnnotationText { get; set; }
    /// <summary>
    /// Created with the "en" language default unless set.
    /// </summary>
    public Utils.Schemas.dcmlTypes.UserTextType Creator { get; set; }
    /// <summary>
    ///        List of KDM file descriptions.
    ///      </summary>
    [XmlArrayItemAttribute("KDMFile", IsNullable=false)]
    public System.Collections.Generic.List<KDMFileType> KDMFileList { get; set; }
    /// <summary>
    /// List starts empty so a catalog without files still writes an empty KDMFileList wrapper.
    /// </summary>
    public CatalogType() {
        this.KDMFileList = new System.Collections.Generic.List<KDMFileType>();
    }
}

[SerializableAttribute()]
[XmlRootAttribute(Namespace="", IsNullable=true)]
public partial class Recipient {
    /// <summary>
    ///       Recorded in the signed KDM messages at the time of creation.
    ///     </summary>
    public Utils.Schemas.xmldsig_core_schema.X509IssuerSerialType X509IssuerSerial { get; set; }
    /// <summary>
    /// Holds the recipient subject name as plain text, alongside the issuer and serial.
    /// </summary>
    public string X509SubjectName { get; set; }
}

[SerializableAttribute()]
[XmlRootAttribute(Namespace="", IsNullable=true)]
public partial class KDMFileType {
    [XmlElementAttribute(DataType="anyURI")]
    public string CPLId { get; set; }
    /// <summary>
    ///        The path to the CPL file on the FCC
    ///      </summary>
    public string FilePath { get; set; }
    public Recipient Recipient { get; set; }
    /// <summary>
    ///        Earliest usage date.  Only relevant to target devices.
    ///      </summary>
    public System.DateTime ContentKeysNotValidBefore { get; set; }
    /// <summary>
    ///        Latest usage date.  Only relevant to target devices.
    ///      </summary>
    public System.DateTime ContentKeysNotValidAfter { get; set; }
}
}
