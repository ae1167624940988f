/*
 * Maps a subtitle reel document onto XmlSerializer classes. SubtitleReelType holds reel-wide
 * settings and LoadFont references. It also holds a SubtitleList whose entries are either
 * reel-level Font wrappers (SubtitleReelTypeFont, which nest Subtitle elements) or Subtitle
 * elements directly. Each SubtitleType holds an ordered mix of Font, Image and Text children.
 * TextType in turn mixes plain text with Font, HGroup, Rotate, Ruby and Space elements. Styling
 * attributes carry DefaultValue markers, and the constructors set the same values, so attributes
 * at their defaults are left out on write and absent attributes read back as those defaults.
 */
namespace Utils.Schemas.SMPTE.DCST
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/428-7/2007/DCST")]
    [System.Xml.Serialization.XmlRootAttribute("SubtitleReel", Namespace="http://www.smpte-ra.org/schemas/428-7/2007/DCST", IsNullable=false)]
    public class SubtitleReelType
    {
        public const string Namespace = "http://www.smpte-ra.org/schemas/428-7/2007/DCST";

        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string Id { get; set; }

        public dcmlTypes.UserTextType ContentTitleText { get; set; }

        public dcmlTypes.UserTextType AnnotationText { get; set; }

        public System.DateTime IssueDate { get; set; }

        /// <summary>
        /// positiveInteger is mapped to a string, so a reel number is kept as text and not checked
        /// to be above zero.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        public string ReelNumber { get; set; }

        /// <summary>
        /// The language data type is written as plain text; the serializer does not check the tag's
        /// form.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="language")]
        public string Language { get; set; }

        /// <summary>
        /// No DataType is given, so the rate text passes through unchanged and unparsed; splitting
        /// it into numbers is left to callers.
        /// </summary>
        public string EditRate { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        public string TimeCodeRate { get; set; }

        /// <summary>
        /// Also plain text, with no time-format check here.
        /// </summary>
        public string StartTime { get; set; }

        /// <summary>
        /// XmlElement with no wrapper: each entry is its own LoadFont element directly under
        /// SubtitleReel, written before SubtitleList because of member order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("LoadFont")]
        public System.Collections.Generic.List<SubtitleReelTypeLoadFont> LoadFonts { get; set; }

        /// <summary>
        /// The runtime type of each entry picks its element name: a SubtitleReelTypeFont is written
        /// as Font and a SubtitleType as Subtitle, in list order. On reading, the element name
        /// decides which type is created.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Font", typeof(SubtitleReelTypeFont), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Subtitle", typeof(SubtitleType), IsNullable=false)]
        public System.Collections.Generic.List<object> SubtitleList { get; set; }

        public SubtitleReelType()
        {
            // Both lists start empty so callers can add entries without null checks.
            SubtitleList = new System.Collections.Generic.List<object>();
            LoadFonts = new System.Collections.Generic.List<SubtitleReelTypeLoadFont>();
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/428-7/2007/DCST")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.smpte-ra.org/schemas/428-7/2007/DCST", IsNullable=true)]
    public class ImageType
    {
        public const string Namespace = "http://www.smpte-ra.org/schemas/428-7/2007/DCST";

        /// <summary>
        /// Left at center, the attribute is omitted, because the value equals the DefaultValue.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(ImageTypeHalign.center)]
        public ImageTypeHalign Halign { get; set; }

        /// <summary>
        /// The decimal default is given as type plus text, so it compares as 0; a position of 0 is
        /// not written, but 10.5 is written as the attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(typeof(decimal), "0")]
        public decimal Hposition { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(ImageTypeValign.center)]
        public ImageTypeValign Valign { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(typeof(decimal), "0")]
        public decimal Vposition { get; set; }

        /// <summary>
        /// The element's text content, typed anyURI, names the image resource.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute(DataType="anyURI")]
        public string Value { get; set; }

        /// <summary>
        /// Sets each property to its DefaultValue so that an Image element read without these
        /// attributes ends up centred at position 0; decimal.Parse("0") gives zero in any culture.
        /// </summary>
        public ImageType()
        {
            this.Halign = ImageTypeHalign.center;
            this.Hposition = decimal.Parse("0");
            this.Valign = ImageTypeValign.center;
            this.Vposition = decimal.Parse("0");
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/428-7/2007/DCST")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.smpte-ra.org/schemas/428-7/2007/DCST", IsNullable=true)]
    public class RotateType
    {
        public const string Namespace = "http://www.smpte-ra.org/schemas/428-7/2007/DCST";

        /// <summary>
        /// Direction none is omitted on write and assumed when the attribute is missing, through
        /// the constructor below.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(RotateTypeDirection.none)]
        public RotateTypeDirection Direction { get; set; }

        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value { get; set; }

        public RotateType()
        {
            this.Direction = RotateTypeDirection.none;
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/428-7/2007/DCST")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.smpte-ra.org/schemas/428-7/2007/DCST", IsNullable=true)]
    public class SpaceType
    {
        public const string Namespace = "http://www.smpte-ra.org/schemas/428-7/2007/DCST";

        /// <summary>
        /// Compared by decimal value, so Size 1.0 is omitted, while 1.5 is written as the size
        /// attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(typeof(decimal), "1.0")]
        public decimal Size { get; set; }

        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value { get; set; }

        public SpaceType()
        {
            this.Size = 1.0m;
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/428-7/2007/DCST")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.smpte-ra.org/schemas/428-7/2007/DCST", IsNullable=true)]
    public class RubyType
    {
        public const string Namespace = "http://www.smpte-ra.org/schemas/428-7/2007/DCST";

        /// <summary>
        /// Rb is a plain child element; Rt carries its own sizing attributes in RubyTypeRT.
        /// </summary>
        public string Rb { get; set; }

        public RubyTypeRT Rt { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.smpte-ra.org/schemas/428-7/2007/DCST")]
    public class RubyTypeRT
    {
        public const string Namespace = "http://www.smpte-ra.org/schemas/428-7/2007/DCST";

        /// <summary>
        /// Size, Spacing and Offset all default to 0.5 and Position to before; values equal to
        /// those defaults are not written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(typeof(decimal), "0.5")]
        public decimal Size { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(RubyTypeRTPosition.before)]
        public RubyTypeRTPosition Position { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(typeof(decimal), "0.5")]
        public decimal Spacing { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(typeof(decimal), "0.5")]
        public decimal Offset { get; set; }

        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value { get; set; }

        /// <summary>
        /// Mirrors the four DefaultValue markers so that missing attributes read back as 0.5 and
        /// before.
        /// </summary>
        public RubyTypeRT()
        {
            this.Size = 0.5m;
            this.Position = RubyTypeRTPosition.before;
            this.Spacing = 0.5m;
            this.Offset = 0.5m;
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/428-7/2007/DCST")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.smpte-ra.org/schemas/428-7/2007/DCST", IsNullable=true)]
    public class FontType
    {
        public const string Namespace = "http://www.smpte-ra.org/schemas/428-7/2007/DCST";

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(FontTypeScript.normal)]
        public FontTypeScript Script { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(FontTypeEffect.none)]
        public FontTypeEffect Effect { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(FontTypeItalic.no)]
        public FontTypeItalic Italic { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(FontTypeUnderline.no)]
        public FontTypeUnderline Underline { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(FontTypeWeight.normal)]
        public FontTypeWeight Weight { get; set; }

        /// <summary>
        /// The default is compared as a string: "42" is omitted, but "042" would be written even
        /// though it is the same number.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="positiveInteger")]
        [System.ComponentModel.DefaultValueAttribute("42")]
        public string Size { get; set; }

        /// <summary>
        /// No DataType, so the ID is written as given.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID { get; set; }

        /// <summary>
        /// hexBinary writes the bytes as hex digit pairs, so bytes 0x0A and 0xFF become "0AFF"; a
        /// null array omits the attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="hexBinary")]
        public byte[] Color { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="hexBinary")]
        public byte[] EffectColor { get; set; }

        /// <summary>
        /// XmlText collects the font element's text nodes; each string is one run of text.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public System.Collections.Generic.List<string> Text { get; set; }

        /// <summary>
        /// Text starts empty and every styling attribute is set to its DefaultValue, so a new font
        /// writes no attributes beyond those the caller changes.
        /// </summary>
        public FontType()
        {
            this.Text = new System.Collections.Generic.List<string>();
            this.Script = FontTypeScript.normal;
            this.Effect = FontTypeEffect.none;
            this.Italic = FontTypeItalic.no;
            this.Underline = FontTypeUnderline.no;
            this.Weight = FontTypeWeight.normal;
            this.Size = "42";
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/428-7/2007/DCST")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.smpte-ra.org/schemas/428-7/2007/DCST", IsNullable=true)]
    public class TextType
    {
        public const string Namespace = "http://www.smpte-ra.org/schemas/428-7/2007/DCST";

        /// <summary>
        /// Each child element's name picks the type stored here: Font gives FontType, HGroup a
        /// string, Rotate RotateType, Ruby RubyType and Space SpaceType, kept in document order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Font", typeof(FontType))]
        [System.Xml.Serialization.XmlElementAttribute("HGroup", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Rotate", typeof(RotateType))]
        [System.Xml.Serialization.XmlElementAttribute("Ruby", typeof(RubyType))]
        [System.Xml.Serialization.XmlElementAttribute("Space", typeof(SpaceType))]
        public System.Collections.Generic.List<object> Items { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(TextTypeHalign.center)]
        public TextTypeHalign Halign { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(typeof(decimal), "0")]
        public decimal Hposition { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(TextTypeValign.center)]
        public TextTypeValign Valign { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(typeof(decimal), "0")]
        public decimal Vposition { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(TextTypeDirection.ltr)]
        public TextTypeDirection Direction { get; set; }

        /// <summary>
        /// Text runs are held apart from Items, so the position of a text run between child
        /// elements is not recorded in this model.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public System.Collections.Generic.List<string> Text { get; set; }

        public TextType()
        {
            this.Text = new System.Collections.Generic.List<string>();
            this.Items = new System.Collections.Generic.List<object>();
            this.Halign = TextTypeHalign.center;
            this.Hposition = decimal.Parse("0");
            this.Valign = TextTypeValign.center;
            this.Vposition = decimal.Parse("0");
            this.Direction = TextTypeDirection.ltr;
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smpte-ra.org/schemas/428-7/2007/DCST")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.smpte-ra.org/schemas/428-7/2007/DCST", IsNullable=true)]
    public class SubtitleType
    {
        public const string Namespace = "http://www.smpte-ra.org/schemas/428-7/2007/DCST";

        /// <summary>
        /// Font, Image and Text children share one ordered list; Font maps to SubtitleTypeFont, the
        /// subclass that can hold a Text child.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Font", typeof(SubtitleTypeFont))]
        [System.Xml.Serialization.XmlElementAttribute("Image", typeof(ImageType))]
        [System.Xml.Serialization.XmlElementAttribute("Text", typeof(TextType))]
        public System.Collections.Generic.List<object> Items { get; set; }

        /// <summary>
        /// These attributes are plain strings; time values are neither parsed nor checked here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SpotNumber { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TimeIn { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TimeOut { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FadeUpTime { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FadeDownTime { get; set; }

        public SubtitleType()
        {
            this.Items = new System.Collections.Generic.List<object>();
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace="http://www.smpte-ra.org/schemas/428-7/2007/DCST")]
    public class SubtitleTypeFont : FontType
    {
        /// <summary>
        /// new hides the inherited FontType constant, which has the same value.
        /// </summary>
        public new const string Namespace = "http://www.smpte-ra.org/schemas/428-7/2007/DCST";

        /// <summary>
        /// Named Text1 because FontType already has a Text property for the element's text nodes;
        /// the attribute still writes it as a Text element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Text")]
        public TextType Text1 { get; set; }

        public SubtitleTypeFont()
        {
            // Starts as an empty TextType rather than null, so a new font writes a Text child
            // unless callers set this to null.
            this.Text1 = new TextType();
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace="http://www.smpte-ra.org/schemas/428-7/2007/DCST")]
    public class SubtitleReelTypeLoadFont
    {
        public const string Namespace = "http://www.smpte-ra.org/schemas/428-7/2007/DCST";

        /// <summary>
        /// ID is the attribute; Value below is the element text, typed anyURI.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID { get; set; }

        [System.Xml.Serialization.XmlTextAttribute(DataType="anyURI")]
        public string Value { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.smpte-ra.org/schemas/428-7/2007/DCST")]
    public class SubtitleReelTypeFont : FontType
    {
        public new const string Namespace = "http://www.smpte-ra.org/schemas/428-7/2007/DCST";

        /// <summary>
        /// No wrapper: each SubtitleType is written as a Subtitle element directly inside this
        /// reel-level Font, in list order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Subtitle")]
        public System.Collections.Generic.List<SubtitleType> Subtitles { get; set; }

        public SubtitleReelTypeFont()
        {
            // Starts empty so subtitles can be appended without a null check.
            this.Subtitles = new System.Collections.Generic.List<SubtitleType>();
        }
    }
}
