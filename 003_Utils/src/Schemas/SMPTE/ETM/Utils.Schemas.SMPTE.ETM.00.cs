// ReSharper disable All
#pragma warning disable 1591
using Utils.Schemas.xmldsig_core_schema;
using System;
using System.Xml.Serialization;

namespace Utils.Schemas.SMPTE.ETM {
[SerializableAttribute()]
[XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/430-3/2006/ETM")]
[XmlRootAttribute("DCinemaSecurityMessage", Namespace="http://www.smpte-ra.org/schemas/430-3/2006/ETM", IsNullable=false)]
public partial class DCinemaSecurityMessageType {
    public const string Namespace = "http://www.smpte-ra.org/schemas/430-3/2006/ETM";
    public AuthenticatedPublicType AuthenticatedPublic { get; set; }
    public AuthenticatedPrivateType AuthenticatedPrivate { get; set; }
    /// <summary>
    /// Signature is written in the XML-DSig namespace.
    /// </summary>
    [XmlElement(Namespace="http://www.w3.org/2000/09/xmldsig#")]
    public SignatureType Signature { get; set; }
}

[SerializableAttribute()]
[XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/430-3/2006/ETM")]
[XmlRootAttribute(Namespace="http://www.smpte-ra.org/schemas/430-3/2006/ETM", IsNullable=true)]
public partial class AuthenticatedPublicType {
    public const string Namespace = "http://www.smpte-ra.org/schemas/430-3/2006/ETM";
    /// <summary>
    /// Written as an anyURI element value.
    /// </summary>
    [XmlElementAttribute(DataType="anyURI")]
    public string MessageId { get; set; }
    /// <summary>
    ///        Defines what type of ETM message this is and which schemas should be used 
    ///        to validate it and its annotation and its value element.
    ///      </summary>
    [XmlElementAttribute(DataType="anyURI")]
    public string MessageType { get; set; }
    public Utils.Schemas.dcmlTypes.UserTextType AnnotationText { get; set; }
    /// <summary>
    ///        Date and time at which the message was issued.
    ///      </summary>
    public System.DateTime IssueDate { get; set; }
    /// <summary>
    ///        Identifies the signer according to the recommendations of Section 4.4.3 of [RFC3280].
    ///      </summary>
    public X509IssuerSerialType Signer { get; set; }
    /// <summary>
    ///        Unstructured extension data
    ///      </summary>
    public System.Xml.XmlElement RequiredExtensions { get; set; }
    /// <summary>
    ///        Unstructured extension data. Receivers may freely ignore these extensions 
    ///        and still be guaranteed correct operation.
    ///      </summary>
    public System.Xml.XmlElement NonCriticalExtensions { get; set; }
    /// <summary>
    /// XML ID type: it must be a valid NCName, unique in the document, so a signature reference can
    /// target it.
    /// </summary>
    [XmlAttributeAttribute(DataType="ID")]
    public string Id { get; set; }
}
}
