/*
 * Shared vocabulary for the data layer: entity contracts for identity, naming, subjects and
 * licenses, plus the enums and string constants they use. SubjectType is the hub. MessageType
 * packs a SubjectType into its upper 16 bits, so each subject owns a block of message codes, and
 * ISubject reports its SubjectType. Several enums carry DataAnnotations Display attributes, which
 * replace the member name as the shown label and, for SubjectType, also set a sort order.
 */
using System;
using System.ComponentModel.DataAnnotations;

// ReSharper disable once CheckNamespace
namespace Lanritra.Data
{
	/// <summary>
	/// Adds a read-only Name to the id from IEntity&lt;T&gt;, and T stays covariant to match its
	/// base.
	/// </summary>
	public interface INamedEntity<out T> : IEntity<T>
	{
		string Name { get; }
	}

	public enum AccessType
	{
		Read
	}

	public enum AgeRange
	{
		Baby,
		Toddler,
		Child,
		Teen,
		YoungAdult,
		Thirties,
		Forties,
		Fifties,
		Senior
	}


	public enum ApplicationType
	{
		/// <summary>
		/// UnionBond is shown as Union Deposit, while Investment keeps its member name.
		/// </summary>
		[Display(Name = "Union Deposit")] UnionBond,
		Investment,
		[Display(Name = "Tax Credit")] TaxCredit
	}

	public enum BillingInterval { Day, Week, Month, Year }

	public enum BodyType
	{
		Slim,
		Athletic,
		Average,
		Heavy
	}

	public enum CollectionType
	{
		Template,
		Image,
		Video,
		Document,
		ApplicationRecipient,
		Service,
		DeliveryService,
		StorageService,
		Project,
		DCP,
		Projectionist,
	}

	public enum EntityAdminStatus
	{
		/// <summary>
		/// Deleted is shown as Cancelled, so the label differs from the member name that code tests
		/// against.
		/// </summary>
		[Display(Name = "Invited")] Invite,
		[Display(Name = "Requested")] Request,
		Active,
		[Display(Name = "Cancelled")] Deleted,
		[Display(Name = "Denied")] Denied,
	}

	public enum EntityKeywordType
	{
		Tagline,
		Cause
	}

	public enum EntityType { Person, Project, Institution, Asset }

	/// <summary>
	/// Modification is set through a method rather than a setter, and the deleted date is nullable,
	/// so an entity can carry none.
	/// </summary>
	public interface IHaveDateModified { void SetDateModified(DateTimeOffset date); }
    public interface IHaveDateDeleted { DateTimeOffset? DateDeleted { get; } }
    /// <summary>
    /// Street, suite and postal code are free text, while the city is an AddressCity entity.
    /// </summary>
    public interface IAddress
    {
	    string Address { get; set; }
		string Suite { get; set; }
		string PostalCode { get; set; }
		AddressCity City { get; set; }
    }

	public enum Ethnicity
	{
		Cacucasian,
		African,
		Hispanic,
		Asian,
		NativeAmerican
	}

	public enum EyeColor
	{
		Brown,
		Amber,
		Hazel,
		LightGreen,
		DarkGreen,
		LightBlue,
		DarkBlue,
		Violet,
		Gray
	}

	public enum FinanceItemType
	{
		/// <summary>
		/// Only Presale has a Display name, shown as Pre-sale.
		/// </summary>
		Equity,
		ProductPlacement,
		TaxCredit,
		Grants,
		[Display(Name = "Pre-sale")] Presale,
		SeniorLoan,
		GapLoan,
		BridgeFinancing
	}

	public static class Flags
	{
		/// <summary>
		/// The string values, not the constant names, are what get compared, so each value must
		/// stay distinct.
		/// </summary>
		public const string HideOverviewCta = "hidecta_o";
		public const string HideSocialMediaCta = "hidecta_sm";
		public const string HideApplicationCta = "hidecta_app";
	}

