/*
 * Maps ISDCF facility list data to and from XML through XmlSerializer, so reading or writing a
 * document is one Serialize or Deserialize call on the root type. Each class is a plain bag of
 * properties, and its attributes fix the element names and the FLM namespace. FacilityInfoType
 * sits on top and nests contacts, addresses, delivery methods and alternate IDs. The other list
 * classes wrap auditoriums, delivery methods and devices. Constructors create every List property
 * so callers can add items at once, and optional value-type elements are paired with Specified
 * flags that decide whether they appear.
 */
using System;
using System.Xml.Serialization;
namespace Utils.Schemas.ISDCF.FLM {
[SerializableAttribute()]
[XmlTypeAttribute(AnonymousType=true, Namespace="http://isdcf.com/2010/06/FLM")]
public partial class AuditoriumTypeDigital3DSystem {
    /// <summary>
    /// Holds the same URI as the XmlType attribute, exposed as a constant; each class in this file
    /// repeats it.
    /// </summary>
    public const string Namespace = "http://isdcf.com/2010/06/FLM";
    /// <summary>
    /// IsActive has no Specified flag, so it is always written, false included.
    /// </summary>
    public bool IsActive { get; set; }
    public string Digital3DConfiguration { get; set; }
    public System.DateTime InstallDate { get; set; }
    /// <summary>
    /// XmlSerializer writes InstallDate only while this flag is true, and sets it to true when the
    /// element is read. Assigning InstallDate alone therefore leaves it out of the output, and
    /// since a DateTime can't be null, this flag is what marks the element as absent.
    /// </summary>
    [XmlIgnore]
    public bool InstallDateSpecified { get; set; }
    public ScreenTypeToken ScreenColor { get; set; }
    /// <summary>
    /// Follows the same pattern: set it to true alongside ScreenColor, or the enum value is dropped
    /// on write.
    /// </summary>
    [XmlIgnore]
    public bool ScreenColorSpecified { get; set; }
    public bool Ghostbusting { get; set; }
    /// <summary>
    /// Guards Ghostbusting: while this is false, even a true Ghostbusting is not written. A missing
    /// element reads back as false with this flag false.
    /// </summary>
    [XmlIgnore]
    public bool GhostbustingSpecified { get; set; }
    public string GhostbustingConfiguration { get; set; }
}

[SerializableAttribute()]
[XmlTypeAttribute(Namespace="http://isdcf.com/2010/06/FLM")]
[XmlRootAttribute(Namespace="http://isdcf.com/2010/06/FLM", IsNullable=true)]
public partial class AddressType {
    public const string Namespace = "http://isdcf.com/2010/06/FLM";
    public string Addressee { get; set; }
    /// <summary>
    /// StreetAddress is a UserTextType, so unlike the plain-string fields it can carry a language
    /// attribute.
    /// </summary>
    public Utils.Schemas.dcmlTypes.UserTextType StreetAddress { get; set; }
    public string City { get; set; }
    public string Province { get; set; }
    public string PostalCode { get; set; }
    public string Country { get; set; }
}

[SerializableAttribute()]
[XmlTypeAttribute(Namespace="http://isdcf.com/2010/06/FLM")]
[XmlRootAttribute(Namespace="http://isdcf.com/2010/06/FLM", IsNullable=true)]
public partial class AddressTypeType {
    public const string Namespace = "http://isdcf.com/2010/06/FLM";
    /// <summary>
    /// The three element names share one CLR type, so the serializer can't pick the name from the
    /// value's type. It reads ItemElementName instead, which must be set to the matching enum
    /// member before serializing.
    /// </summary>
    [XmlElementAttribute("Billing", typeof(AddressType))]
    [XmlElementAttribute("Physical", typeof(AddressType))]
    [XmlElementAttribute("Shipping", typeof(AddressType))]
    [XmlChoiceIdentifierAttribute("ItemElementName")]
    public AddressType Item { get; set; }
    /// <summary>
    /// On read, the serializer fills this from the element it met, which is how billing, physical
    /// and shipping addresses are told apart.
    /// </summary>
    [XmlIgnore]
    public ItemChoiceType ItemElementName { get; set; }
}

[SerializableAttribute()]
[XmlTypeAttribute(Namespace="http://isdcf.com/2010/06/FLM")]
[XmlRootAttribute(Namespace="http://isdcf.com/2010/06/FLM", IsNullable=true)]
public partial class ContactType {
    public const string Namespace = "http://isdcf.com/2010/06/FLM";
    public Utils.Schemas.dcmlTypes.UserTextType Name { get; set; }
    public string CountryCode { get; set; }
    public string Phone1 { get; set; }
    public string Phone2 { get; set; }
    public string Email { get; set; }
    public string Type { get; set; }
}

/// <summary>
///        Information about the theatre facility
///      </summary>
[SerializableAttribute()]
[XmlTypeAttribute(Namespace="http://isdcf.com/2010/06/FLM")]
[XmlRootAttribute(Namespace="http://isdcf.com/2010/06/FLM", IsNullable=true)]
public partial class FacilityInfoType {
    public const string Namespace = "http://isdcf.com/2010/06/FLM";
    /// <summary>
    ///        URI for the DC Facility
    ///      </summary>
    [XmlElementAttribute(DataType="anyURI")]
    public string FacilityID { get; set; }
    /// <summary>
    /// The constructor does not create this, so it stays null and is omitted unless a caller
    /// assigns an instance.
    /// </summary>
    public FacilityInfoTypeAlternateFacilityIDList AlternateFacilityIDList { get; set; }
    /// <summary>
    ///        Facility name
    ///      </summary>
    public Utils.Schemas.dcmlTypes.UserTextType FacilityName { get; set; }
    /// <summary>
    ///        Facility time zone
    ///      </summary>
    public string FacilityTimeZone { get; set; }
    /// <summary>
    ///        Name associated with the legal entity or parent company this
    ///        Facility is associated with
    ///      </summary>
    public Utils.Schemas.dcmlTypes.UserTextType Circuit { get; set; }
    /// <summary>
    ///        If "true" the facility contains only one or more of the following:
    ///        an AuditoriumList file, a manufacturer's DeviceList file.
    ///        Absent this element, the FacilityInfo contains all of the aforementioned
    ///        information.
    ///      </summary>
    public bool FLMPartial { get; set; }
    /// <summary>
    /// FLMPartial is written only while this is true. Left false, the element is absent whatever
    /// FLMPartial holds, and absence has its own meaning per the summary above.
    /// </summary>
    [XmlIgnore]
    public bool FLMPartialSpecified { get; set; }
    /// <summary>
    /// Written as a ContactList wrapper holding one Contact element per entry. Because the
    /// constructor makes the list non-null, an empty list still produces an empty wrapper element.
    /// </summary>
    [XmlArrayItemAttribute("Contact", IsNullable=false)]
    public System.Collections.Generic.List<ContactType> ContactList { get; set; }
    [XmlArrayItemAttribute("Address", IsNullable=false)]
    public System.Collections.Generic.List<AddressTypeType> AddressList { get; set; }
    /// <summary>
    /// Both delivery lists name their items DeliveryMethod; only the wrapper element,
    /// KDMDeliveryMethodList or DCPDeliveryMethodList, tells them apart.
    /// </summary>
    [XmlArrayItemAttribute("DeliveryMethod", IsNullable=false)]
    public System.Collections.Generic.List<DeliveryMethodType> KDMDeliveryMethodList { get; set; }
    [XmlArrayItemAttribute("DeliveryMethod", IsNullable=false)]
    public System.Collections.Generic.List<DeliveryMethodType> DCPDeliveryMethodList { get; set; }
    /// <summary>
    /// Creates all four lists, so deserialization appends into them and callers can Add without
    /// null checks; AlternateFacilityIDList is left null.
    /// </summary>
    public FacilityInfoType() {
        this.DCPDeliveryMethodList = new System.Collections.Generic.List<DeliveryMethodType>();
        this.KDMDeliveryMethodList = new System.Collections.Generic.List<DeliveryMethodType>();
        this.AddressList = new System.Collections.Generic.List<AddressTypeType>();
        this.ContactList = new System.Collections.Generic.List<ContactType>();
    }
}

[SerializableAttribute()]
[XmlTypeAttribute(AnonymousType=true, Namespace="http://isdcf.com/2010/06/FLM")]
public partial class FacilityInfoTypeAlternateFacilityIDList {
    public const string Namespace = "http://isdcf.com/2010/06/FLM";
    /// <summary>
    /// No inner wrapper: each string becomes its own AlternateFacilityID element directly inside
    /// the AlternateFacilityIDList element, and an empty list writes none.
    /// </summary>
    [XmlElementAttribute("AlternateFacilityID", DataType="anyURI")]
    public System.Collections.Generic.List<string> AlternateFacilityIDs { get; set; }
    public FacilityInfoTypeAlternateFacilityIDList() {
        this.AlternateFacilityIDs = new System.Collections.Generic.List<string>();
    }
}

[SerializableAttribute()]
[XmlTypeAttribute(Namespace="http://isdcf.com/2010/06/FLM")]
[XmlRootAttribute(Namespace="http://isdcf.com/2010/06/FLM", IsNullable=true)]
public partial class AuditoriumListType {
    public const string Namespace = "http://isdcf.com/2010/06/FLM";
    /// <summary>
    /// Items are written as repeated Auditorium elements with no wrapper of their own, directly
    /// inside whatever element holds this type.
    /// </summary>
    [XmlElementAttribute("Auditorium")]
    public System.Collections.Generic.List<AuditoriumType> Auditoriums { get; set; }
    public AuditoriumListType() {
        this.Auditoriums = new System.Collections.Generic.List<AuditoriumType>();
    }
}

[SerializableAttribute()]
[XmlTypeAttribute(Namespace="http://isdcf.com/2010/06/FLM")]
[XmlRootAttribute(Namespace="http://isdcf.com/2010/06/FLM", IsNullable=true)]
public partial class DeliveryMethodListType {
    public const string Namespace = "http://isdcf.com/2010/06/FLM";
    [XmlElementAttribute("DeliveryMethod")]
    public System.Collections.Generic.List<DeliveryMethodType> DeliveryMethods { get; set; }
    public DeliveryMethodListType() {
        this.DeliveryMethods = new System.Collections.Generic.List<DeliveryMethodType>();
    }
}

[SerializableAttribute()]
[XmlTypeAttribute(Namespace="http://isdcf.com/2010/06/FLM")]
[XmlRootAttribute(Namespace="http://isdcf.com/2010/06/FLM", IsNullable=true)]
public partial class DeviceGroupType {
    public const string Namespace = "http://isdcf.com/2010/06/FLM";
    [XmlElementAttribute("Device")]
    public System.Collections.Generic.List<DeviceType> Devices { get; set; }
    public DeviceGroupType() {
        this.Devices = new System.Collections.Generic.List<DeviceType>();
    }
}
}
