/*
 * Defines the shared dcmlTypes building blocks that the FLM, ETM and KDM classes above embed.
 * These cover device identifiers and descriptions, language-tagged text, measured quantities with
 * unit attributes, scoped tokens and named parameters. Each class maps one XML type, and TypeName
 * supplies the lower-camel schema name where it differs from the class name. Scalar data sits in
 * the element text via XmlText, while units, modes and scopes go to attributes. Several classes
 * pair a constructor default with a DefaultValue attribute, so new objects start with that value
 * and it is left out of written XML.
 */
using System;
using System.Xml.Serialization;
using DT = Utils.Schemas.dcmlTypes;

namespace Utils.Schemas.dcmlTypes {
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/433/2008/dcmlTypes", TypeName="deviceIdentifierListType")]
[System.Xml.Serialization.XmlRootAttribute("DeviceIdentifierList", Namespace="http://www.smpte-ra.org/schemas/433/2008/dcmlTypes", IsNullable=false)]
public partial class DeviceIdentifierListType {
    /// <summary>
    /// PrimaryID and SecondaryID each hold a single identifier; a null SecondaryID is simply
    /// omitted.
    /// </summary>
    public DeviceIdentifierPolyType PrimaryID { get; set; }
    public DeviceIdentifierPolyType SecondaryID { get; set; }
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/433/2008/dcmlTypes", TypeName="deviceIdentifierPolyType")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.smpte-ra.org/schemas/433/2008/dcmlTypes", IsNullable=true)]
public partial class DeviceIdentifierPolyType {
    /// <summary>
    /// The id type goes on the idtype attribute and the identifier itself is the element's text, so
    /// one element holds both.
    /// </summary>
    [XmlAttributeAttribute(AttributeName="idtype")]
    public DeviceIdentifierPolyTypeIdtype Idtype { get; set; }
    [XmlTextAttribute()]
    public string Value { get; set; }
}
  
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/433/2008/dcmlTypes", TypeName="deviceDescriptionType")]
[System.Xml.Serialization.XmlRootAttribute("DeviceDescription", Namespace="http://www.smpte-ra.org/schemas/433/2008/dcmlTypes", IsNullable=false)]
public partial class DeviceDescriptionType {
    /// <summary>
    /// The DT alias names this same namespace, so this is the local DeviceIdentifierPolyType.
    /// </summary>
    public DT.DeviceIdentifierPolyType DeviceIdentifier { get; set; }
    public DeviceTypeType DeviceTypeID { get; set; }
    public DeviceTypeType DeviceSubsystemTypeID { get; set; }
    /// <summary>
    /// Typed as object, so the runtime type of whatever is assigned decides how the serializer
    /// writes it.
    /// </summary>
    public object AdditionalID { get; set; }
    public string DeviceSerial { get; set; }
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
    public string ManufacturerID { get; set; }
    /// <summary>
    /// With base64Binary, the bytes are base64-encoded on write and decoded on read, so callers
    /// deal in raw bytes, not text.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
    public byte[] ManufacturerCertID { get; set; }
    [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
    public byte[] DeviceCertID { get; set; }
    public string ManufacturerName { get; set; }
    public string DeviceName { get; set; }
    public string ModelNumber { get; set; }
    public VersionInfoListType VersionInfo { get; set; }
    public UserTextType DeviceComment { get; set; }
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/433/2008/dcmlTypes", TypeName="deviceTypeType")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.smpte-ra.org/schemas/433/2008/dcmlTypes", IsNullable=true)]
public partial class DeviceTypeType {
    /// <summary>
    /// The token is the element text; Scope below names the vocabulary it comes from.
    /// </summary>
    [XmlTextAttribute(DataType="token")]
    public string Value { get; set; }
    /// <summary>
    /// Sets Scope to the same URI given in DefaultValue. XmlSerializer leaves an attribute out when
    /// it equals DefaultValue, so new objects write no scope attribute, and a read without one
    /// keeps this constructor value. The two strings must change together.
    /// </summary>
    public DeviceTypeType() {
        this.Scope = "http://www.smpte-ra.org/schemas/433/2008/dcmlTypes/#device-type-tokens";
    }
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI", AttributeName="scope")]
    [System.ComponentModel.DefaultValueAttribute("http://www.smpte-ra.org/schemas/433/2008/dcmlTypes/#device-type-tokens")]
    public string Scope { get; set; }
}