	public enum Gender { Male, Female }
    /// <summary>
    /// Combines identity, subject behaviour and virtual collections. IPrimaryAdmin arrives both
    /// directly and through IVirtualCollectionContainer, and one GetPrimaryAdmin implementation
    /// satisfies both.
    /// </summary>
    public interface ILicense : IEntity<int>, ISubject, IVirtualCollectionContainer, IPrimaryAdmin
    {
	    decimal? Amount { get; set; }
        Institution Buyer { get; set; }
        System.Collections.Generic.ICollection<Channel> Channels { get; }
        User Creator { get; set; }
        DateTimeOffset DateCreated { get; }
        DateTimeOffset? DateStatusChanged { get; set; }
        string Description { get; set; }
        Collection DocumentCollection { get; set; }
        bool Exclusive { get; set; }
        double? FilmSplitPercentage { get; set; }
        string OrderUri { get; set; }
        Project Project { get; set; }
        ReceivingAccount ReceivingAccount { get; set; }
        RevenueReportType? ReportFrequency { get; set; }
        System.Collections.Generic.ICollection<RevenueReport> RevenueReports { get; }
        LicenseStatus Status { get; set; }
        User StatusChangedBy { get; set; }
        System.Collections.Generic.ICollection<AddressCity> Territories { get; }
        decimal? UnitPrice { get; set; }
        bool Blocking { get; }

        bool IsSeller(User user);
    }
	public interface IPrimaryAdmin
	{
		User GetPrimaryAdmin();
	}

	public interface IVirtualCollectionContainer : IPrimaryAdmin
	{
		System.Collections.Generic.IEnumerable<VirtualCollection> GetVirtualCollections();
	}

	/// <summary>
	/// Backed by byte, so values range from 0 to 255; Member is 0 and Staff is 1.
	/// </summary>
	public enum InstitutionMembershipType : byte
	{
		Member,
		Staff
	}

	public enum InstitutionType
	{
		Bank,
		CriticAssociation,
		ProductionCompany,
		DistributionCompany,
		HedgeFund,
		FilmAssociation,
		FilmCommission,
		Agency,
		FilmFestival,
		Network,
		Other,
		Studio,
		SalesAgency,
		Financier,
		DeviceManufacturer,
		TheaterCircuit,
	}

	public enum InvestmentType
	{
		/// <summary>
		/// Every member except Misc has a Display name, such as Tax Rebate/Refund for TaxRebate.
		/// </summary>
		[Display(Name = "Tax Rebate/Refund")] TaxRebate,
		[Display(Name = "Minimum Guarantee")] MinimumGuarantee,
		[Display(Name = "Sales Receivable")] SalesReceivable,
		[Display(Name = "Bridge Loan")] BridgeLoan,
		[Display(Name = "Post-Production Equity")] PostProductionEquity,
		Misc
	}

	public enum InvoiceStatus
	{
		Open,
		Pending,
		Closed,
	}

	/// <summary>
	/// Backed by short, with every value explicit, so the numbers stay fixed if members are
	/// reordered. Numeric order is not workflow order: OfferCountered (13) comes after Completed
	/// (12).
	/// </summary>
	public enum LicenseStatus : short
	{
		OfferApproved = 0,
		OfferDenied = 1,
		OfferPending = 2,
		Cancelled = 3,
	    PaperworkUploaded = 4,
		PaperworkAccepted = 5,
		SupportContacted = 6,
		MoneySentToEscrow = 7,
		MaterialSent = 8,
		MaterialAccepted = 9,
		MaterialDenied = 10,
		MoneyTransferred = 11,
		Completed = 12,
		OfferCountered = 13,
		MoneySentToEscrowFailed = 14,
		MoneySentToEscrowPending = 15,
		MoneyTransferFailed = 16,
		MoneyTransferPending = 17,
		/// <summary>
		/// Displays as Money Sent To Escrow Pending, while MoneySentToEscrowPending (15) has no
		/// Display attribute and shows its member name.
		/// </summary>
		[Display(Name = "Money Sent To Escrow Pending")]
		MoneySentToEscrowNullReceivingAccount = 18,
		Started = 19,
		Expired = 20,
		ExpiredWithoutPaperwork = 21,
	}

	public enum MessageType
	{
		/// <summary>
		/// Comments is 0, outside every subject block, because no SubjectType is 0.
		/// </summary>
		Comments,

