/*
 * Defines plain data classes that the .NET XmlSerializer maps to and from four XML document
 * layouts, one C# namespace each: KDM message fragments, a composition playlist, an asset map and
 * a facility list message. No class carries logic beyond property storage. Element names, XML
 * namespaces, choices between element kinds and optional members all come from the serialization
 * attributes. Root classes hold nested lists of reels, assets, chunks and auditoriums.
 * Constructors pre-create those lists and preset default scope strings, so a new object serializes
 * the same way every time. Types from the xenc, xmldsig and dcml schema namespaces supply shared
 * parts such as keys, signatures and user text.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using Utils.Schemas.xenc_schema;
using Utils.Schemas.xmldsig_core_schema;
using Utils.Schemas.dcmlTypes;

namespace Utils.Schemas.INTEROP.KDM {
    
    /// <summary>
    /// Marked AnonymousType, so the serializer gives it no named schema type and writes it only as
    /// the content of a member that refers to it; its elements belong to the KDM namespace.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.digicine.com/PROTO-ASDCP-KDM-20040311#")]
    [System.SerializableAttribute()]
    public class DCinemaSecurityMessageAuthenticatedPublicNonCriticalExtensions {
        
        /// <summary>
        /// Repeats the namespace URI from the type attribute so code can refer to it without a
        /// literal; changing one without the other makes them disagree.
        /// </summary>
        public const string Namespace = "http://www.digicine.com/PROTO-ASDCP-KDM-20040311#";
        
        public DCinemaSecurityMessageAuthenticatedPublicNonCriticalExtensions()
        {
            // Creating the list up front means Any is never null on a new instance, so extension
            // elements can be added without a null check.
            this.Any = new List<System.Xml.XmlElement>();
        }
        
        private List<System.Xml.XmlElement> anyField;
        
        private string idField;
        
        /// <summary>
        /// XmlAnyElement gathers every child element that no other member matches into this list on
        /// read and writes them back in list order on write, so unknown extensions survive a load
        /// and save.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public List<System.Xml.XmlElement> Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }

        /// <summary>
        /// Written as an attribute of XML type ID, whose value must be unique within the document
        /// and be a valid NCName, which lets a same-document reference point at this element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    /// <summary>
    /// Same namespace and anonymous-type rules as the class above; this one holds the encrypted
    /// keys of the message.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.digicine.com/PROTO-ASDCP-KDM-20040311#")]
    [System.SerializableAttribute()]
    public class DCinemaSecurityMessageAuthenticatedPrivate {

        public const string Namespace = "http://www.digicine.com/PROTO-ASDCP-KDM-20040311#";

        public DCinemaSecurityMessageAuthenticatedPrivate()
        {
            // Initialized so EncryptedKeys is never null; because the list is flattened, an empty
            // list writes no EncryptedKey elements at all.
            this.EncryptedKeys = new List<EncryptedKeyType>();
        }

        private string idField;

        /// <summary>
        /// XmlElement on a list removes the wrapper element: each item is written as its own
        /// EncryptedKey element in the XML Encryption namespace directly inside this element, and
        /// repeated elements are gathered back into the list on read.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("EncryptedKey", Namespace = "http://www.w3.org/2001/04/xmlenc#")]
        public List<EncryptedKeyType> EncryptedKeys
        {
            get;
            set;
        }
        
        /// <summary>
        /// ID-typed attribute, under the same uniqueness and NCName rules as the ID attribute
        /// above.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
}

namespace Utils.Schemas.INTEROP.CPL {
    
    /// <summary>
    /// Root of a composition playlist: XmlRoot names the top element CompositionPlaylist, so a
    /// serializer created for this type reads and writes whole documents.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.digicine.com/PROTO-ASDCP-CPL-20040511#")]
    [System.Xml.Serialization.XmlRootAttribute("CompositionPlaylist", Namespace="http://www.digicine.com/PROTO-ASDCP-CPL-20040511#", IsNullable=false)]
    [System.SerializableAttribute()]
    public class CompositionPlaylistType {
        
        public const string Namespace = "http://www.digicine.com/PROTO-ASDCP-CPL-20040511#";
        
        /// <summary>
        /// Both lists start empty so reels and ratings can be added at once; an empty list still
        /// writes its RatingList or ReelList wrapper element with no children.
        /// </summary>
        public CompositionPlaylistType()
        {
            this.ReelList = new List<ReelType>();
            this.RatingList = new List<RatingType>();
        }

        /// <summary>
        /// Backing field of Signature; it stays null until set, and a null signature writes no
        /// Signature element.
        /// </summary>
        private SignatureType signatureField;
        
        /// <summary>
        /// anyURI keeps the value as a plain string; nothing here checks its form, so the
        /// identifier text must already be formatted when assigned.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string Id { get; set; }

        /// <summary>
        /// User text element; left null, it is omitted from output.
        /// </summary>
        public UserTextType AnnotationText
        {
            get;set;
        }
        
        /// <summary>
        /// Like Id, an anyURI string with no checking here; null omits the element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string IconId { get; set; }

        /// <summary>
        /// A non-nullable DateTime with no Specified companion, so IssueDate is always written, as
        /// DateTime.MinValue if never set. Its DateTimeKind decides whether the text carries a
        /// local offset, a Z or no zone.
        /// </summary>
        public System.DateTime IssueDate { get; set; }
        
        /// <summary>
        /// Issuer, Creator and ContentTitleText are separate elements of the shared user text type;
        /// each one left null is left out.
        /// </summary>
        public UserTextType Issuer {
            get;
            set;
        }
        
        public UserTextType Creator
        {
            get;
            set;
        }
        
        public UserTextType ContentTitleText {
            get;
            set;
        }
        
        /// <summary>
        /// ContentKindType carries the kind as element text plus a scope attribute.
        /// </summary>
        public ContentKindType ContentKind {
            get;
            set;
        }
        
        /// <summary>
        /// ContentVersionType groups an identifier and a label as child elements.
        /// </summary>
        public ContentVersionType ContentVersion {
            get;
            set;
        }
        
        /// <summary>
        /// XmlArrayItem names each list item Rating inside a RatingList wrapper; IsNullable=false
        /// means null entries are not written as nil elements.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Rating", IsNullable=false)]
        public List<RatingType> RatingList {
            get;
            set;
        }
        
        /// <summary>
        /// Each reel is written as a Reel element inside ReelList, and list order is the order the
        /// reels take in the document.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Reel", IsNullable=false)]
        public List<ReelType> ReelList {
            get;
            set;
        }
        
        /// <summary>
        /// Signer holds xmldsig KeyInfo data, but with no namespace override it is written as
        /// Signer in the CPL namespace of this class.
        /// </summary>
        public KeyInfoType Signer {
            get;
            set;
        }
        
        /// <summary>
        /// Unlike Signer, Signature is placed in the XML digital signature namespace by this
        /// attribute; null leaves it out.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
        public SignatureType Signature {
            get {
                return this.signatureField;
            }
            set {
                this.signatureField = value;
            }
        }
    }
    
    /// <summary>
    /// A single marker: a label at an offset, also usable as a standalone Marker root element.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.digicine.com/PROTO-ASDCP-CPL-20040511#")]
    [System.Xml.Serialization.XmlRootAttribute("Marker", Namespace="http://www.digicine.com/PROTO-ASDCP-CPL-20040511#", IsNullable=false)]
    [System.SerializableAttribute()]
    public class MarkerType {
        
        public const string Namespace = "http://www.digicine.com/PROTO-ASDCP-CPL-20040511#";
        
        /// <summary>
        /// Label is a small class rather than a string because the label carries a scope attribute
        /// next to its text.
        /// </summary>
        private MarkerTypeLabel labelField;
        
        /// <summary>
        /// Backing field of Offset; a long with no Specified flag, so 0 is written when it was
        /// never set.
        /// </summary>
        private long offsetField;
        
        public MarkerTypeLabel Label {
            get {
                return this.labelField;
            }
            set {
                this.labelField = value;
            }
        }
        
        public Utils.Schemas.dcmlTypes.UserTextType AnnotationText {
            get;set;
        }
        
        /// <summary>
        /// Offset is written as a plain integer element with no range check here, so negative
        /// values pass through unchanged.
        /// </summary>
        public long Offset {
            get {
                return this.offsetField;
            }
            set {
                this.offsetField = value;
            }
        }
    }
    
    /// <summary>
    /// Anonymous inline type that gives the Marker label both text content and a scope attribute.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.digicine.com/PROTO-ASDCP-CPL-20040511#")]
    [System.SerializableAttribute()]
    public class MarkerTypeLabel {
        
        public const string Namespace = "http://www.digicine.com/PROTO-ASDCP-CPL-20040511#";
        
        /// <summary>
        /// Presets the scope to the same URI as the DefaultValue below. The serializer leaves out
        /// an attribute equal to its DefaultValue and does not assign one that is absent, so both a
        /// new label and a label read without a scope report the standard marker scope.
        /// </summary>
        public MarkerTypeLabel()
        {
            this.scopeField = "http://www.digicine.com/PROTO-ASDCP-CPL-20040511#standard-markers";
        }
        
        private string valueField;
        
        private string scopeField;
        
        /// <summary>
        /// XmlText makes Value the text content of the Label element rather than a child element.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        /// <summary>
        /// Written as the scope attribute. Because of the DefaultValue, a value equal to the
        /// standard URI is dropped on write, so only non-default scopes appear in output.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI", AttributeName="scope")]
        [System.ComponentModel.DefaultValueAttribute("http://www.digicine.com/PROTO-ASDCP-CPL-20040511#standard-markers")]
        public string Scope {
            get {
                return this.scopeField;
            }
            set {
                this.scopeField = value;
            }
        }
    }
    
    /// <summary>
    /// Abstract base of every reel asset. The XmlInclude list makes all concrete asset classes
    /// known to the serializer in advance. Where an instance is written through a member declared
    /// as this base type, it gets an xsi:type attribute, and on read that attribute selects the
    /// class.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.digicine.com/PROTO-ASDCP-CPL-20040511#")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProjectorDataAssetType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MarkerAssetType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TrackFileAssetType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PictureTrackFileAssetType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SubtitleTrackFileAssetType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SoundTrackFileAssetType))]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.digicine.com/PROTO-ASDCP-CPL-20040511#", IsNullable=true)]
    [System.SerializableAttribute()]
    public abstract class GenericAssetType {
        
        public const string Namespace = "http://www.digicine.com/PROTO-ASDCP-CPL-20040511#";
        
        /// <summary>
        /// Id, AnnotationText, EditRate and the durations are shared by every asset kind; the
        /// serializer writes these base members before a subclass's own elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string Id {
            get;set;
        }
        
        public Utils.Schemas.dcmlTypes.UserTextType AnnotationText
        {
            get;
            set;
        }
        
        /// <summary>
        /// EditRate is kept as raw text; nothing here parses or checks it, so any string passes
        /// through unchanged.
        /// </summary>
        public string EditRate
        {
            get;
            set;
        }
        
        /// <summary>
        /// IntrinsicDuration has no Specified flag, so it is always written, as 0 if never set.
        /// </summary>
        public long IntrinsicDuration
        {
            get;
            set;
        }
        
        /// <summary>
        /// EntryPoint follows the Specified pattern: the serializer writes it only when
        /// EntryPointSpecified is true, and sets that flag when the element is read.
        /// </summary>
        public long EntryPoint
        {
            get;
            set;
        }
        
        /// <summary>
        /// XmlIgnore keeps the flag itself out of the XML. For example, EntryPoint = 48 with the
        /// flag false writes no EntryPoint element; after reading a document without the element,
        /// the flag stays false and EntryPoint is 0.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EntryPointSpecified
        {
            get;
            set;
        }
        
        /// <summary>
        /// Same pattern as EntryPoint: Duration is written only when DurationSpecified is true, so
        /// setting Duration alone does not change the output.
        /// </summary>
        public long Duration
        {
            get;
            set;
        }
        
        /// <summary>
        /// The serializer sets this when a Duration element is read; code that builds assets must
        /// set it itself.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DurationSpecified
        {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Projector data asset; it adds only a DataInfo text element to the base members.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.digicine.com/PROTO-ASDCP-CPL-20040511#")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.digicine.com/PROTO-ASDCP-CPL-20040511#", IsNullable=true)]
    [System.SerializableAttribute()]
    public class ProjectorDataAssetType : GenericAssetType {
        
        private string dataInfoField;
        
        /// <summary>
        /// DataInfo is a plain string; null omits the element.
        /// </summary>
        public string DataInfo {
            get {
                return this.dataInfoField;
            }
            set {
                this.dataInfoField = value;
            }
        }
    }
    
    /// <summary>
    /// Asset holding the list of markers for its reel.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.digicine.com/PROTO-ASDCP-CPL-20040511#")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.digicine.com/PROTO-ASDCP-CPL-20040511#", IsNullable=true)]
    [System.SerializableAttribute()]
    public class MarkerAssetType : GenericAssetType {

        /// <summary>
        /// The list is pre-created so markers can be added directly; an empty list still writes an
        /// empty MarkerList element.
        /// </summary>
        public MarkerAssetType()
        {
            this.MarkerList = new List<MarkerType>();
        }
        
        /// <summary>
        /// Markers are written as Marker elements inside MarkerList in list order; null entries are
        /// not written as nil.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Marker", IsNullable=false)]
        public List<MarkerType> MarkerList
        {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Abstract middle layer for the three track-file asset kinds, adding a key identifier and a
    /// hash; its own XmlInclude list repeats the three subclasses for members declared with this
    /// type.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.digicine.com/PROTO-ASDCP-CPL-20040511#")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PictureTrackFileAssetType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SubtitleTrackFileAssetType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SoundTrackFileAssetType))]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.digicine.com/PROTO-ASDCP-CPL-20040511#", IsNullable=true)]
    [System.SerializableAttribute()]
    public abstract class TrackFileAssetType : GenericAssetType {
        
        /// <summary>
        /// Both backing fields are null by default, and a null value omits its element.
        /// </summary>
        private string keyIdField;
        
        private byte[] hashField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string KeyId {
            get {
                return this.keyIdField;
            }
            set {
                this.keyIdField = value;
            }
        }
        
        /// <summary>
        /// base64Binary makes the serializer write the byte array as Base64 text and decode it on
        /// read; the bytes are kept as given, with no length check here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] Hash {
            get {
                return this.hashField;
            }
            set {
                this.hashField = value;
            }
        }
    }
    
    /// <summary>
    /// Picture track file; adds frame rate and aspect ratio elements.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.digicine.com/PROTO-ASDCP-CPL-20040511#")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.digicine.com/PROTO-ASDCP-CPL-20040511#", IsNullable=true)]
    [System.SerializableAttribute()]
    public class PictureTrackFileAssetType : TrackFileAssetType {
        
        /// <summary>
        /// FrameRate is kept as text and not parsed here.
        /// </summary>
        private string frameRateField;
        
        /// <summary>
        /// The aspect ratio is a class with a value and a scope rather than a bare number, in the
        /// same way as Label and ContentKind.
        /// </summary>
        private PictureTrackFileAssetTypeScreenAspectRatio screenAspectRatioField;
        
        public string FrameRate {
            get {
                return this.frameRateField;
            }
            set {
                this.frameRateField = value;
            }
        }
        
        /// <summary>
        /// A null value leaves out the ScreenAspectRatio element.
        /// </summary>
        public PictureTrackFileAssetTypeScreenAspectRatio ScreenAspectRatio {
            get {
                return this.screenAspectRatioField;
            }
            set {
                this.screenAspectRatioField = value;
            }
        }
    }
    
    /// <summary>
    /// Inline type pairing a decimal value with a scope attribute.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.digicine.com/PROTO-ASDCP-CPL-20040511#")]
    [System.SerializableAttribute()]
    public class PictureTrackFileAssetTypeScreenAspectRatio {
        
        public const string Namespace = "http://www.digicine.com/PROTO-ASDCP-CPL-20040511#";
        
        /// <summary>
        /// Preset to the same URI as the DefaultValue below, so the scope reads as the standard
        /// aspect-ratio scope when no attribute was present, and an unchanged scope is omitted on
        /// write.
        /// </summary>
        public PictureTrackFileAssetTypeScreenAspectRatio()
        {
            this.scopeField = "http://www.digicine.com/PROTO-ASDCP-CPL-20040511#standard-aspectratio";
        }
        
        private decimal valueField;
        
        private string scopeField;
        
        /// <summary>
        /// The decimal is written as the element text in XML number form, e.g. 1.85 as "1.85"; text
        /// that is not a valid decimal makes deserialization throw.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public decimal Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI", AttributeName="scope")]
        [System.ComponentModel.DefaultValueAttribute("http://www.digicine.com/PROTO-ASDCP-CPL-20040511#standard-aspectratio")]
        public string Scope {
            get {
                return this.scopeField;
            }
            set {
                this.scopeField = value;
            }
        }
    }
    
    /// <summary>
    /// Subtitle track file; adds a language element.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.digicine.com/PROTO-ASDCP-CPL-20040511#")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.digicine.com/PROTO-ASDCP-CPL-20040511#", IsNullable=true)]
    [System.SerializableAttribute()]
    public class SubtitleTrackFileAssetType : TrackFileAssetType {
        
        private string languageField;
        
        /// <summary>
        /// DataType language types the element as xs:language; the property stores whatever string
        /// is assigned.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="language")]
        public string Language {
            get {
                return this.languageField;
            }
            set {
                this.languageField = value;
            }
        }
    }
    
    /// <summary>
    /// Sound track file; carries the same kind of language element as subtitles.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.digicine.com/PROTO-ASDCP-CPL-20040511#")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.digicine.com/PROTO-ASDCP-CPL-20040511#", IsNullable=true)]
    [System.SerializableAttribute()]
    public class SoundTrackFileAssetType : TrackFileAssetType {
        
        private string languageField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="language")]
        public string Language {
            get {
                return this.languageField;
            }
            set {
                this.languageField = value;
            }
        }
    }
    
    /// <summary>
    /// A reel: an identifier, optional text, its asset list and any extra elements.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.digicine.com/PROTO-ASDCP-CPL-20040511#")]
    [System.Xml.Serialization.XmlRootAttribute("Reel", Namespace="http://www.digicine.com/PROTO-ASDCP-CPL-20040511#", IsNullable=false)]
    [System.SerializableAttribute()]
    public class ReelType {

        public const string Namespace = "http://www.digicine.com/PROTO-ASDCP-CPL-20040511#";

        /// <summary>
        /// Both lists start empty. An empty AssetList writes an empty AssetList element, while an
        /// empty Any writes nothing.
        /// </summary>
        public ReelType()
        {
            this.AssetList = new List<GenericAssetType>();
            this.Any = new List<System.Xml.XmlElement>();
        }

        private string idField;

        /// <summary>
        /// Backing store for Any; the setter can replace it with null, after which no extra
        /// elements are written.
        /// </summary>
        private List<System.Xml.XmlElement> anyField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public Utils.Schemas.dcmlTypes.UserTextType AnnotationText
        {
            get;set;
        }
        
        /// <summary>
        /// Each asset's runtime class chooses its element name inside AssetList: MarkerAssetType as
        /// MainMarkers, PictureTrackFileAssetType as MainPicture, and so on. On read, the element
        /// name chooses the class, and list order is kept. An asset whose class is not one of these
        /// five cannot be serialized here.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("MainMarkers", typeof(MarkerAssetType))]
        [System.Xml.Serialization.XmlArrayItemAttribute("MainPicture", typeof(PictureTrackFileAssetType))]
        [System.Xml.Serialization.XmlArrayItemAttribute("MainSubtitle", typeof(SubtitleTrackFileAssetType))]
        [System.Xml.Serialization.XmlArrayItemAttribute("MainSound", typeof(SoundTrackFileAssetType))]
        [System.Xml.Serialization.XmlArrayItemAttribute("ProjectorData", typeof(ProjectorDataAssetType))]
        public List<GenericAssetType> AssetList {
            get;
            set;
        }
        
        /// <summary>
        /// Reel child elements that no member above matches are kept here and, being declared last,
        /// are written back after the known members, so extension content survives a round trip.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public List<System.Xml.XmlElement> Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
    }
    
    /// <summary>
    /// A rating, given as an agency URI and a label string.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.digicine.com/PROTO-ASDCP-CPL-20040511#")]
    [System.Xml.Serialization.XmlRootAttribute("Rating", Namespace="http://www.digicine.com/PROTO-ASDCP-CPL-20040511#", IsNullable=false)]
    [System.SerializableAttribute()]
    public class RatingType {
        
        public const string Namespace = "http://www.digicine.com/PROTO-ASDCP-CPL-20040511#";
        
        /// <summary>
        /// Agency is anyURI text and is not checked here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string Agency {
            get;set;
        }
        
        public string Label {
            get;set;
        }
    }
    
    /// <summary>
    /// Content version: an identifier with a text label.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.digicine.com/PROTO-ASDCP-CPL-20040511#")]
    [System.Xml.Serialization.XmlRootAttribute("ContentVersion", Namespace="http://www.digicine.com/PROTO-ASDCP-CPL-20040511#", IsNullable=false)]
    [System.SerializableAttribute()]
    public class ContentVersionType {
        
        public const string Namespace = "http://www.digicine.com/PROTO-ASDCP-CPL-20040511#";
        
        private string idField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <summary>
        /// LabelText is user text; null omits it.
        /// </summary>
        public UserTextType LabelText {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Content kind: a text value with a scope attribute.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.digicine.com/PROTO-ASDCP-CPL-20040511#")]
    [System.Xml.Serialization.XmlRootAttribute("ContentKind", Namespace="http://www.digicine.com/PROTO-ASDCP-CPL-20040511#", IsNullable=false)]
    [System.SerializableAttribute()]
    public class ContentKindType {
        
        public const string Namespace = "http://www.digicine.com/PROTO-ASDCP-CPL-20040511#";
        
        /// <summary>
        /// Preset to the DefaultValue URI below, so an absent scope attribute reads as the standard
        /// content scope and an unchanged one is not written.
        /// </summary>
        public ContentKindType()
        {
            this.scopeField = "http://www.digicine.com/PROTO-ASDCP-CPL-20040511#standard-content";
        }
        
        private string valueField;
        
        private string scopeField;
        
        /// <summary>
        /// The kind itself is the element's text content.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }

        }
        
        /// <summary>
        /// Follows the same default-omission rule as the other scope attributes.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI", AttributeName="scope")]
        [System.ComponentModel.DefaultValueAttribute("http://www.digicine.com/PROTO-ASDCP-CPL-20040511#standard-content")]
        public string Scope {
            get {
                return this.scopeField;
            }
            set {
                this.scopeField = value;
            }
        }
    }
}

namespace Utils.Schemas.INTEROP.AM {
    /// <summary>
    /// Root of an asset map document, listing assets and the chunks where they are stored.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.digicine.com/PROTO-ASDCP-AM-20040311#")]
    [System.Xml.Serialization.XmlRootAttribute("AssetMap", Namespace="http://www.digicine.com/PROTO-ASDCP-AM-20040311#", IsNullable=false)]
    [System.SerializableAttribute()]
    public class AssetMapType {

        public const string Namespace = "http://www.digicine.com/PROTO-ASDCP-AM-20040311#";

        /// <summary>
        /// Only AssetList is pre-created; the other reference members stay null until set.
        /// </summary>
        public AssetMapType()
        {
            this.AssetList = new List<AssetType>();
        }

        private string idField;

        private UserTextType annotationTextField;

        /// <summary>
        /// Counts and positions in this namespace are held as strings, so this class does no
        /// numeric conversion or range check.
        /// </summary>
        private string volumeCountField;

        /// <summary>
        /// A DateTime with no Specified flag, so it is always written, as DateTime.MinValue if
        /// unset.
        /// </summary>
        private System.DateTime issueDateField;

        private UserTextType issuerField;

        private UserTextType creatorField;

        private List<AssetType> assetListField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public UserTextType AnnotationText {
            get {
                return this.annotationTextField;
            }
            set {
                this.annotationTextField = value;
            }
        }
        
        /// <summary>
        /// VolumeCount is text typed as positiveInteger; this class stores it as a string and does
        /// not parse it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        public string VolumeCount {
            get {
                return this.volumeCountField;
            }
            set {
                this.volumeCountField = value;
            }
        }
        
        public System.DateTime IssueDate {
            get {
                return this.issueDateField;
            }
            set {
                this.issueDateField = value;
            }
        }
        
        public UserTextType Issuer {
            get {
                return this.issuerField;
            }
            set {
                this.issuerField = value;
            }
        }
        
        public UserTextType Creator {
            get {
                return this.creatorField;
            }
            set {
                this.creatorField = value;
            }
        }
        
        /// <summary>
        /// Assets are written as Asset items in AssetList, in list order; an empty list writes an
        /// empty wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Asset", IsNullable=false)]
        public List<AssetType> AssetList {
            get {
                return this.assetListField;
            }
            set {
                this.assetListField = value;
            }
        }
    }
    
    /// <summary>
    /// One chunk of an asset, located by path, volume index, offset and length.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.digicine.com/PROTO-ASDCP-AM-20040311#")]
    [System.Xml.Serialization.XmlRootAttribute("Chunk", Namespace="http://www.digicine.com/PROTO-ASDCP-AM-20040311#", IsNullable=false)]
    [System.SerializableAttribute()]
    public class ChunkType {
        
        public const string Namespace = "http://www.digicine.com/PROTO-ASDCP-AM-20040311#";
        
        private string volumeIndexField;
        
        private string offsetField;
        
        private string lengthField;
        
        /// <summary>
        /// Path is a plain string with no DataType, so any text is written as it stands.
        /// </summary>
        public string Path {
            get;
            set;
        }
        
        /// <summary>
        /// The numeric members below are strings typed positiveInteger or nonNegativeInteger.
        /// Nothing here parses them, so arithmetic needs a conversion first, and oversized values
        /// are kept without truncation.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        public string VolumeIndex {
            get {
                return this.volumeIndexField;
            }
            set {
                this.volumeIndexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string Offset {
            get {
                return this.offsetField;
            }
            set {
                this.offsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        public string Length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
    }
    
    /// <summary>
    /// An asset entry: identifier, optional text, a PackingList member and its chunks.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.digicine.com/PROTO-ASDCP-AM-20040311#")]
    [System.Xml.Serialization.XmlRootAttribute("Asset", Namespace="http://www.digicine.com/PROTO-ASDCP-AM-20040311#", IsNullable=false)]
    [System.SerializableAttribute()]
    public class AssetType {

        public const string Namespace = "http://www.digicine.com/PROTO-ASDCP-AM-20040311#";

        /// <summary>
        /// ChunkList is pre-created so chunks can be appended; an empty list writes an empty
        /// ChunkList element.
        /// </summary>
        public AssetType()
        {
            this.ChunkList = new List<ChunkType>();
        }

        private string idField;

        private UserTextType annotationTextField;

        /// <summary>
        /// Typed as object, so no fixed content mapping applies: null omits the element, and an
        /// assigned value is written with its runtime type.
        /// </summary>
        private object packingListField;

        private List<ChunkType> chunkListField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public UserTextType AnnotationText {
            get {
                return this.annotationTextField;
            }
            set {
                this.annotationTextField = value;
            }
        }
        
        public object PackingList {
            get {
                return this.packingListField;
            }
            set {
                this.packingListField = value;
            }
        }
        
        /// <summary>
        /// Chunks are written as Chunk items inside ChunkList, and list order is document order.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Chunk", IsNullable=false)]
        public List<ChunkType> ChunkList {
            get {
                return this.chunkListField;
            }
            set {
                this.chunkListField = value;
            }
        }
    }
}

namespace Utils.Schemas.ISDCF.FLM {

    /// <summary>
    /// Root of a facility list message describing a site and its auditoriums.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isdcf.com/2010/06/FLM")]
    [System.Xml.Serialization.XmlRootAttribute("FacilityListMessage", Namespace="http://isdcf.com/2010/06/FLM", IsNullable=false)]
    [System.SerializableAttribute()]
    public class FacilityListMessageType {
        
        public const string Namespace = "http://isdcf.com/2010/06/FLM";
        
        /// <summary>
        /// AuditoriumList is pre-created; an empty list still writes an empty AuditoriumList
        /// element.
        /// </summary>
        public FacilityListMessageType()
        {
            this.AuditoriumList = new List<AuditoriumType>();
        }
        
        private System.DateTime issueDateField;
        
        /// <summary>
        /// MessageId is anyURI text and is not checked here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string MessageId
        {
            get;set;
        }
        
        /// <summary>
        /// Always written, as DateTime.MinValue if never set, with the zone form taken from its
        /// DateTimeKind.
        /// </summary>
        public System.DateTime IssueDate {
            get {
                return this.issueDateField;
            }
            set {
                this.issueDateField = value;
            }
        }
        
        public UserTextType AnnotationText {
            get;
            set;
        }
        
        /// <summary>
        /// Site details; null leaves the element out.
        /// </summary>
        public FacilityInfoType FacilityInfo {
            get;
            set;
        }
        
        /// <summary>
        /// Auditoriums are written as Auditorium items in list order.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Auditorium", IsNullable=false)]
        public List<AuditoriumType> AuditoriumList {
            get;
            set;
        }
    }
    
    /// <summary>
    /// A software item on a device, with several optional value members guarded by Specified flags.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isdcf.com/2010/06/FLM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://isdcf.com/2010/06/FLM", IsNullable=true)]
    [System.SerializableAttribute()]
    public class SoftwareType {
        
        public const string Namespace = "http://isdcf.com/2010/06/FLM";
        
        /// <summary>
        /// SoftwareKind is written only when SoftwareKindSpecified is true; reading a document sets
        /// the flag when the element is present.
        /// </summary>
        public SoftwareKindToken SoftwareKind {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SoftwareKindSpecified
        {
            get;
            set;
        }
        
        /// <summary>
        /// Producer, description, version and file name are plain strings; each null one is
        /// omitted.
        /// </summary>
        public string SoftwareProducer
        {
            get;
            set;
        }
        
        public string Description
        {
            get;
            set;
        }
        
        public string Version
        {
            get;
            set;
        }
        
        public string FileName
        {
            get;
            set;
        }
        
        /// <summary>
        /// FileSize is a uint, so sizes above 4294967295 cannot be held, and element text outside
        /// that range makes reading throw. It is written only when FileSizeSpecified is true.
        /// </summary>
        public uint FileSize
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FileSizeSpecified
        {
            get;
            set;
        }
        
        /// <summary>
        /// Written only when FileDateTimeSpecified is true; a full date and time, unlike the
        /// date-only VPFStartDate on DeviceType.
        /// </summary>
        public System.DateTime FileDateTime
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FileDateTimeSpecified
        {
            get;
            set;
        }
    }
    
    /// <summary>
    /// An IP address entry with a host name, both kept as plain text.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isdcf.com/2010/06/FLM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://isdcf.com/2010/06/FLM", IsNullable=true)]
    [System.SerializableAttribute()]
    public class IPAddressType {
        
        public const string Namespace = "http://isdcf.com/2010/06/FLM";
        
        private string addressField;
        
        private string hostField;
        
        /// <summary>
        /// No format check is applied here; the address text is stored as given.
        /// </summary>
        public string Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        public string Host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
    }
    
    /// <summary>
    /// A device: identity, install and finance dates, and lists of addresses, software, keys,
    /// watermarking and delivery methods.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isdcf.com/2010/06/FLM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://isdcf.com/2010/06/FLM", IsNullable=true)]
    [System.SerializableAttribute()]
    public class DeviceType {

        public const string Namespace = "http://isdcf.com/2010/06/FLM";

        /// <summary>
        /// The three flat lists are pre-created. The SoftwareList, KeyInfoList and WatermarkingList
        /// wrappers are separate objects that stay null, so their elements are left out until
        /// assigned.
        /// </summary>
        public DeviceType()
        {
            this.IPAddressList = new List<IPAddressType>();
            this.KDMDeliveryMethodList = new List<DeliveryMethodType>();
            this.DCPDeliveryMethodList = new List<DeliveryMethodType>();
        }

        private Utils.Schemas.dcmlTypes.DeviceTypeType deviceTypeIDField;

        private string manufacturerIDField;

        private string manufacturerNameField;

        private string modelNumberField;

        private System.DateTime installDateField;

        private System.DateTime vPFStartDateField;
        
        public Utils.Schemas.dcmlTypes.DeviceTypeType DeviceTypeID {
            get {
                return this.deviceTypeIDField;
            }
            set {
                this.deviceTypeIDField = value;
            }
        }

        /// <summary>
        /// A dcml identifier type; null leaves it out.
        /// </summary>
        public Utils.Schemas.dcmlTypes.DeviceIdentifierPolyType DeviceIdentifier {
            get;
            set;
        }

        public string DeviceSerial {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string ManufacturerID {
            get {
                return this.manufacturerIDField;
            }
            set {
                this.manufacturerIDField = value;
            }
        }
        
        public string ManufacturerName {
            get {
                return this.manufacturerNameField;
            }
            set {
                this.manufacturerNameField = value;
            }
        }
        
        public string ModelNumber {
            get {
                return this.modelNumberField;
            }
            set {
                this.modelNumberField = value;
            }
        }
        
        /// <summary>
        /// Written only when InstallDateSpecified is true, as a full date and time.
        /// </summary>
        public System.DateTime InstallDate {
            get {
                return this.installDateField;
            }
            set {
                this.installDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InstallDateSpecified
        {
            get;
            set;
        }
        
        /// <summary>
        /// IsActive has no Specified flag, so it is always written, as false if never set.
        /// </summary>
        public bool IsActive
        {
            get;
            set;
        }
        
        public string Integrator
        {
            get;
            set;
        }
        
        public string VPFFinanceEntity
        {
            get;
            set;
        }
        
        /// <summary>
        /// DataType date writes only the calendar date and drops the time: a value of 14:30 on a
        /// given day is written as that day alone, and reading it back gives midnight. The element
        /// is written only when VPFStartDateSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime VPFStartDate {
            get {
                return this.vPFStartDateField;
            }
            set {
                this.vPFStartDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VPFStartDateSpecified {
            get;
            set;
        }
        
        /// <summary>
        /// Addresses are written as IPAddress items inside IPAddressList; an empty list writes an
        /// empty wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("IPAddress", IsNullable=false)]
        public List<IPAddressType> IPAddressList {
            get;
            set;
        }
        
        /// <summary>
        /// The wrapper class becomes the SoftwareList element, and its flattened list supplies the
        /// Software children; null here omits the element, while an empty wrapper writes an empty
        /// one.
        /// </summary>
        public DeviceTypeSoftwareList SoftwareList {
            get;
            set;
        }
        
        public DeviceTypeKeyInfoList KeyInfoList {
            get;
            set;
        }
        
        public DeviceTypeWatermarkingList WatermarkingList {
            get;
            set;
        }
        
        /// <summary>
        /// Both delivery lists use the item name DeliveryMethod; only their wrapper elements,
        /// KDMDeliveryMethodList and DCPDeliveryMethodList, tell them apart in the XML.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("DeliveryMethod", IsNullable=false)]
        public List<DeliveryMethodType> KDMDeliveryMethodList {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("DeliveryMethod", IsNullable=false)]
        public List<DeliveryMethodType> DCPDeliveryMethodList {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Inline type for DeviceType.SoftwareList; its list is flattened, so items sit directly under
    /// that element.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://isdcf.com/2010/06/FLM")]
    [System.SerializableAttribute()]
    public class DeviceTypeSoftwareList {

        public const string Namespace = "http://isdcf.com/2010/06/FLM";

        public DeviceTypeSoftwareList()
        {
            this.Software = new List<SoftwareType>();
        }

        private List<SoftwareType> softwareField;
        
        /// <summary>
        /// Each SoftwareType becomes a Software element with no further wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Software")]
        public List<SoftwareType> Software {
            get {
                return this.softwareField;
            }
            set {
                this.softwareField = value;
            }
        }
    }
    
    /// <summary>
    /// Inline wrapper holding the device's key information.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://isdcf.com/2010/06/FLM")]
    [System.SerializableAttribute()]
    public class DeviceTypeKeyInfoList {
        
        public const string Namespace = "http://isdcf.com/2010/06/FLM";
        
        public DeviceTypeKeyInfoList()
        {
            this.KeyInfos = new List<KeyInfoType>();
        }
        
        private List<KeyInfoType> keyInfoField;
        
        /// <summary>
        /// Items are written as KeyInfo elements in the XML digital signature namespace, directly
        /// inside the KeyInfoList element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("KeyInfo", Namespace="http://www.w3.org/2000/09/xmldsig#")]
        public List<KeyInfoType> KeyInfos {
            get {
                return this.keyInfoField;
            }
            set {
                this.keyInfoField = value;
            }
        }
    }
    
    /// <summary>
    /// Inline wrapper holding watermarking entries.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://isdcf.com/2010/06/FLM")]
    [System.SerializableAttribute()]
    public class DeviceTypeWatermarkingList {
        
        public const string Namespace = "http://isdcf.com/2010/06/FLM";
        
        public DeviceTypeWatermarkingList()
        {
            this.Watermarking = new List<DeviceTypeWatermarkingListWatermarking>();
        }

        private List<DeviceTypeWatermarkingListWatermarking> watermarkingField;
        
        /// <summary>
        /// Each entry becomes a Watermarking element directly inside WatermarkingList.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Watermarking")]
        public List<DeviceTypeWatermarkingListWatermarking> Watermarking {
            get {
                return this.watermarkingField;
            }
            set {
                this.watermarkingField = value;
            }
        }
    }
    
    /// <summary>
    /// One watermarking entry: manufacturer, model and version as plain strings, each omitted when
    /// null.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://isdcf.com/2010/06/FLM")]
    [System.SerializableAttribute()]
    public class DeviceTypeWatermarkingListWatermarking {
        
        public const string Namespace = "http://isdcf.com/2010/06/FLM";
        
        private string watermarkManufacturerField;
        
        private string watermarkModelField;
        
        private string watermarkVersionField;
        
        public string WatermarkManufacturer {
            get {
                return this.watermarkManufacturerField;
            }
            set {
                this.watermarkManufacturerField = value;
            }
        }
        
        public string WatermarkModel {
            get {
                return this.watermarkModelField;
            }
            set {
                this.watermarkModelField = value;
            }
        }
        
        public string WatermarkVersion {
            get {
                return this.watermarkVersionField;
            }
            set {
                this.watermarkVersionField = value;
            }
        }
    }
    
    /// <summary>
    /// Holds one delivery method, chosen from four element kinds.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isdcf.com/2010/06/FLM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://isdcf.com/2010/06/FLM", IsNullable=true)]
    [System.SerializableAttribute()]
    public class DeliveryMethodType {
        
        public const string Namespace = "http://isdcf.com/2010/06/FLM";
        
        /// <summary>
        /// The runtime class of Item chooses the element: EmailType as Email, ModemType as Modem,
        /// NetworkType as Network, PhysicalType as Physical. On read, the element name chooses the
        /// class. Null writes no child, and an object of any other class cannot be serialized.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Email", typeof(EmailType))]
        [System.Xml.Serialization.XmlElementAttribute("Modem", typeof(ModemType))]
        [System.Xml.Serialization.XmlElementAttribute("Network", typeof(NetworkType))]
        [System.Xml.Serialization.XmlElementAttribute("Physical", typeof(PhysicalType))]
        public object Item {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Email delivery: a name and an address, both plain text.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isdcf.com/2010/06/FLM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://isdcf.com/2010/06/FLM", IsNullable=true)]
    [System.SerializableAttribute()]
    public class EmailType {
        
        public const string Namespace = "http://isdcf.com/2010/06/FLM";
        
        public string EmailName {
            get;
            set;
        }
        
        public string EmailAddress {
            get;
            set;
        }
    }
    /// <summary>
    /// Modem delivery: a phone number kept as text.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isdcf.com/2010/06/FLM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://isdcf.com/2010/06/FLM", IsNullable=true)]
    [System.SerializableAttribute()]
    public class ModemType {
        
        public const string Namespace = "http://isdcf.com/2010/06/FLM";
        
        private string phoneNumberField;
        
        public string PhoneNumber {
            get {
                return this.phoneNumberField;
            }
            set {
                this.phoneNumberField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isdcf.com/2010/06/FLM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://isdcf.com/2010/06/FLM", IsNullable=true)]
    [System.SerializableAttribute()]
    public class NetworkType {
        
        public const string Namespace = "http://isdcf.com/2010/06/FLM";
        
        private string urlField;
        
        /// <summary>
        /// URL is anyURI text and is not checked here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string URL {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
    }
    
    /// <summary>
    /// Physical delivery: a media type and a free-text detail.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isdcf.com/2010/06/FLM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://isdcf.com/2010/06/FLM", IsNullable=true)]
    [System.SerializableAttribute()]
    public class PhysicalType {
        
        public const string Namespace = "http://isdcf.com/2010/06/FLM";
        
        private string mediaTypeField;
        
        private string detailField;
        
        public string MediaType {
            get {
                return this.mediaTypeField;
            }
            set {
                this.mediaTypeField = value;
            }
        }
        
        public string Detail {
            get {
                return this.detailField;
            }
            set {
                this.detailField = value;
            }
        }
    }

    /// <summary>
    /// One auditorium, with screen, audio and 3D details and its device groups.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isdcf.com/2010/06/FLM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://isdcf.com/2010/06/FLM", IsNullable=true)]
    [System.SerializableAttribute()]
    public class AuditoriumType {
        
        public const string Namespace = "http://isdcf.com/2010/06/FLM";
        
        /// <summary>
        /// DeviceGroupList is pre-created; an empty list writes an empty DeviceGroupList element.
        /// </summary>
        public AuditoriumType()
        {
            this.DeviceGroupList = new List<DeviceGroupType>();
        }
        
        /// <summary>
        /// AuditoriumNumber and Supports35MM have no Specified flags, so they are always written,
        /// as 0 and false when unset.
        /// </summary>
        public uint AuditoriumNumber {
            get;
            set;
        }
        
        public string AuditoriumName {
            get;
            set;
        }
        
        public bool Supports35MM {
            get;
            set;
        }
        
        /// <summary>
        /// Written only when ScreenAspectRatioSpecified is true; the serializer sets that flag when
        /// the element is read.
        /// </summary>
        public ScreenAspectRatioType ScreenAspectRatio {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ScreenAspectRatioSpecified
        {
            get;
            set;
        }
        
        /// <summary>
        /// Follows the same Specified rule, using AdjustableScreenMaskSpecified.
        /// </summary>
        public AdjustableScreenMaskType AdjustableScreenMask
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AdjustableScreenMaskSpecified
        {
            get;
            set;
        }
        
        public string AudioFormat
        {
            get;
            set;
        }
        
        /// <summary>
        /// Written only when AuditoriumInstallDateSpecified is true, as a full date and time.
        /// </summary>
        public System.DateTime AuditoriumInstallDate
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AuditoriumInstallDateSpecified
        {
            get;
            set;
        }
        
        public string LargeFormatType
        {
            get;
            set;
        }
        
        public AuditoriumTypeDigital3DSystem Digital3DSystem
        {
            get;
            set;
        }
        
        /// <summary>
        /// Groups are written as DeviceGroup items in list order; null entries are not written as
        /// nil.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("DeviceGroup", IsNullable=false)]
        public List<DeviceGroupType> DeviceGroupList
        {
            get;
            set;
        }
    }
}