[SerializableAttribute()]
[XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/433/2008/dcmlTypes", TypeName="versionInfoListType")]
[XmlRootAttribute(Namespace="http://www.smpte-ra.org/schemas/433/2008/dcmlTypes", IsNullable=true)]
public partial class VersionInfoListType {
    /// <summary>
    /// Names and Values are parallel lists: pair i is Names[i] with Values[i]. On write, members go
    /// out in declaration order, so all Name elements precede all Value elements. On read, each
    /// element is appended to its own list in the order met.
    /// </summary>
    [XmlElementAttribute("Name")]
    public System.Collections.Generic.List<string> Names { get; set; }
    [XmlElementAttribute("Value")]
    public System.Collections.Generic.List<string> Values { get; set; }
    public VersionInfoListType() {
        this.Values = new System.Collections.Generic.List<string>();
        this.Names = new System.Collections.Generic.List<string>();
    }
}

[SerializableAttribute()]
[XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/433/2008/dcmlTypes")]
[XmlRootAttribute(Namespace="http://www.smpte-ra.org/schemas/433/2008/dcmlTypes", IsNullable=true)]
public partial class UserTextType {
    /// <summary>
    /// The text itself is the element content, and Language goes in the language attribute.
    /// </summary>
    [XmlTextAttribute()]
    public string Value { get; set; }
    [XmlAttributeAttribute(DataType="language", AttributeName="language")]
    [System.ComponentModel.DefaultValueAttribute("en")]
    public string Language { get; set; }
    /// <summary>
    /// The constructor sets Language to "en" first, then the initializer sets Value. So
    /// (UserTextType)"Main" yields Value "Main" and Language "en", and a null string gives an
    /// object whose Value is null.
    /// </summary>
    public static explicit operator UserTextType(string value) {
        return new UserTextType {Value = value};
    }
    
    /// <summary>
    /// Returns only Value and drops Language. A null txt throws NullReferenceException on the
    /// member access, so check for null before casting.
    /// </summary>
    public static explicit operator string(UserTextType txt) {
        return txt.Value;
    }

    /// <summary>
    /// Pairs with DefaultValue("en"): English text writes no language attribute, and a missing
    /// attribute reads back as "en". Any other language code is written out.
    /// </summary>
    public UserTextType() {
        this.Language = "en";
    }
}

[SerializableAttribute()]
[XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/433/2008/dcmlTypes", TypeName="temperatureType")]
[XmlRootAttribute(Namespace="http://www.smpte-ra.org/schemas/433/2008/dcmlTypes", IsNullable=true)]
public partial class TemperatureType {
    /// <summary>
    /// Units comes from an enum of unit tokens and Value is the decimal text. With no Specified
    /// flag or default, the units attribute is always written.
    /// </summary>
    [XmlAttributeAttribute(AttributeName="units")]
    public TemperatureUnitsToken Units { get; set; }
    [XmlTextAttribute()]
    public decimal Value { get; set; }
}

[SerializableAttribute()]
[XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/433/2008/dcmlTypes", TypeName="voltageType")]
[XmlRootAttribute(Namespace="http://www.smpte-ra.org/schemas/433/2008/dcmlTypes", IsNullable=true)]
public partial class VoltageType {
    [XmlAttributeAttribute(AttributeName="units")]
    public VoltageUnitsToken Units { get; set; }
    /// <summary>
    /// Voltage mode reuses CurrentModeToken, the same enum as CurrentType.Mode.
    /// </summary>
    [XmlAttributeAttribute(AttributeName="mode")]
    public CurrentModeToken Mode { get; set; }
    [XmlTextAttribute()]
    public decimal Value { get; set; }
}

[SerializableAttribute()]
[XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/433/2008/dcmlTypes", TypeName="currentType")]
[XmlRootAttribute(Namespace="http://www.smpte-ra.org/schemas/433/2008/dcmlTypes", IsNullable=true)]
public partial class CurrentType {
    [XmlAttributeAttribute(AttributeName="units")]
    public CurrentUnitsToken Units { get; set; }
    [XmlAttributeAttribute(AttributeName="mode")]
    public CurrentModeToken Mode { get; set; }
    [XmlTextAttribute()]
    public decimal Value { get; set; }
}

[SerializableAttribute()]
[XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/433/2008/dcmlTypes", TypeName="durationType")]
[XmlRootAttribute(Namespace="http://www.smpte-ra.org/schemas/433/2008/dcmlTypes", IsNullable=true)]
public partial class DurationType {
    /// <summary>
    /// Units is a TimeUnitToken, the same enum RateType uses for its period.
    /// </summary>
    [XmlAttributeAttribute(AttributeName="units")]
    public TimeUnitToken Units { get; set; }
    [XmlTextAttribute()]
    public decimal Value { get; set; }
}

/// <summary>
///         Average/nominive rate at which an event operates e.g. 1000 revolutions in 2 hr, 22°C per hr
///         Text element represent value momentary value. Attribute holds the text description.
///       </summary>
[SerializableAttribute()]
[XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/433/2008/dcmlTypes", TypeName="rateType")]
[XmlRootAttribute(Namespace="http://www.smpte-ra.org/schemas/433/2008/dcmlTypes", IsNullable=true)]
public partial class RateType {
    /// <summary>
    ///           The nature of the rate event.
    ///         </summary>
    [XmlAttributeAttribute(DataType="token", AttributeName="event")]
    public string Event { get; set; }
    /// <summary>
    ///           Time unit over which the rate is specified.
    ///         </summary>
    [XmlAttributeAttribute(AttributeName="period")]
    public TimeUnitToken Period { get; set; }
    /// <summary>
    /// Text holds the momentary value as a string, unlike the decimal measurement types, so no
    /// numeric parsing happens on read.
    /// </summary>
    [XmlTextAttribute()]
    public string Text { get; set; }
    /// <summary>
    /// EventScope starts as the rate-scope URI, which equals its DefaultValue, so that value is
    /// never written and its absence reads back as it. Both strings must change together.
    /// </summary>
    public RateType() {
        this.EventScope = "http://www.smpte-ra.org/schemas/433/2008/dcmlTypes#rate-scope-tokens";
    }
    /// <summary>
    ///           The scheme/lexicon of tokens used to describe the event.
    ///         </summary>
    [XmlAttributeAttribute(DataType="anyURI", AttributeName="eventscope")]
    [System.ComponentModel.DefaultValueAttribute("http://www.smpte-ra.org/schemas/433/2008/dcmlTypes#rate-scope-tokens")]
    public string EventScope { get; set; }
}

[SerializableAttribute()]
[XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/433/2008/dcmlTypes", TypeName="scopedTokenType")]
[XmlRootAttribute(Namespace="http://www.smpte-ra.org/schemas/433/2008/dcmlTypes", IsNullable=true)]
public partial class ScopedTokenType {
    /// <summary>
    /// No default here: a null Scope leaves the attribute out.
    /// </summary>
    [XmlAttributeAttribute(DataType="anyURI", AttributeName="scope")]
    public string Scope { get; set; }
    [XmlTextAttribute(DataType="token")]
    public string Value { get; set; }
}

[SerializableAttribute()]
[XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/433/2008/dcmlTypes", TypeName="namedParmType")]
[XmlRootAttribute(Namespace="http://www.smpte-ra.org/schemas/433/2008/dcmlTypes", IsNullable=true)]
public partial class NamedParmType {
    public ScopedTokenType Name { get; set; }
    /// <summary>
    /// Also typed as object, so the runtime type of the assigned value drives how it is serialized.
    /// </summary>
    public object Value { get; set; }
}

[SerializableAttribute()]
[XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/433/2008/dcmlTypes", TypeName="parameterListType")]
[XmlRootAttribute(Namespace="http://www.smpte-ra.org/schemas/433/2008/dcmlTypes", IsNullable=true)]
public partial class ParameterListType {
    /// <summary>
    /// Each entry is written as a Parameter element directly inside the list element; the
    /// constructor's empty list writes none.
    /// </summary>
    [XmlElementAttribute("Parameter")]
    public System.Collections.Generic.List<NamedParmType> Parameters { get; set; }
    public ParameterListType() {
        this.Parameters = new System.Collections.Generic.List<NamedParmType>();
    }
}
}
