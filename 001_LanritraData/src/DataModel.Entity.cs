/*
 * Defines the abstract Entity Framework model for the rows in the Entities table, which Project,
 * Institution, Asset and Person derive from. Navigation collections are created empty in the
 * constructor, and each has a Query method that passes this instance and a collection selector to
 * db.QueryCollection. Admin rights come from active EntityAdmin rows, and the Creator stands in
 * whenever no active row exists. AddAdmin, EnsureEntityAdmins and RemoveAdmin edit those rows, and
 * the Expr members express the same admin rule as LINQ expressions that can run inside database
 * queries. String columns such as SourceKey, Flag and BalancedCustomerUri are exposed as lazily
 * built dictionaries that write changes back to their column.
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
using System.Web.Routing;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Utils;

namespace Lanritra.Data
{
    [Table("Entities")]
    [DebuggerDisplay("Entity: {Name}")]
    public abstract class Entity : INamedEntity<int>, IHaveDateModified, IHavePaymentCustomer, IVirtualCollectionContainer, IPrimaryAdmin, IHaveDateDeleted
    {
        /// <summary>
        /// Every navigation collection starts as an empty HashSet, so a new entity can have
        /// children added before it is saved or loaded.
        /// </summary>
        public Entity()
        {
            CollectionEntities = new HashSet<CollectionEntity>();
            Keywords = new HashSet<EntityKeyword>();
            OAuthExtraDatas = new HashSet<OAuthExtraData>();
            AccessControlListEntries = new HashSet<AccessControlListEntry>();
            AccessControlLists = new HashSet<AccessControlList>();
            LicensesAsSeller = new HashSet<License>();
            VideoViews1 = new HashSet<VideoView>();
            CinandoIds = new HashSet<EntityCinandoIds>();
            ApplicationsSubmitted = new HashSet<Application>();
            ApplicationsReceived = new HashSet<Application>();
            AwardResults = new HashSet<AwardResult>();
            EntityAdmins = new HashSet<EntityAdmin>();
            DeliveryServicesReceived = new HashSet<DeliveryService>();
            Services = new HashSet<Service>();
            ServicesOwned = new HashSet<Service>();
            Facilities = new HashSet<Facility>();
        }

        /// <summary>
        /// Only code in this assembly can assign the key, through the internal setter.
        /// </summary>
        [Key]
        public int Id { get; internal set; }

        /// <summary>
        /// Validation accepts an empty string but rejects null, and it keeps "" as "" instead of
        /// turning it into null. The limit is 150 characters.
        /// </summary>
        [Required(AllowEmptyStrings = true),
            DisplayFormat(ConvertEmptyStringToNull = false),
            StringLength(150)]
        public string Name { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Computed means the database supplies this value, and EF reads it back after an insert
        /// instead of writing it.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public DateTimeOffset DateCreated { get; internal set; }

        public DateTimeOffset? DateDeleted { get; set; }

        /// <summary>
        /// The setter is protected, so only derived types assign the discriminating type.
        /// </summary>
        public EntityType Type { get; protected set; }

        [StringLength(255)]
        public string SourceKey { get; set; }

        public string BalancedCustomerUri { get; set; }

        public DateTimeOffset DateModified { get; protected set; }

        [StringLength(256)]
        public string WebSite { get; set; }

        [StringLength(255)]
        public string Flag { get; set; }

        /// <summary>
        /// IgnoreDataMember and JsonIgnore keep this collection, like the others marked the same
        /// way, out of serialized output. InverseProperty names the navigation on CollectionEntity
        /// that this collection pairs with.
        /// </summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("Entity")]
        public virtual ICollection<CollectionEntity> CollectionEntities { get; private set; }

        public IQueryable<CollectionEntity> QueryCollectionEntities(DbContext db)
        {
            return db.QueryCollection<Entity, CollectionEntity>(this, e => e.CollectionEntities);
        }


        [Required]
        public virtual User Creator { get; set; }

        public virtual Asset ProfileAsset { get; set; }

        public virtual Asset BackgroundAsset { get; set; }

        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("Entity")]
        public virtual ICollection<EntityKeyword> Keywords { get; private set; }

        public IQueryable<EntityKeyword> QueryKeywords(DbContext db)
        {
            return db.QueryCollection<Entity, EntityKeyword>(this, e => e.Keywords);
        }


        public virtual Collection ImageCollection { get; set; }

        public virtual Collection VideoCollection { get; set; }

        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("Entity")]
        public virtual ICollection<OAuthExtraData> OAuthExtraDatas { get; private set; }

        public IQueryable<OAuthExtraData> QueryOAuthExtraDatas(DbContext db)
        {
            return db.QueryCollection<Entity, OAuthExtraData>(this, e => e.OAuthExtraDatas);
        }


        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("Entity")]
        public virtual ICollection<AccessControlListEntry> AccessControlListEntries { get; private set; }

        public IQueryable<AccessControlListEntry> QueryAccessControlListEntries(DbContext db)
        {
            return db.QueryCollection<Entity, AccessControlListEntry>(this, e => e.AccessControlListEntries);
        }

        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("OwnerEntity")]
        public virtual ICollection<AccessControlList> AccessControlLists { get; private set; }

        public IQueryable<AccessControlList> QueryAccessControlLists(DbContext db)
        {
            return db.QueryCollection<Entity, AccessControlList>(this, e => e.AccessControlLists);
        }

        public virtual Collection LegalDocumentCollection { get; set; }
        public virtual Collection RoleHireDocumentCollection { get; set; }


        public virtual Asset ProfileVideo { get; set; }

        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("Seller")]
        public virtual ICollection<License> LicensesAsSeller { get; private set; }

        public IQueryable<License> QueryLicensesAsSeller(DbContext db)
        {
            return db.QueryCollection<Entity, License>(this, e => e.LicensesAsSeller);
        }


        public virtual Collection PrivateVideoCollection { get; set; }

        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("Accessor")]
        public virtual ICollection<VideoView> VideoViews1 { get; private set; }

        public IQueryable<VideoView> QueryVideoViews1(DbContext db)
        {
            return db.QueryCollection<Entity, VideoView>(this, e => e.VideoViews1);
        }

        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("Entity")]
        public virtual ICollection<EntityCinandoIds> CinandoIds { get; private set; }

        public IQueryable<EntityCinandoIds> QueryCinandoIds(DbContext db)
        {
            return db.QueryCollection<Entity, EntityCinandoIds>(this, e => e.CinandoIds);
        }


        /// <summary>
        /// Application has two links back to Entity. Applicant and Recipient tell EF which
        /// navigation fills this collection and which fills ApplicationsReceived.
        /// </summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("Applicant")]
        public virtual ICollection<Application> ApplicationsSubmitted { get; private set; }

        public IQueryable<Application> QueryApplicationsSubmitted(DbContext db)
        {
            return db.QueryCollection<Entity, Application>(this, e => e.ApplicationsSubmitted);
        }

        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("Recipient")]
        public virtual ICollection<Application> ApplicationsReceived { get; private set; }

        public IQueryable<Application> QueryApplicationsReceived(DbContext db)
        {
            return db.QueryCollection<Entity, Application>(this, e => e.ApplicationsReceived);
        }

        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("Entity")]
        public virtual ICollection<AwardResult> AwardResults { get; private set; }

        public IQueryable<AwardResult> QueryAwardResults(DbContext db)
        {
            return db.QueryCollection<Entity, AwardResult>(this, e => e.AwardResults);
        }

        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("Entity")]
        public virtual ICollection<EntityAdmin> EntityAdmins { get; private set; }

        public IQueryable<EntityAdmin> QueryEntityAdmins(DbContext db)
        {
            return db.QueryCollection<Entity, EntityAdmin>(this, e => e.EntityAdmins);
        }

        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("Recipient")]
        public virtual ICollection<DeliveryService> DeliveryServicesReceived { get; private set; }

        public IQueryable<DeliveryService> QueryDeliveryServicesReceived(DbContext db)
        {
            return db.QueryCollection<Entity, DeliveryService>(this, e => e.DeliveryServicesReceived);
        }

        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("Entity")]
        public virtual ICollection<Service> Services { get; private set; }

        public IQueryable<Service> QueryServices(DbContext db)
        {
            return db.QueryCollection<Entity, Service>(this, e => e.Services);
        }

        /// <summary>
        /// Service also points back to Entity twice: Services pairs with Service.Entity, and this
        /// collection pairs with Service.Payer.
        /// </summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("Payer")]
        public virtual ICollection<Service> ServicesOwned { get; private set; }

        public IQueryable<Service> QueryServicesOwned(DbContext db)
        {
            return db.QueryCollection<Entity, Service>(this, e => e.ServicesOwned);
        }

        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("Circuit")]
        public virtual ICollection<Facility> Facilities { get; private set; }


        public IQueryable<Facility> QueryFacilities(DbContext db)
        {
            return db.QueryCollection<Entity, Facility>(this, e => e.Facilities);
        }

        /// <summary>
        /// DateModified has a protected setter, so this is the only public way to stamp it.
        /// </summary>
        public void SetDateModified(DateTimeOffset date)
        {
            DateModified = date;
        }

        /// <summary>
        /// The result is chosen when the expression is built, not when it runs. A null user gives a
        /// constant false and a user with IsAdmin gives a constant true. Any other user matches
        /// when their Id belongs to an active EntityAdmin user or, if there is no active row, to
        /// the Creator.
        /// </summary>
        public static Expression<Func<T, bool>> IsAdministeredByExpr<T>(User user) where T : Entity
        {
            if (user == null)
                return e => false;
            if (user.IsAdmin)
                return e => true;
            return e => e.EntityAdmins.Where(ea => ea.Status == EntityAdminStatus.Active).Select(ea => ea.User).AsQueryable().DefaultIfEmpty(e.Creator).Any(u => u.Id == user.Id);
        }

        /// <summary>
        /// Takes the user as an inner lambda parameter instead of a captured value. It has no
        /// shortcuts for null users or users with IsAdmin.
        /// </summary>
        public static Expression<Func<T, Expression<Func<User, bool>>>> IsAdministeredByExpr<T>() where T : Entity
        {
            return e => user => e.EntityAdmins.Where(ea => ea.Status == EntityAdminStatus.Active).Select(ea => ea.User).AsQueryable().DefaultIfEmpty(e.Creator).Any(u => u.Id == user.Id);
        }

        public static Expression<Func<Entity, IEnumerable<User>>> AdminsExpr
        {
            get
            {
                return e => e.EntityAdmins.Where(ea => ea.Status == EntityAdminStatus.Active).Select(ea => ea.User).DefaultIfEmpty(e.Creator);
            }
        }

        public static Expression<Func<T, IEnumerable<User>>> GetAdminsExpr<T>() where T : Entity
        {
            return e => e.EntityAdmins.Where(ea => ea.Status == EntityAdminStatus.Active).Select(ea => ea.User).DefaultIfEmpty(e.Creator);
        }

        /// <summary>
        /// Rows with a null User are skipped here, so pending email invitations never count as
        /// active admins in memory.
        /// </summary>
        public IEnumerable<EntityAdmin> ActiveEntityAdmins
        {
            get
            {
                return EntityAdmins.Where(ea => ea.User != null && ea.Status == EntityAdminStatus.Active);
            }
        }

        /// <summary>
        /// Returns null when admin is null or has IsAdmin set, so such users never get an
        /// EntityAdmin row. If admin is anyone other than the Creator, EnsureEntityAdmins runs
        /// first. Without it, the Creator would stop being an admin once this new active row
        /// exists, because the DefaultIfEmpty(Creator) fallback would no longer apply.
        /// </summary>
        public EntityAdmin AddAdmin(User admin, EntityAdminStatus status = EntityAdminStatus.Active)
        {
            if (admin == null || admin.IsAdmin)
                return null;

            if (admin != Creator)
                EnsureEntityAdmins();

            // An existing row for the same user Id is reused in any status. For example, calling
            // this for a Deleted admin with the default status makes them Active again instead of
            // adding a duplicate.
            var entityAdmin = EntityAdmins.FirstOrDefault(ea => ea.User != null && ea.User.Id == admin.Id);
            if (entityAdmin == null)
            {
                entityAdmin = new EntityAdmin {User = admin};
                EntityAdmins.Add(entityAdmin);
            }
            entityAdmin.Status = status;

            Debug.Assert(entityAdmin.User != null);
            return entityAdmin;
        }

        /// <summary>
        /// Does something only when no active admin exists. In that case the Creator's implicit
        /// admin role is turned into an explicit Active row, reusing the Creator's row if one
        /// exists.
        /// </summary>
        public void EnsureEntityAdmins()
        {
            if (!ActiveEntityAdmins.Any())
            {
                var creatorEntityAdmin = EntityAdmins.FirstOrDefault(ea => ea.User != null && ea.User.Id == Creator.Id);
                if (creatorEntityAdmin == null)
                {
                    creatorEntityAdmin = new EntityAdmin {User = Creator};
                    EntityAdmins.Add(creatorEntityAdmin);
                }
                // A null User here means Creator is null, and the method throws instead of saving
                // an admin row with no user.
                if (creatorEntityAdmin.User == null)
                    throw new InvalidOperationException();
                creatorEntityAdmin.Status = EntityAdminStatus.Active;
            }
        }

        /// <summary>
        /// Soft delete: the row stays in EntityAdmins with status Deleted. If it was the last
        /// active row, EffectiveAdmins falls back to the Creator again.
        /// </summary>
        public void RemoveAdmin(EntityAdmin entityAdmin)
        {
            entityAdmin.Status = EntityAdminStatus.Deleted;
        }

        /// <summary>
        /// Matches any status, so deleted and pending rows are found too. A row with no User
        /// matches by a non-empty InviteeEmail equal to the user's Email.
        /// </summary>
        public EntityAdmin HasEntityAdmin(User user)
        {
            return EntityAdmins.FirstOrDefault(ea => (ea.User != null && ea.User.Id == user.Id) || (ea.User == null && ea.InviteeEmail != "" && ea.InviteeEmail == user.Email));
        }

        /// <summary>
        /// Same lookup as the User overload, but by email only. A linked user matches on their own
        /// Email, and an unlinked invite matches on a non-empty InviteeEmail.
        /// </summary>
        public EntityAdmin HasEntityAdmin(string email)
        {
            return EntityAdmins.FirstOrDefault(ea => (ea.User != null && ea.User.Email == email) || (ea.User == null && ea.InviteeEmail != "" && ea.InviteeEmail == email));
        }

        /// <summary>
        /// Is false when every effective admin has IsAdmin set. For example, with no active rows
        /// and a Creator with IsAdmin, the Creator fallback alone gives false.
        /// </summary>
        public bool HasAdmin
        {
            get
            {
                return EffectiveAdmins.Any(u => !u.IsAdmin);
            }
        }

        /// <summary>
        /// Gives, for example, "42_Acme", or "42_(null)" when Name is null.
        /// </summary>
        public override string ToString()
        {
            return Id + "_" + (Name ?? "(null)");
        }

        /// <summary>
        /// Only these four types are recognized. Any other derived type makes this getter throw
        /// NotSupportedException.
        /// </summary>
        public string TypeName
        {
            get
            {
                if (this is Project)
                    return "Project";
                else if (this is Institution)
                    return "Institution";
                else if (this is Asset)
                    return "Asset";
                else if (this is Person)
                    return "Person";
                else
                    throw new NotSupportedException("Unexpected Entity type");
            }
        }

        /// <summary>
        /// Display labels differ from TypeName for two types: Project shows as "Film" and
        /// Institution as "Company".
        /// </summary>
        public string UITypeName
        {
            get
            {
                if (this is Project)
                    return "Film";
                else if (this is Institution)
                    return "Company";
                else if (this is Asset)
                    return "Asset";
                else if (this is Person)
                    return "Person";
                else
                    throw new NotSupportedException("Unexpected Entity type");
            }
        }

        public string UITypeNameLower
        {
            get
            {
                if (this is Project)
                    return "film";
                else if (this is Institution)
                    return "company";
                else if (this is Asset)
                    return "asset";
                else if (this is Person)
                    return "person";
                else
                    throw new NotSupportedException("Unexpected Entity type");
            }
        }


        /// <summary>
        /// Computed in memory from loaded EntityAdmins and not stored. It yields the active admin
        /// users, or exactly one element, Creator, when none are active.
        /// </summary>
        [NotMapped]
        [JsonIgnore]
        [XmlIgnore]
        public IEnumerable<User> EffectiveAdmins
        {
            get
            {
                return ActiveEntityAdmins.Select(ea => ea.User).DefaultIfEmpty(Creator);
            }
        }

        /// <summary>
        /// Database-side form of EffectiveAdmins, returning user Ids. The fallback Id is read from
        /// this instance's Creator, not from the query.
        /// </summary>
        public IQueryable<int> QueryEffectiveAdminIds(ModelContext db)
        {
            return QueryEntityAdmins(db).Where(ea => ea.User != null && ea.Status == EntityAdminStatus.Active).Select(ea => ea.User.Id).DefaultIfEmpty(Creator.Id);
        }

        [JsonIgnore]
        [XmlIgnore]
        public User PrimaryAdmin
        {
            // Preference order: the Creator, if it has a Person and is an effective admin; then
            // the first effective admin with a Person; then the first effective admin of any kind;
            // then the Creator.
            get
            {
                var effectiveAdmins = EffectiveAdmins;
                if (Creator.Person != null && (effectiveAdmins.Contains(Creator)))
                    return Creator;
                else
                    return effectiveAdmins.FirstOrDefault(p => p.Person != null) ?? effectiveAdmins.FirstOrDefault() ?? Creator;
            }
        }

        #region SourceKeys
        /// <summary>
        /// Cached after first use. The map is built from the SourceKey value at that moment, and
        /// later edits go back through the setter callback.
        /// </summary>
        private ObservableDictionary<string, string> _mapSourceKeys;

        public IDictionary<string, string> SourceKeys
        {
            get { return _mapSourceKeys ?? (_mapSourceKeys = CollectionUtils.CreateObservableMap(SourceKey, s => SourceKey = s)); }
        }

        /// <summary>
        /// Copies every key from "from" into "to". Keys present in both take the value from "from",
        /// and keys only in "to" are kept.
        /// </summary>
        public static void MergeSourceKeys(Entity to, Entity from)
        {
            var setKeys = to.SourceKeys;
            foreach (var kvpKey in from.SourceKeys)
                setKeys[kvpKey.Key] = kvpKey.Value;
        }
        #endregion

        #region Flags
        private ObservableDictionary<string, string> _mapFlags;

        public IDictionary<string, string> Flags
        {
            get { return _mapFlags ?? (_mapFlags = CollectionUtils.CreateObservableMap(Flag, s => Flag = s)); }
        }

        public static void MergeFlags(Entity to, Entity from)
        {
            var setKeys = to.Flags;
            foreach (var kvpKey in from.Flags)
                setKeys[kvpKey.Key] = kvpKey.Value;
        }

        /// <summary>
        /// Values are parsed with Boolean.TryParse, which ignores case, and true means hide. For
        /// example, "True" returns false, "false" returns true, and "yes" returns true.
        /// </summary>
        public bool ShowCta(string flagKey)
        {
            var value = Flags.SafeGet(flagKey, null);
            if (String.IsNullOrEmpty(value))
                return true;  // default is to show the CTA

            bool fHide;
            if (!Boolean.TryParse(value, out fHide))
                return true;  // malformed flag value; just show CTA

            return !fHide;
        }
        #endregion

        public string DisplayName
        {
            get { return Name; }
        }

        #region PaymentIds
        /// <summary>
        /// Same lazy, write-back map pattern as SourceKeys and Flags, stored in the
        /// BalancedCustomerUri column.
        /// </summary>
        private ObservableDictionary<string, string> _mapPaymentIds;
        public IDictionary<string, string> PaymentIds
        {
            get
            {
                return _mapPaymentIds ?? (_mapPaymentIds = CollectionUtils.CreateObservableMap(BalancedCustomerUri, s => BalancedCustomerUri = s));
            }
        }
        #endregion

        #region Collections
        /// <summary>
        /// One shared static list describes the five collection slots by property selector, label
        /// and CollectionType. Three of them pass a trailing true.
        /// </summary>
        protected static readonly VirtualCollection[] __rgVirtualCollections =
        {
            VirtualCollection.Create<Entity>(e => e.ImageCollection, "Images", CollectionType.Image),
            VirtualCollection.Create<Entity>(e => e.VideoCollection, "Trailers", CollectionType.Video),
            VirtualCollection.Create<Entity>(e => e.PrivateVideoCollection, "Screeners", CollectionType.Video, true),
            VirtualCollection.Create<Entity>(e => e.LegalDocumentCollection, "Legal", CollectionType.Document, true),
            VirtualCollection.Create<Entity>(e => e.RoleHireDocumentCollection, "Cast & Crew", CollectionType.Document, true),
        };

        /// <summary>
        /// Virtual, so derived types can return a different set of slots. The base version returns
        /// the shared static array itself.
        /// </summary>
        public virtual IEnumerable<VirtualCollection> GetVirtualCollections()
        {
            return __rgVirtualCollections;
        }
        #endregion

        public Lanritra.Data.User GetPrimaryAdmin() { return PrimaryAdmin; }

        /// <summary>
        /// Effective admins whose Email is null or empty are skipped before their EmailAddress is
        /// taken.
        /// </summary>
        public IEnumerable<MailAddress> GetAdminEmails()
        {
            return EffectiveAdmins.Where(admin => !String.IsNullOrEmpty(admin.Email))
                    .Select(admin => admin.EmailAddress);
        }

        /// <summary>
        /// The owner is reduced to a nullable Id first, so the query compares plain values. A null
        /// owner accepts every payer. Services that are soft-deleted, or whose payer is
        /// soft-deleted, are excluded.
        /// </summary>
        public IQueryable<StorageService> GetStorageServices(ModelContext db, Entity owner = null)
        {
            int? ownerId = owner == null ? (int?)null : owner.Id;
            return db.StorageServices.Where(s => s.Entity.Id == Id && (ownerId == null || s.Payer.Id == ownerId) && s.DateDeleted == null && s.Payer.DateDeleted == null);
        }

        /// <summary>
        /// Called with exactly two arguments, this overload wins over the one with an optional
        /// entity parameter. It collects the distinct Circuit Ids of active facilities linked to
        /// this entity's non-deleted theater delivery services.
        /// </summary>
        public IQueryable<TheaterDeliveryService> GetTheaterDeliveryServices(ModelContext db, User user)
        {
            var distinctFacilityCircuits = db.TheaterDeliveryServiceFacilities.Join(
                    QueryServices(db).OfType<TheaterDeliveryService>().Where(e => e.DateDeleted == null),
                    f => f.TheaterDeliveryServiceId,
                    d => d.Id,
                    (f, d) => new {f, d}).Where(h => h.f.Facility.IsActive)
                .Select(h => new { CircuitId = h.f.Facility.Circuit.Id }).Distinct();

            // Any() runs this access check against the database right away. The check passes when
            // the user administers an Institution that is one of those circuits.
            bool hasAccess = user.QueryAdministeredEntities(db).Where(e => e.Type == EntityType.Institution).Join(distinctFacilityCircuits, e => e.Id, c => c.CircuitId, (e, c) => e).Any();

            // hasAccess is a plain bool inside the filter. When it is false the returned query
            // yields nothing. When it is true it yields all of this entity's live services, not
            // only those joined above.
            return db.TheaterDeliveryServices
                .Where(s => hasAccess && s.Entity.Id == Id && s.DateDeleted == null && s.Payer.DateDeleted == null);
        }

        /// <summary>
        /// A service qualifies if the user administers its Entity, Payer or Recipient, following
        /// IsAdministeredByExpr: a null user gets nothing and a user with IsAdmin passes every row.
        /// </summary>
        public IEnumerable<DeliveryService> GetDeliveryServices(ModelContext db, User user, Entity entity = null)
        {
            var allUserAdminEntity = IsAdministeredByExpr<Entity>(user).Of((DeliveryService l) => l.Entity).Expr();
            var allUserAdminPayer = IsAdministeredByExpr<Entity>(user).Of((DeliveryService l) => l.Payer).Expr();
            var allUserAdminRecipient = IsAdministeredByExpr<Entity>(user).Of((DeliveryService l) => l.Recipient).Expr();

            var allLogisticsAdminExpr = allUserAdminEntity.Or(allUserAdminRecipient).Or(allUserAdminPayer);

            var logistics = from s in db.DeliveryServices.Where(allLogisticsAdminExpr)
                where s.DateDeleted == null && s.Entity.Id == this.Id && s.Entity.DateDeleted == null &&
                      s.Payer.DateDeleted == null && s.Recipient.DateDeleted == null
                select s;

            // Passing null or this entity itself leaves the results unnarrowed. Any other entity
            // keeps only services where it is Payer or Recipient.
            if (entity != null && entity != this)
            {
                logistics = logistics.Where(s => s.Payer.Id == entity.Id || s.Recipient.Id == entity.Id);
            }

            // The result is an unexecuted query typed as IEnumerable, so it runs when enumerated.
            return logistics;
        }

        /// <summary>
        /// Works like GetDeliveryServices, but it has no Recipient, so access comes from
        /// administering the Entity or the Payer only.
        /// </summary>
        public IEnumerable<TheaterDeliveryService> GetTheaterDeliveryServices(ModelContext db, User user, Entity entity = null)
        {
            var allUserAdminEntity = IsAdministeredByExpr<Entity>(user).Of((TheaterDeliveryService l) => l.Entity).Expr();
            var allUserAdminPayer = IsAdministeredByExpr<Entity>(user).Of((TheaterDeliveryService l) => l.Payer).Expr();

            var allLogisticsAdminExpr = allUserAdminEntity.Or(allUserAdminPayer);

            var logistics = from s in db.TheaterDeliveryServices.Where(allLogisticsAdminExpr)
                            where s.DateDeleted == null && s.Entity.Id == this.Id && s.Entity.DateDeleted == null &&
                                  s.Payer.DateDeleted == null
                            select s;

            // An optional entity other than this one narrows the results to services where it is
            // the Payer.
            if (entity != null && entity != this)
            {
                logistics = logistics.Where(s => s.Payer.Id == entity.Id);
            }

            return logistics;
        }

        /// <summary>
        /// Searches only the loaded collection and only entries without a ProviderUserId. On a miss
        /// with fCreate set, it adds an entry whose ProviderUserId is "", so later lookups with the
        /// same provider and key find it. Otherwise a miss returns null.
        /// </summary>
        public OAuthExtraData GetOAuthExtraData(string provider, string key, bool fCreate = false, User user = null)
        {
            var oauthExtraData = OAuthExtraDatas.FirstOrDefault(o => string.IsNullOrEmpty(o.ProviderUserId) && o.Provider == provider && o.Key == key);
            if (oauthExtraData == null && fCreate)
            {
                oauthExtraData = new OAuthExtraData {User = user, Entity = this, Provider = provider, ProviderUserId = "", Key = key};
                OAuthExtraDatas.Add(oauthExtraData);
            }
            return oauthExtraData;
        }
    }
}