		#region License
		/// <summary>
		/// Each block starts at its SubjectType shifted left 16 bits and counts up by one. License
		/// is 1, so LicenseCreate is 65536 and LicenseCounterOffer is 65537. Shifting a code right
		/// 16 bits gives back the SubjectType.
		/// </summary>
		LicenseCreate = (int)SubjectType.License << 16,
		LicenseCounterOffer,
		LicenseApproveOffer,
		LicenseDenyOffer,
		LicenseCancelOffer,
		LicenseUploadContract,
		LicenseAcceptContract,
		/// <summary>
		/// Underscore-prefixed members still take the next value: _LicenseContactSupport is 65543,
		/// and removing it would renumber every later License code.
		/// </summary>
		_LicenseContactSupport,
		LicenseSendMoneyToEscrow,
		LicenseSendMaterials,
		LicenseAcceptMaterials,
		LicenseDenyMaterials,

		LicenseNullReceivingAccount,
		LicenseSendMoneyToEscrowFailed,
		LicenseEscrowToSellerFailed,
		#endregion

		#region Distribution Deal
		/// <summary>
		/// DistributionDeal is 2, so this block starts at 131072 and mirrors the License block
		/// member for member.
		/// </summary>
		DistributionDealCreate = (int)SubjectType.DistributionDeal << 16,
		DistributionDealCounterOffer,
		DistributionDealApproveOffer,
		DistributionDealDenyOffer,
		DistributionDealCancelOffer,
		DistributionDealUploadContract,
		DistributionDealAcceptContract,
		_DistributionDealContactSupport,
		DistributionDealSendMoneyToEscrow,
		DistributionDealSendMaterials,
		DistributionDealAcceptMaterials,
		DistributionDealDenyMaterials,

		DistributionDealNullReceivingAccount,
		DistributionDealSendMoneyToEscrowFailed,
		DistributionDealEscrowToSellerFailed,
		#endregion

		#region Revenue Report
		RevenueReportCreate = (int)SubjectType.RevenueReport << 16,
		RevenueReportReleaseFund,
		RevenueReportNullReceivingAccount,
		RevenueReportSendToEscrowFailed,
		#endregion

		#region Application
		ApplicationSubmit = (int)SubjectType.Application << 16,
		ApplicationUploadDocument,
		#endregion

		#region Access Control List
		/// <summary>
		/// AccessControlListEntry is 6, so this block starts at 393216, even though it comes after
		/// Application (3) in the source.
		/// </summary>
		AccessControlListEntityRequest = (int)SubjectType.AccessControlListEntry << 16,
		AccessControlListEntityInvite,
		AccessControlListEntityAcceptRequest,
		AccessControlListEntityDenyRequest,
		AccessControlListEntityShare,
		AccessControlListEntityDelete,
		AccessControlListEntityAcceptInvite,
		AccessControlListEntityDeclineInvite,
		#endregion

		#region Role Hire
		RoleHireInvite = (int)SubjectType.RoleHire << 16,
		RoleHireRequestAccepted,
		RoleHireRequestDenied,
		RoleHireInviteAccepted,
		RoleHireInviteDeclined,
		RoleHireRemoved,
		_RoleHireRequest,
		RoleHireInviteCancelled,
		RoleHireRequestCancelled,
		#endregion

		#region Entity Admin
		EntityAdminRequest = (int)SubjectType.EntityAdmin << 16,
		EntityAdminInvite,
		EntityAdminRequestAccepted,
		EntityAdminRequestDenied,
		EntityAdminInviteAccepted,
		EntityAdminDeleted,
		EntityAdminInviteDeclined,
		EntityAdminInviteCancelled,
		EntityAdminRequestCancelled,
		#endregion

		#region Institution Membership
		InstitutionMembershipInvite = (int)SubjectType.InstitutionMembership << 16,
		InstitutionMembershipRequestAccepted,
		InstitutionMembershipRequestDenied,
		InstitutionMembershipInviteAccepted,
		InstitutionMembershipInviteDeclined,
		InstitutionMembershipRemoved,
		_InstitutionMembershipRequest,
		InstitutionMembershipInviteCancelled,
		InstitutionMembershipRequestCancelled,
		#endregion

