/*
 * Entity Framework model for a user account, mapped to the Users table. Most of it pairs each
 * navigation collection with a Query method that builds an IQueryable for the same related rows
 * from a DbContext through QueryCollection. The constructor gives each collection navigation
 * property an empty HashSet. Several values are computed once and cached in private fields: the
 * admin flag, display name, mail address and the two dictionary views. Later edits to their source
 * properties therefore don't reach them on the same instance. The short Flag string is exposed as
 * the Flags dictionary, which also holds DateLastLogin.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Mail;
using System.Runtime.Serialization;
using System.Security.Principal;
using Newtonsoft.Json;
using Utils;
using WebMatrix.WebData;

namespace Lanritra.Data {

    [Table("Users")]
    [DebuggerDisplay("User: {Account}")]
    public class User : IHavePaymentCustomer, INamedEntity<int>, IEntity<int> {

        /// <summary>
        /// Role name matched against MembershipRoles by both IsAdmin and IsAdminExpr.
        /// </summary>
        public const string AdminRole = "admin";

        [Key]
        public int Id { get; internal set; }


        /// <summary>
        /// Together these attributes make an empty string valid but null invalid. A blank form
        /// value is kept as an empty string rather than being turned into null and failing
        /// Required.
        /// </summary>
        [Display(Name = "Account Name")]
        [Required(AllowEmptyStrings = true)]
        [DisplayFormat(ConvertEmptyStringToNull = false)]
        public string Account { get; set; }

        [Required(AllowEmptyStrings = true)]
        [DisplayFormat(ConvertEmptyStringToNull = false)]
        public string Name { get; set; }


        /// <summary>
        /// Computed by the database, so Entity Framework reads it back after insert and never
        /// writes it.
        /// </summary>
        [Display(Name = "Created On")]
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public DateTime DateCreated { get; internal set; }


        [Required(AllowEmptyStrings = true)]
        [DisplayFormat(ConvertEmptyStringToNull = false)]
        public string Email { get; set; }

        /// <summary>
        /// Backing column for the PaymentIds dictionary view defined further down.
        /// </summary>
        public string BalancedCustomerUri { get; set; }

        public string StreetAddress1 { get; set; }
        public string StreetAddress2 { get; set; }
        public string ZipCode { get; set; }
        public string Phone { get; set; }

        [Display(Name = "Disabled On")]
        public DateTimeOffset? DateDisabled { get; set; }

        /// <summary>
        /// Backing column for Flags, so every key and value stored through Flags counts toward
        /// these 255 characters.
        /// </summary>
        [StringLength(255)]
        public string Flag { get; set; }

        /// <summary>
        /// Excluded from both DataContract and Json.NET serialization, like the other navigation
        /// collections here. InverseProperty ties it to PledgeDrive.Creator.
        /// </summary>
        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Creator")]
        public virtual ICollection<PledgeDrive> PledgeDrives { get; private set; }

        /// <summary>
        /// Returns the related rows as an IQueryable built on the given context, so callers can
        /// filter before the query runs. Each Query* method below does the same for its own
        /// collection.
        /// </summary>
        public IQueryable<PledgeDrive> QueryPledgeDrives(DbContext db) {
            return db.QueryCollection(this, (User e) => e.PledgeDrives);
        }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("User")]
        public virtual ICollection<Pledge> Pledges { get; private set; }

        public IQueryable<Pledge> QueryPledges(DbContext db) {
            return db.QueryCollection(this, (User e) => e.Pledges);
        }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Creator")]
        public virtual ICollection<License> Licenses { get; private set; }

        public IQueryable<License> QueryLicenses(DbContext db) {
            return db.QueryCollection(this, (User e) => e.Licenses);
        }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Creator")]
        public virtual ICollection<Collection> Collections { get; private set; }

        public IQueryable<Collection> QueryCollections(DbContext db) {
            return db.QueryCollection(this, (User e) => e.Collections);
        }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Creator")]
        public virtual ICollection<Entity> Entities { get; private set; }

        public IQueryable<Entity> QueryEntities(DbContext db) {
            return db.QueryCollection(this, (User e) => e.Entities);
        }

        /// <summary>
        /// Unlike the Query* helpers, this filters the whole Entities set with
        /// Entity.IsAdministeredByExpr, which is why it needs a ModelContext rather than any
        /// DbContext.
        /// </summary>
        public IQueryable<Entity> QueryAdministeredEntities(ModelContext db) {
            return db.Entities.Where(Entity.IsAdministeredByExpr<Entity>(this));
        }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Creator")]
        public virtual ICollection<Poll> Polls { get; private set; }

        public IQueryable<Poll> QueryPolls(DbContext db) {
            return db.QueryCollection(this, (User e) => e.Polls);
        }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Responder")]
        public virtual ICollection<PollResponse> PollResponses { get; private set; }

        public IQueryable<PollResponse> QueryPollResponses(DbContext db) {
            return db.QueryCollection(this, (User e) => e.PollResponses);
        }

        public virtual AddressCity City { get; set; }

        [IgnoreDataMember]
        [JsonIgnore]
        public virtual ICollection<MembershipRole> MembershipRoles { get; private set; }

        /// <summary>
        /// Cache for IsAdmin; null means it has not been computed yet.
        /// </summary>
        private bool? _fAdmin;
        public bool IsAdmin {
            get {
                // Computed on first read from MembershipRoles and then kept. A role granted or
                // removed later on the same instance is not seen, and MembershipRoles must be
                // available at that first read.
                if(!_fAdmin.HasValue)
                    _fAdmin = MembershipRoles.Any(mr => mr.RoleName == AdminRole);
                return _fAdmin.Value;
            }
        }

        /// <summary>
        /// A user counts as active until DateDisabled is set. The date is never compared with the
        /// current time.
        /// </summary>
        public bool IsActive { get { return !DateDisabled.HasValue; } }

        /// <summary>
        /// Expression form for use inside LINQ-to-Entities queries, where the cached IsAdmin
        /// property cannot be translated to SQL.
        /// </summary>
        public static Expression<Func<User, bool>> IsInRoleExpr(string role) {
            return u => u.MembershipRoles.Any(r => r.RoleName == role);
        }

        /// <summary>
        /// A fresh expression is built on each access through IsInRoleExpr.
        /// </summary>
        public static Expression<Func<User, bool>> IsAdminExpr { get { return IsInRoleExpr(AdminRole); } }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Creator")]
        public virtual ICollection<RoleHire> RoleHires { get; private set; }

        public IQueryable<RoleHire> QueryRoleHires(DbContext db) {
            return db.QueryCollection(this, (User e) => e.RoleHires);
        }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("User")]
        public virtual ICollection<OAuthExtraData> OAuthExtraDatas { get; private set; }

        public IQueryable<OAuthExtraData> QueryOAuthExtraDatas(DbContext db) {
            return db.QueryCollection(this, (User e) => e.OAuthExtraDatas);
        }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Creator")]
        public virtual ICollection<InstitutionMembership> InstitutionMemberships { get; private set; }

        public IQueryable<InstitutionMembership> QueryInstitutionMemberships(DbContext db) {
            return db.QueryCollection(this, (User e) => e.InstitutionMemberships);
        }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Creator")]
        public virtual ICollection<DistributionDeal> DistributionDeals { get; private set; }

        public IQueryable<DistributionDeal> QueryDistributionDeals(DbContext db) {
            return db.QueryCollection(this, (User e) => e.DistributionDeals);
        }

        /// <summary>
        /// True when the user administers the buyer of any distribution deal on the license. The
        /// license's own seller check is used only when it has no deals at all. Example: a license
        /// with one deal whose buyer the user does not administer gives false, even if IsSeller
        /// would return true.
        /// </summary>
        public bool IsEffectiveSeller(License license) {
            return license.DistributionDeals.Any(d =>
                this.IsAdminOf(d.Buyer)
            ) || !license.DistributionDeals.Any() && license.IsSeller(this);
        }
        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("StatusChangedBy")]
        public virtual ICollection<License> LicensesStatusChanged { get; private set; }

        public IQueryable<License> QueryLicensesStatusChanged(DbContext db) {
            return db.QueryCollection(this, (User e) => e.LicensesStatusChanged);
        }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("StatusChangedBy")]
        public virtual ICollection<DistributionDeal> DistributionDealsStatusChanged { get; private set; }

        public IQueryable<DistributionDeal> QueryDistributionDealsStatusChanged(DbContext db) {
            return db.QueryCollection(this, (User e) => e.DistributionDealsStatusChanged);
        }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("RepresentationSetBy")]
        public virtual ICollection<Project> ProjectsRepresentationSet { get; private set; }

        public IQueryable<Project> QueryProjectsRepresentationSet(DbContext db) {
            return db.QueryCollection(this, (User e) => e.ProjectsRepresentationSet);
        }

        [Display(Name = "Profile")]
        public virtual Person Person { get; set; }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Sender")]
        public virtual ICollection<AccessInvite> AccessInvitesSent { get; private set; }

        public IQueryable<AccessInvite> QueryAccessInvitesSent(DbContext db) {
            return db.QueryCollection(this, (User e) => e.AccessInvitesSent);
        }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("User")]
        public virtual ICollection<VideoView> VideoViews { get; private set; }

        public IQueryable<VideoView> QueryVideoViews(DbContext db) {
            return db.QueryCollection(this, (User e) => e.VideoViews);
        }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Creator")]
        public virtual ICollection<RevenueReport> RevenueReports { get; private set; }

        public IQueryable<RevenueReport> QueryRevenueReports(DbContext db) {
            return db.QueryCollection(this, (User e) => e.RevenueReports);
        }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Creator")]
        public virtual ICollection<Application> Applications { get; private set; }

        public IQueryable<Application> QueryApplications(DbContext db) {
            return db.QueryCollection(this, (User e) => e.Applications);
        }

        /// <summary>
        /// If the person was linked to a different user, that user's Person is cleared first so
        /// that two users don't share one profile. This user then becomes an active admin of the
        /// person. Passing null only clears this user's Person.
        /// </summary>
        public void SetPerson(Person person) {
            if (person != null) {
                User prev = person.User;
                if (prev != null && prev != this) prev.Person = null;
            }
            Person = person;
            if(person != null) person.AddAdmin(this, EntityAdminStatus.Active);
        }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Sender")]
        public virtual ICollection<Message> Messages { get; private set; }

        public IQueryable<Message> QueryMessages(DbContext db) {
            return db.QueryCollection(this, (User e) => e.Messages);
        }


        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("User")]
        public virtual ICollection<InboxMessage> InboxMessages { get; private set; }

        public IQueryable<InboxMessage> QueryInboxMessages(DbContext db) {
            return db.QueryCollection(this, (User e) => e.InboxMessages);
        }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("User")]
        public virtual ICollection<EntityAdmin> EntityAdmins { get; private set; }

        public IQueryable<EntityAdmin> QueryEntityAdmins(DbContext db) {
            return db.QueryCollection(this, (User e) => e.EntityAdmins);
        }


        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("User")]
        public virtual ICollection<PaymentMethod> PaymentMethods { get; private set; }

        public IQueryable<PaymentMethod> QueryPaymentMethods(DbContext db) {
            return db.QueryCollection(this, (User e) => e.PaymentMethods);
        }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Creator")]
        public virtual ICollection<Service> Service { get; private set; }

        public IQueryable<Service> QueryService(DbContext db) {
            return db.QueryCollection(this, (User e) => e.Service);
        }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("User")]
        public virtual ICollection<AssetDownload> AssetDownloads { get; private set; }

        public IQueryable<AssetDownload> QueryAssetDownloads(DbContext db) {
            return db.QueryCollection(this, (User e) => e.AssetDownloads);
        }

        private string _displayName;
        public string DisplayName {
            get {
                // Resolved once and cached. The person's display name wins, then Name if it is
                // non-empty, then Account, so later changes to any of these are not reflected.
                if (_displayName == null) {
                    Person p = Person;
                    if (p != null) _displayName = p.DisplayName;
                    else if (!string.IsNullOrEmpty(Name)) _displayName = Name;
                    else _displayName = Account;
                }
                return _displayName;
            }
        }

        private ObservableDictionary<string, string> _mapPaymentIds;

        public IDictionary<string, string> PaymentIds {
            get {
                // Created on first read around BalancedCustomerUri. The callback assigns the map's
                // string form back to that property.
                return _mapPaymentIds
                    ?? (_mapPaymentIds = CollectionUtils.CreateObservableMap(BalancedCustomerUri,
                        s => BalancedCustomerUri = s));
            }
        }

        private ObservableDictionary<string, string> _mapFlags;

        public IDictionary<string, string> Flags {
            get {
                // Same pattern as PaymentIds, with the callback assigning to Flag.
                return _mapFlags
                    ?? (_mapFlags = CollectionUtils.CreateObservableMap(Flag,
                        s => Flag = s));
            }
        }

        /// <summary>
        /// Has no column of its own; the value is kept in Flags under UserFlags.LastLogin as a Unix
        /// timestamp string.
        /// </summary>
        [NotMapped]
        [Display(Name = "Last Login")]
        public DateTimeOffset? DateLastLogin {
            get {
                // A missing key falls back to SafeGet's null default, which leads to a null date.
                long? unix = ParseUtils.ParseNullableInt64(CollectionUtils.SafeGet(Flags, UserFlags.LastLogin, null));
                return unix.HasValue ? DateTimeOffsetUtils.FromUnix(unix.Value) : (DateTimeOffset?)null;
            }
            set {
                // Setting null stores a null value under the key rather than removing the key.
                Flags[UserFlags.LastLogin] = value.HasValue ? DateTimeOffsetUtils.ToUnix(value.Value).ToString() : null;
            }
        }

        private MailAddress _mailAddress;
        public MailAddress EmailAddress {
            get {
                // Cached after the first read, so it reflects Email and DisplayName at that
                // moment. MailAddress throws if Email is null, empty or malformed.
                return _mailAddress ?? (_mailAddress = new MailAddress(Email, DisplayName));
            }
        }

        

        /// <summary>
        /// Every collection starts empty, so related rows can be added to a new user before it has
        /// been saved.
        /// </summary>
        public User() {
            Constructor();
            PledgeDrives = new HashSet<PledgeDrive>();
            Pledges = new HashSet<Pledge>();
            Licenses = new HashSet<License>();
            Collections = new HashSet<Collection>();
            Entities = new HashSet<Entity>();
            Polls = new HashSet<Poll>();
            PollResponses = new HashSet<PollResponse>();
            RoleHires = new HashSet<RoleHire>();
            OAuthExtraDatas = new HashSet<OAuthExtraData>();
            InstitutionMemberships = new HashSet<InstitutionMembership>();
            DistributionDeals = new HashSet<DistributionDeal>();
            LicensesStatusChanged = new HashSet<License>();
            DistributionDealsStatusChanged = new HashSet<DistributionDeal>();
            ProjectsRepresentationSet = new HashSet<Project>();
            AccessInvitesSent = new HashSet<AccessInvite>();
            VideoViews = new HashSet<VideoView>();
            RevenueReports = new HashSet<RevenueReport>();
            Applications = new HashSet<Application>();
            Messages = new HashSet<Message>();
            InboxMessages = new HashSet<InboxMessage>();
            EntityAdmins = new HashSet<EntityAdmin>();
            PaymentMethods = new HashSet<PaymentMethod>();
            Service = new HashSet<Service>();
            AssetDownloads = new HashSet<AssetDownload>();
        }

        /// <summary>
        /// Fills the membership-related collections; it runs before the other collections are set.
        /// </summary>
        private void Constructor() {
            MembershipRoles = new HashSet<MembershipRole>();
            
            OAuthMemberships = new HashSet<OAuthMembership>();
        }

        public virtual Membership Membership { get; set; }

        [IgnoreDataMember]
        [JsonIgnore]
        public virtual ICollection<OAuthMembership> OAuthMemberships { get; private set; }

        public IQueryable<Card> QueryCards(ModelContext db) {
            return db.Cards.Where(Card.BelongsToExpr<Card>(this));
        }

        /// <summary>
        /// Returns all cards that can still be used and belong to this user.
        /// </summary>
        public IEnumerable<Card> Cards() {
            // Works on the already loaded PaymentMethods collection, filtering by Type and enabled
            // state before casting each item with as.
            return PaymentMethods
                .Where(p => p.Type == PaymentMethodType.Card && !p.DateDisabled.HasValue)
                .Select(c => c as Card);
        }

        public IEnumerable<PaymentMethod> GeCardsWithEndingNumbers() {
            var cards = Cards();

            foreach (var card in cards) {
                // Changes Name on the card objects themselves, so the suffix stays on them and a
                // second call adds it again. Example: a card named Work with brand Visa and Last4
                // 4242 becomes "Work (Visa ending in 4242)".
                card.Name = string.Format("{0} ({1} ending in {2})", card.Name, card.Brand, card.Last4);
            }

            // The returned sequence is lazy; enumerating it runs the filter again over the same,
            // already renamed objects.
            return cards;
        }

        /// <summary>
        /// Returns all bank accounts that can still be used and belong to this user.
        /// </summary>
        public IEnumerable<BankAccount> BankAccounts() {
            return PaymentMethods
                .Where(p => p.Type == PaymentMethodType.BankAccount && !p.DateDisabled.HasValue)
                .Select(c => c as BankAccount);
        }

        /// <summary>
        /// Returns all receiving accounts that can still be used and belong to this user.
        /// </summary>
        public IEnumerable<ReceivingAccount> ReceivingAccounts() {
            return PaymentMethods
                .Where(p => p.Type == PaymentMethodType.ReceivingAccount && !p.DateDisabled.HasValue)
                .Select(c => c as ReceivingAccount);
        }

        public IQueryable<PaymentMethod> QueryOutgoingPaymentMethods(ModelContext db) {
            // Outgoing methods are enabled cards and bank accounts; receiving accounts are left
            // out. Unlike Cards(), this runs as a query against the context.
            return QueryPaymentMethods(db)
                .Where(pm => (pm.Type == PaymentMethodType.BankAccount
                        || pm.Type == PaymentMethodType.Card) && pm.DateDisabled == null);
        }

        public IEnumerable<Invoice> Invoices(ModelContext db) {
            // Which invoices are visible is decided by Invoice.AccessibleByExpr. The result stays
            // an unexecuted query until it is enumerated.
            return db.Invoices.Where(Invoice.AccessibleByExpr(this));
        }

        public bool HasActiveBankAccount() {
            // BankAccounts() already drops disabled accounts, so this is true exactly when at
            // least one enabled bank account exists.
            return BankAccounts().Any(b => !b.DateDisabled.HasValue);
        }

        public bool HasActiveReceivingAccount() {
            // Same as HasActiveBankAccount, applied to receiving accounts.
            return ReceivingAccounts().Any(b => !b.DateDisabled.HasValue);
        }

    }

    /// <summary>
    /// Keys used inside Flags; each one counts toward the 255-character limit of the Flag column.
    /// </summary>
    public static class UserFlags {
        public static readonly string DateSignedRider = "dsr";
        public static readonly string IPAddress = "ip";
        public static readonly string LastLogin = "last"; // timestamp
        public static readonly string DateLastScreenerReportToolRan = "srtr";
        public static readonly string EnableScreenerReport = "esr";
    }


}
