/*
 * Models the SMPTE FLM required-extensions block for XmlSerializer. FLMRequiredExtensionsType
 * carries the partial flag, the facility details (ID, names, UTC offset, contact info) and a
 * SecurityDeviceListType. Entries in that list are either certificate-only records or CombinedType
 * records that add a device description. Both kinds share the CertOnlyType base, so the element
 * name written for each entry is picked by its runtime type. KeyInfo is placed in the XML
 * Signature namespace and everything else in the FLM namespace.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using Utils.Schemas.xmldsig_core_schema;

namespace Utils.Schemas.SMPTE.FLM {
[SerializableAttribute()]
[XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/430-7/2008/FLM")]
[XmlRootAttribute(Namespace="http://www.smpte-ra.org/schemas/430-7/2008/FLM", IsNullable=true)]
public partial class FLMRequiredExtensionsType {
    public const string Namespace = "http://www.smpte-ra.org/schemas/430-7/2008/FLM";
    /// <summary>
    ///        If "true" CSM contains only FacilityInfo 
    ///        and one or more SecurityDevice elements.
    ///      </summary>
    public bool FLMPartial { get; set; }
    /// <summary>
    /// XmlSerializer emits FLMPartial only while this is true and sets it when the element is
    /// present on read. Leaving it false drops FLMPartial from the output whatever its value.
    /// </summary>
    [XmlIgnore]
    public bool FLMPartialSpecified { get; set; }
    public FLMRequiredExtensionsTypeFacilityInfo FacilityInfo { get; set; }
    /// <summary>
    ///        Security device(s) automatically associated with / collocated
    ///        with the facility
    ///      </summary>
    public SecurityDeviceListType SecurityDeviceList { get; set; }
}

[SerializableAttribute()]
[XmlTypeAttribute(AnonymousType=true, Namespace="http://www.smpte-ra.org/schemas/430-7/2008/FLM")]
public partial class FLMRequiredExtensionsTypeFacilityInfo {
    public const string Namespace = "http://www.smpte-ra.org/schemas/430-7/2008/FLM";
    /// <summary>
    ///        URI for the DC Facility
    ///      </summary>
    [XmlElementAttribute(DataType="anyURI")]
    public string FacilityID { get; set; }
    public Utils.Schemas.dcmlTypes.UserTextType AnnotationText { get; set; }
    public Utils.Schemas.dcmlTypes.UserTextType FacilityName { get; set; }
    public UTCOffsetType UTCOffset { get; set; }
    public ContactInfoType ContactInfo { get; set; }
}
  
[SerializableAttribute()]
[XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/430-7/2008/FLM")]
[XmlRootAttribute(Namespace="http://www.smpte-ra.org/schemas/430-7/2008/FLM", IsNullable=true)]
public partial class ForensicMarkIdType {
    public const string Namespace = "http://www.smpte-ra.org/schemas/430-7/2008/FLM";
    [XmlElementAttribute(DataType="anyURI")]
    public string AlgorithmId { get; set; }
    /// <summary>
    /// XmlSerializer maps the nonNegativeInteger type to string, so MarkId is held as text and no
    /// numeric check happens here. A value such as "42" round-trips unchanged.
    /// </summary>
    [XmlElementAttribute(DataType="nonNegativeInteger")]
    public string MarkId { get; set; }
}

[SerializableAttribute()]
[XmlIncludeAttribute(typeof(CombinedType))]
[XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/430-7/2008/FLM")]
[XmlRootAttribute(Namespace="http://www.smpte-ra.org/schemas/430-7/2008/FLM", IsNullable=true)]
public partial class CertOnlyType {
    public const string Namespace = "http://www.smpte-ra.org/schemas/430-7/2008/FLM";
    /// <summary>
    /// The KeyInfo element is qualified with the XML Signature namespace rather than the FLM one,
    /// matching the KeyInfoType it holds.
    /// </summary>
    [XmlElement(Namespace="http://www.w3.org/2000/09/xmldsig#")]
    public KeyInfoType KeyInfo { get; set; }
    /// <summary>
    /// Written as repeated ForensicMarkId elements with no wrapper; the constructor's empty list
    /// writes none.
    /// </summary>
    [XmlElementAttribute("ForensicMarkId")]
    public System.Collections.Generic.List<ForensicMarkIdType> ForensicMarkIds { get; set; }
    public CertOnlyType() {
        this.ForensicMarkIds = new System.Collections.Generic.List<ForensicMarkIdType>();
    }
}

[SerializableAttribute()]
[XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/430-7/2008/FLM")]
[XmlRootAttribute(Namespace="http://www.smpte-ra.org/schemas/430-7/2008/FLM", IsNullable=true)]
public partial class CombinedType : CertOnlyType {
    /// <summary>
    /// The new keyword hides the inherited constant of the same name; both hold the same URI, so
    /// either reference yields the same string.
    /// </summary>
    public new const string Namespace = "http://www.smpte-ra.org/schemas/430-7/2008/FLM";
    /// <summary>
    /// The only member added to the base, and the one that separates a full security device entry
    /// from a certificate-only one.
    /// </summary>
    public Utils.Schemas.dcmlTypes.DeviceDescriptionType DeviceDescription { get; set; }
}

[SerializableAttribute()]
[XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/430-7/2008/FLM")]
[XmlRootAttribute(Namespace="http://www.smpte-ra.org/schemas/430-7/2008/FLM", IsNullable=true)]
public partial class SecurityDeviceListType {
    public const string Namespace = "http://www.smpte-ra.org/schemas/430-7/2008/FLM";
    /// <summary>
    ///        A FLM must not contain CertOnlyType objects
    ///      </summary>
    [XmlElementAttribute("SecurityDevice", typeof(CombinedType))]
    [XmlElementAttribute("SecurityDeviceCertificate", typeof(CertOnlyType))]
    public System.Collections.Generic.List<CertOnlyType> Items { get; set; }
    /// <summary>
    /// Items starts empty so readers append to it. Each entry's runtime type decides its element
    /// name: a CombinedType is written as SecurityDevice and a plain CertOnlyType as
    /// SecurityDeviceCertificate.
    /// </summary>
    public SecurityDeviceListType() {
        this.Items = new System.Collections.Generic.List<CertOnlyType>();
    }
}

[SerializableAttribute()]
[XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/430-7/2008/FLM")]
[XmlRootAttribute(Namespace="http://www.smpte-ra.org/schemas/430-7/2008/FLM", IsNullable=true)]
public partial class ContactInfoType {
    public const string Namespace = "http://www.smpte-ra.org/schemas/430-7/2008/FLM";
    /// <summary>
    /// Unlike the ISDCF ContactType, every field here is a UserTextType, so each can carry a
    /// language attribute.
    /// </summary>
    public Utils.Schemas.dcmlTypes.UserTextType Name { get; set; }
    public Utils.Schemas.dcmlTypes.UserTextType CountryCode { get; set; }
    public Utils.Schemas.dcmlTypes.UserTextType Phone1 { get; set; }
    public Utils.Schemas.dcmlTypes.UserTextType Phone2 { get; set; }
    public Utils.Schemas.dcmlTypes.UserTextType Email { get; set; }
}

[SerializableAttribute()]
[XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/430-7/2008/FLM")]
[XmlRootAttribute(Namespace="http://www.smpte-ra.org/schemas/430-7/2008/FLM", IsNullable=true)]
public partial class UTCOffsetType {
    public const string Namespace = "http://www.smpte-ra.org/schemas/430-7/2008/FLM";
    /// <summary>
    /// Offset is free text with no format check at this level.
    /// </summary>
    public string Offset { get; set; }
    /// <summary>
    /// A null DSTException leaves the element out.
    /// </summary>
    public UTCOffsetTypeDSTException DSTException { get; set; }
}

[SerializableAttribute()]
[XmlTypeAttribute(AnonymousType=true, Namespace="http://www.smpte-ra.org/schemas/430-7/2008/FLM")]
public partial class UTCOffsetTypeDSTException {
    public const string Namespace = "http://www.smpte-ra.org/schemas/430-7/2008/FLM";
    public string DSTOffset { get; set; }
    /// <summary>
    /// DSTStart and DSTEnd have no Specified flags, so both are written whenever a DSTException
    /// object is present, even at DateTime.MinValue.
    /// </summary>
    public System.DateTime DSTStart { get; set; }
    public System.DateTime DSTEnd { get; set; }
}
}