		#region Delivery Service
		/// <summary>
		/// The first member sets the block start even with an underscore: DeliveryService is 13, so
		/// _DeliveryServiceRequest is 851968 and DeliveryServiceInvite is 851969.
		/// </summary>
		_DeliveryServiceRequest = (int)SubjectType.DeliveryService << 16,
		DeliveryServiceInvite,
		DeliveryServiceAcceptRequest,
		_DeliveryServiceDenyRequest,
		DeliveryServiceSent,
		_DeliveryServiceDelete,
		DeliveryServiceAcceptInvite,
		_DeliveryServiceDeclineInvite,
		DeliveryServiceDelivery,
		#endregion

		#region Theater Delivery Service
		/// <summary>
		/// TheaterDeliveryService is 14, so this block starts at 917504. A byte SubjectType keeps
		/// even 255 &lt;&lt; 16 within int.
		/// </summary>
		TheaterDeliveryServiceCreated = (int)SubjectType.TheaterDeliveryService << 16,
		TheaterDeliveryServiceDelivered,
		TheaterDeliveryServiceAccepted,
		#endregion

		#region Storage Service
		StorageServiceCreated = (int)SubjectType.StorageService << 16,
		#endregion

		#region Invoice
		InvoiceCreated = (int)SubjectType.Invoice << 16,
		InvoicePaid,
		#endregion

		#region Payment
		/// <summary>
		/// Payment is 11 and Invoice is 10; no block uses 9, which SubjectType does not declare.
		/// </summary>
		PaymentCreated = (int)SubjectType.Payment << 16,
		PaymentFailed,
		PaymentSucceeded,
		PaymentEscrowToSellerFailed,
		PaymentEscrowToSellerSucceed,
		PaymentReversed,
		#endregion
	}

	public static class PaymentIds
	{
		/// <summary>
		/// Keys are namespaced by provider and id kind. IHavePaymentCustomer.PaymentIds is a
		/// string-to-string map that these constants can index.
		/// </summary>
		public const string StripeCustomerId = "stripe.customer_id";
		public const string StripeAccountId = "stripe.account_id";
	}

	public enum PaymentMethodStatus
	{
		New,				// Object Created
		Validated,			// Internal Validation Succeeded
		Verified,			// External Validation Passed
		Errored,			// Internal Validation Errored
		VerificationFailed	// External Validation Failed
	}

	public enum PaymentMethodType
	{
		[Display(Name = "Credit Card")] Card,
		[Display(Name = "Bank Account")] BankAccount,
		[Display(Name = "Receiving Account")] ReceivingAccount
	}

	public enum PaymentStatus
	{
		/// <summary>
		/// Failed is 0, so an unset PaymentStatus reads as Failed, not Created (3).
		/// </summary>
		Failed,
		Succeeded,
		Pending,
		Created,
		Reversed
	}

	public enum PaymentType
	{
		SellerChargeWithFee,
		TransferToSeller,
		TransferLanritraFee,
		LanritraCharge
	}

    public enum PledgeItemType
    {
        TShirt,
        Sticker
    }

	public enum ProjectFormat
	{
		// ReSharper disable InconsistentNaming
		FeatureLengthFilm,
		Short,
		TelevisionSeries
		// ReSharper restore InconsistentNaming
	}

	/// <summary>
	/// Development is -1, so default(ProjectStatus), which is 0, is PreProduction.
	/// </summary>
	public enum ProjectStatus
	{
		// ReSharper disable InconsistentNaming
		Development = -1,
		PreProduction = 0,
		PostProduction = 1,
		Completed = 2
		// ReSharper restore InconsistentNaming
	}

	/// <summary>
	/// Covariant in T, so an IEntity&lt;string&gt; converts to IEntity&lt;object&gt;. Covariance
	/// does not apply to value-type arguments such as int.
	/// </summary>
	public interface IEntity<out T>
	{
		T Id { get; }
	}

	public enum RevenueReportStatus
	{
		Uploaded,
		MoneySentToEscrow,
		MoneyTransferred,
		ChargeFailed,
		TransferFailed,
		MoneySentToEscrowPending,
		MoneySentToEscrowFailed,
		/// <summary>
		/// NullReceivingAccount (7) displays as Money Sent To Escrow Pending, while
		/// MoneySentToEscrowPending (5) shows its member name.
		/// </summary>
		[Display(Name = "Money Sent To Escrow Pending")] NullReceivingAccount
	}

	public enum RevenueReportType
	{
		Monthly,
		Quarterly,
		SemiAnnual,
		Annual
	}

	public enum RoleHireStatus
	{
		[Display(Name = "Invited")] Invite,
		[Display(Name = "Requested")] Request,
		Active,
		[Display(Name = "Deleted")] Deleted
	}

	public enum RoleType
	{
		Cast,
		Crew,
	}

	public enum ServiceType
	{
		Storage,
		Delivery,
		Distribution,
		License,
		TheaterDelivery,
	}

    public enum ShareAccessStatus
    {
        [Display(Name = "Invited")]
        Invite,
        [Display(Name = "Requested")]
        Request,
        Active,
        [Display(Name = "Deleted")]
        Deleted,
        [Display(Name = "Denied")]
        Denied,
    }

	/// <summary>
	/// A subject reports its SubjectType, the value that selects the MessageType block, and checks
	/// users for ownership, actions and detail viewing.
	/// </summary>
	public interface ISubject : IEntity<int>
	{
		SubjectType SubjectType { get; }
		string SubjectTitle { get; }
		bool IsOwner(User user);
		bool CanPerformActions(User user);
		bool CanViewDetail(User user);
		System.Collections.Generic.IEnumerable<User> Recipients { get; }
	}

	public enum SocialMediaType
	{
		Facebook,
		Twitter,
		LinkedIn,
		Pinterest,
		Blog,
		Imdb,
		Rottentomato
	}

	public static class SourceKeys
	{
		/// <summary>
		/// The values must stay unique; Echelon and EchelonContract differ only by the trailing 2.
		/// </summary>
		public const string Echelon = "ech";
		public const string Freebase = "freebase";
		public const string Imdb = "imdb";
		public const string EchelonContract = "ech2";
		public const string Netflix = "netflix";
		public const string Lainca = "lainca";
		public const string RottenTomatoes = "rt";
		public const string ManufacturerId = "mid";
	}

	/// <summary>
	/// Backed by byte. Values are also shifted into MessageType, so renumbering a member moves its
	/// whole message block.
	/// </summary>
	public enum SubjectType : byte
	{
		/// <summary>
		/// Order sets display sequence apart from the numeric value: DistributionDeal (10) sorts
		/// first, License (20) second and EntityAdmin (500) last.
		/// </summary>
		[Display(Order = 20, Name = "Exhibition")]
		License = 1,
		[Display(Order = 10, Name = "Distribution")]
		DistributionDeal = 2,
		[Display(Order = 90, Name = "Applications")]
		Application = 3,
		[Display(Order = 500, Name = "Administration")]
		EntityAdmin = 4,
		[Display(Order = 40, Name = "Cast & Crew")]
		RoleHire = 5,
		[Display(Order = 60, Name = "Asset Sharing")]
		AccessControlListEntry = 6,
		[Display(Order = 30, Name = "Reporting")]
		RevenueReport = 7,
		[Display(Order = 50, Name = "Company Staff")]
		InstitutionMembership = 8,
		[Display(Order = 100, Name = "Invoices")]
		Invoice = 10,
		[Display(Order = 110, Name = "Payments")]
		Payment = 11,
		[Display(Order = 70, Name = "Storage")]
		StorageService = 12,
		[Display(Order = 80, Name = "Deliveries")]
		DeliveryService = 13,
		[Display(Order = 140, Name = "Theatrical Deliveries")]
		TheaterDeliveryService = 14
	}

    /// <summary>
    /// Values are explicit, and DownloadRetry (6) comes after Removed (5), so numeric order is not
    /// the delivery sequence.
    /// </summary>
    public enum TheaterDeliveryStatus
    {
        /// <summary>
        /// Delivery has been created, can be cancelled.
        /// </summary>
        Created = 0,

        /// <summary>
        /// Remote theater device is downloading.
        /// </summary>
        Downloading = 1,

        /// <summary>
        /// Remote theater device has downloaded the file.
        /// </summary>
        Downloaded = 2,

        /// <summary>
        /// Download has failed.
        /// </summary>
        DownloadFailed = 3,

        /// <summary>
        /// Can schedule screenings.
        /// </summary>
        MadeAvailable = 4,

        /// <summary>
        /// Content removed from theater system.
        /// </summary>
        Removed = 5,

        /// <summary>
        /// Retry download.
        /// </summary>
        DownloadRetry = 6
    }
}
