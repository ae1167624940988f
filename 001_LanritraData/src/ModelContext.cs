/*
 * Entity Framework context for the application's data: it exposes the tables as DbSets, sets up
 * relationships and a full-text search store function, and wraps saving. Initialize migrates the
 * database to the latest version and then runs a bundled SQL script. The parameterless SaveChanges
 * goes through SaveChanges(bool), which stamps DateModified and retries once after loading
 * unloaded references that failed validation. Messaging helpers give each subject a single Thread,
 * add Messages to it and create one InboxMessage per recipient. Search helpers combine the
 * full-text function with type, ownership and deletion filters, and four getters cache their
 * lookup on the context instance.
 */
using CodeFirstStoreFunctions;
using Lanritra.Data.Migrations;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Data.Entity.Validation;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Mail;
using System.Text.RegularExpressions;
using System.Transactions;
using System.Web;
using LinqKit;
using LinqKit.Core;
using Lanritra.Data.Properties;
using Newtonsoft.Json.Schema;
using Utils;
using WebMatrix.WebData;

namespace Lanritra.Data
{
    public partial class ModelContext : DbContext {

        /// <summary>
        /// Shared setup for the constructor, so DateModified stamping is on by default for every
        /// new context.
        /// </summary>
        private void Constructor() {
            UpdateDateModified = true;
        }

        /// <summary>
        /// The "name=" form makes Entity Framework read the connection string called ModelContext
        /// from configuration.
        /// </summary>
        public ModelContext() : base("name=ModelContext") {
            Constructor();
        }

        public virtual DbSet<AwardCategory> AwardCategories { get; set; }
        public virtual DbSet<Interest> Interests { get; set; }
        public virtual DbSet<Skill> Skills { get; set; }
        public virtual DbSet<InstitutionMembership> InstitutionMemberships { get; set; }
        public virtual DbSet<AwardResult> AwardResults { get; set; }
        public virtual DbSet<Entity> Entities { get; set; }
        public virtual DbSet<User> Users { get; set; }
        public virtual DbSet<SocialMedium> SocialMediums { get; set; }
        public virtual DbSet<Collection> Collections { get; set; }
        public virtual DbSet<CollectionEntity> CollectionEntities { get; set; }
        public virtual DbSet<PledgeDrive> PledgeDrives { get; set; }
        public virtual DbSet<PledgeLevel> PledgeLevels { get; set; }
        public virtual DbSet<Pledge> Pledges { get; set; }
        public virtual DbSet<PledgeItem> PledgeItems { get; set; }
        public virtual DbSet<Keyword> Keywords { get; set; }
        public virtual DbSet<ScriptLocation> ScriptLocations { get; set; }
        public virtual DbSet<Loan> Loans { get; set; }
        public virtual DbSet<DistributionDeal> DistributionDeals { get; set; }
        public virtual DbSet<Channel> Channels { get; set; }
        public virtual DbSet<License> Licenses { get; set; }
        public virtual DbSet<InstitutionForm> InstitutionForms { get; set; }
        public virtual DbSet<InstitutionFormField> InstitutionFormFields { get; set; }
        public virtual DbSet<Language> Languages { get; set; }
        public virtual DbSet<AddressCountry> AddressCountries { get; set; }
        public virtual DbSet<AddressState> AddressStates { get; set; }
        public virtual DbSet<AddressCity> AddressCities { get; set; }
        public virtual DbSet<InterestCategory> InterestCategories { get; set; }
        public virtual DbSet<AddressContinent> AddressContinents { get; set; }
        public virtual DbSet<CrewPosition> CrewPositions { get; set; }
        public virtual DbSet<CrewDepartment> CrewDepartments { get; set; }
        public virtual DbSet<RoleHire> RoleHires { get; set; }
        public virtual DbSet<Role> Roles { get; set; }
        public virtual DbSet<Currency> Currencies { get; set; }
        public virtual DbSet<EntityKeyword> EntityKeywords { get; set; }
        public virtual DbSet<AwardEvent> AwardEvents { get; set; }
        public virtual DbSet<Institution.InstitutionKind> InstitutionKinds { get; set; }

        public virtual DbSet<Poll> Polls { get; set; }
        public virtual DbSet<Question> Questions { get; set; }
        public virtual DbSet<QuestionChoice> QuestionChoices { get; set; }
        public virtual DbSet<PollResponse> PollResponses { get; set; }
        public virtual DbSet<CrowdFundPoll> CrowdFundPolls { get; set; }

        public virtual DbSet<FAQ> FAQs { get; set; }
        public virtual DbSet<OAuthExtraData> OAuthExtraDatas { get; set; }
        public virtual DbSet<Genre> Genres { get; set; }

        public virtual DbSet<AccessControlListEntry> AccessControlListEntries { get; set; }
        public virtual DbSet<AccessControlList> AccessControlLists { get; set; }
        public virtual DbSet<AccessInvite> AccessInvites { get; set; }

        public virtual DbSet<Subtitle> Subtitles { get; set; }
        public virtual DbSet<Dub> Dubs { get; set; }

        public virtual DbSet<VideoView> VideoViews { get; set; }
        public virtual DbSet<RevenueReport> RevenueReports { get; set; }

        public virtual DbSet<EntityCinandoIds> EntityCinandoIds { get; set; }
        public virtual DbSet<FinanceItem> FinanceItems { get; set; }

        public virtual DbSet<Application> Applications { get; set; }

        public virtual DbSet<RatingSystem> RatingSystems { get; set; }
        public virtual DbSet<Rating> Ratings { get; set; }
        public virtual DbSet<ProjectRating> ProjectRatings { get; set; }


        public virtual DbSet<Message> Messages { get; set; }
        public virtual DbSet<Thread> Threads { get; set; }
        public virtual DbSet<InboxMessage> InboxMessages { get; set; }

        public virtual DbSet<EntityAdmin> EntityAdmins { get; set; }

        public virtual DbSet<PaymentMethod> PaymentMethods { get; set; }

        public virtual DbSet<Service> Services { get; set; }
        public virtual DbSet<BillingPackage> BillingPackages { get; set; }
        public virtual DbSet<Invoice> Invoices { get; set; }
        public virtual DbSet<Payment> Payments { get; set; }

        public virtual DbSet<StripeBankAccountCurrency> StripeBankAccountCurrencies { get; set; }

        public virtual DbSet<StorageServiceUsage> StorageServiceUsages { get; set; }
        public virtual DbSet<AssetDownload> AssetDownloads { get; set; }

        public virtual DbSet<Facility> Facilities { get; set; }
        public virtual DbSet<FacilityAddress> FacilityAddresses { get; set; }
        public virtual DbSet<Auditorium> Auditoriums { get; set; }
        public virtual DbSet<Device> Devices { get; set; }
        public virtual DbSet<X509Key> X509Keys { get; set; }
        public virtual DbSet<DeviceModel> DeviceModels { get; set; }
        public virtual DbSet<KDM> KDMs { get; set; }
        public virtual DbSet<FacilityGateway> FacilityGateways { get; set; }

        public virtual DbSet<TheaterDeliveryServiceFacility> TheaterDeliveryServiceFacilities { get; set; }

        public virtual DbSet<VideoFormat> VideoFormats { get; set; }

        public DbSet<Project> Projects { get; set; }
        public DbSet<Person> People { get; set; }
        public DbSet<Institution> Institutions { get; set; }
        public DbSet<Asset> Assets { get; set; }
        public DbSet<Part> Parts { get; set; }
        public DbSet<Membership> Memberships { get; set; }
        public DbSet<MembershipRole> MembershipRoles { get; set; }
        public DbSet<UnionBondApplication> UnionBondApplications { get; set; }
        public DbSet<InvestmentApplication> InvestmentApplications { get; set; }
        public DbSet<TaxCreditApplication> TaxCreditApplications { get; set; }
        public DbSet<Card> Cards { get; set; }
        public DbSet<BankAccount> BankAccounts { get; set; }
        public DbSet<ReceivingAccount> ReceivingAccounts { get; set; }
        public DbSet<DeliveryService> DeliveryServices { get; set; }
        public DbSet<TheaterDeliveryService> TheaterDeliveryServices { get; set; }
        public DbSet<StorageService> StorageServices { get; set; }
        public DbSet<StoragePackage> StoragePackages { get; set; }
        public DbSet<DeliveryPackage> DeliveryPackages { get; set; }
        public DbSet<TheaterDeliveryPackage> TheaterDeliveryPackages { get; set; }
        public DbSet<DistributionService> DistributionServices { get; set; }
        public DbSet<LicenseService> LicenseServices { get; set; }

        /// <summary>
        /// Shared zero-length array returned by UsersInRole for an unknown role. Arrays reject Add
        /// through ICollection&lt;T&gt; with NotSupportedException, so callers cannot add users to
        /// it.
        /// </summary>
        private static readonly User[] _emptyUsers = new User[0];
        /// <summary>
        /// Cache for GlobalAdmin, kept for the lifetime of this context instance.
        /// </summary>
        private User _admin;

        /// <summary>
        /// Runs once at startup rather than per request. Database.SetInitializer is static, so the
        /// migrate-to-latest initializer applies to every ModelContext. Initialize(force: false)
        /// runs it only if it has not already run in this app domain.
        /// </summary>
        public void Initialize() {
            var mig = new MigrateDatabaseToLatestVersion<ModelContext, Configuration>();
            Database.SetInitializer(mig);
            Database.Initialize(force: false);

            // All script batches run in one serializable transaction. If any batch throws,
            // scope.Complete is never reached and every batch already executed is rolled back.
            using (var scope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions {
                IsolationLevel = IsolationLevel.Serializable
            }))
            {
                // ExecuteSqlCommand does not understand the GO batch separator, so the script is
                // split on it. Blank pieces, such as the text after a trailing GO, are dropped so
                // that no empty command is sent.
                foreach (var sql in Resources.ElmahSql.Split(new[] { "GO" }, StringSplitOptions.RemoveEmptyEntries).Where(s => !string.IsNullOrWhiteSpace(s))) {
                    Debug.WriteLine(sql);
                    Database.ExecuteSqlCommand(sql);
                }
                scope.Complete();
            }
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder) {
            //Changing the cascade-delete default
            modelBuilder.Conventions.Remove<OneToManyCascadeDeleteConvention>();
            // With both cascade conventions removed, deleting a principal no longer deletes its
            // dependents by default. Dependent rows must be removed or re-pointed first, or the
            // database rejects the delete.
            modelBuilder.Conventions.Remove<ManyToManyCascadeDeleteConvention>();


            #region Security
            // Maps the User to MembershipRole many-to-many onto the existing webpages_UsersInRoles
            // join table, with UserId for the user side and RoleId for the role side.
            modelBuilder.Entity<User>()
                .HasMany(r=>r.MembershipRoles)
                .WithMany(u=>u.Users)
                .Map(m => {
                    m.ToTable("webpages_UsersInRoles");
                    m.MapRightKey("RoleId");
                    m.MapLeftKey("UserId");
                });
            // WithOptionalPrincipal makes the configured type (Person) the principal, so the
            // foreign key sits on User. The two RevenueReport mappings below follow the same rule:
            // DistributionService and LicenseService hold the key to RevenueReport.
            modelBuilder.Entity<Person>().HasOptional(x => x.User).WithOptionalPrincipal(u => u.Person);
            modelBuilder.Entity<RevenueReport>().HasOptional(x => x.DistributionService).WithOptionalPrincipal(u => u.RevenueReport);
            modelBuilder.Entity<RevenueReport>().HasOptional(x => x.LicenseService).WithOptionalPrincipal(u => u.RevenueReport);
            #endregion

            #region Phantom entities
            // Asset is the principal and the asset reached through Children holds the foreign key
            // to its Parent. Children is a single optional reference here, not a collection.
            modelBuilder.Entity<Asset>().HasOptional(x => x.Children).WithOptionalPrincipal(u => u.Parent);
            #endregion

            #region Theater Delivery Service related

            // OTos influencing the model, other proper setup exists through attributes
            modelBuilder.Entity<Facility>().HasOptional(f => f.Gateway).WithOptionalPrincipal(q => q.Facility);
            #endregion

            // Declares the row shape returned by the spSearchEntities store function. It has no
            // table of its own.
            modelBuilder.ComplexType<EntitiesSearchResult>();

            // Finds methods marked with DbFunction, such as spSearchEntities, and registers them
            // as store functions in the dbo schema.
            modelBuilder.Conventions.Add(new[] { new FunctionsConvention<ModelContext>("dbo") });
        }


        /// <summary>
        /// Declared without override, so it hides DbContext.SaveChanges. Only calls through a
        /// ModelContext-typed reference take the stamping and retry path; a call through a
        /// DbContext reference goes straight to the base method.
        /// </summary>
        public int SaveChanges() {
            return SaveChanges(true);
        }

        /// <summary>
        /// The only place that reaches base.SaveChanges. SaveChanges(bool) calls it after stamping
        /// DateModified, and again for the single retry.
        /// </summary>
        private int RawSaveChanges() {
            return base.SaveChanges();
        }

        /// <summary>
        /// When false, SaveChanges leaves DateModified as the caller set it. Useful for imports
        /// that must keep stored timestamps.
        /// </summary>
        public bool UpdateDateModified { get; set; }

        public int SaveChanges(bool handleErrors) {
            // Saved so the finally block can restore the caller's setting, even when validation
            // throws.
            bool wasDetectChanges = Configuration.AutoDetectChangesEnabled;
            try {
                //prevent optimistic concurrency exception due to relation updates
                ChangeTracker.DetectChanges();

                // Changes were detected once just above. Turning auto-detect off stops the
                // state-manager calls below and base.SaveChanges from scanning every tracked
                // entity again.
                Configuration.AutoDetectChangesEnabled = false;

                //automatically update the DateModified property
                if (UpdateDateModified) {
                    // Taken once, so every entity saved in this batch gets the same timestamp.
                    DateTimeOffset now = DateTimeOffset.UtcNow;
                    foreach (var entityEntry in ((IObjectContextAdapter)this).ObjectContext.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified)) {
                        // Relationship entries carry no entity object, so they are skipped.
                        if (entityEntry.IsRelationship) {
                            continue;
                        }

                        var entity = entityEntry.Entity as IHaveDateModified;
                        if (entity != null) {
                            entity.SetDateModified(now);
                            // Auto-detect is off, so the new DateModified value would not be
                            // noticed on an existing row. Marking the property modified puts it
                            // into the UPDATE. Added rows insert every column anyway.
                            if (entityEntry.State == EntityState.Modified)
                                entityEntry.SetModifiedProperty("DateModified");
                        }
                    }
                }

                // With handleErrors false, validation exceptions reach the caller as they are: no
                // reference loading, no retry and no combined message.
                if (!handleErrors)
                    return RawSaveChanges();

                try {
                    //4.3.1
                    return RawSaveChanges();
                }
                catch (DbEntityValidationException dbEx) {
                    //4.1
                    bool loaded = false;
                    // A validation failure on a reference navigation of a modified entity can come
                    // from the reference never having been loaded, not from a missing value. Each
                    // such unloaded reference is loaded so the retry validates the real related
                    // entity.
                    foreach (var err in dbEx.EntityValidationErrors) {
                        var entry = err.Entry;
                        if (entry.State == EntityState.Modified) {
                            foreach (var e in err.ValidationErrors) {
                                // Only failing properties that are reference navigations are
                                // loaded. Scalar properties are skipped.
                                var refEntity = entry.Member(e.PropertyName) as DbReferenceEntry;
                                if (refEntity != null && !refEntity.IsLoaded) {
                                    refEntity.Load();
                                    loaded = true;
                                }
                            }
                        }
                    }
                    // Nothing was loaded, so retrying would fail the same way. The errors are
                    // turned into one readable exception at once.
                    if (!loaded)
                        throw HandleDbEntityValidationException(dbEx);
                    // Exactly one retry. A second validation failure is reported, even if it now
                    // concerns different properties.
                    try {
                        return RawSaveChanges();
                    }
                    catch (DbEntityValidationException dbEx2) {
                        throw HandleDbEntityValidationException(dbEx2);
                    }
                }
            }
            finally {
                Configuration.AutoDetectChangesEnabled = wasDetectChanges;
            }
        }

        /// <summary>
        /// Flattens every entity and property error into one message while keeping the original as
        /// InnerException. For example, one failing Name on a Person gives the message Validation
        /// errors: followed by a new line and "Person.Name" : with the validator's text.
        /// </summary>
        static Exception HandleDbEntityValidationException(DbEntityValidationException dbEx) {
            var msg = "Validation errors:";
            foreach (var validationErrors in dbEx.EntityValidationErrors)
                foreach (var validationError in validationErrors.ValidationErrors)
                    msg += string.Format("\n\"{0}.{1}\" : {2}"
                        , validationErrors.Entry.Entity.GetType().Name
                        , validationError.PropertyName
                        , validationError.ErrorMessage);

            return new Exception(msg, dbEx);
        }

        /// <summary>
        /// Exact match on RoleName, evaluated by the database. Returns null when no role has that
        /// name.
        /// </summary>
        public MembershipRole FindRole(string name) {
            return MembershipRoles.FirstOrDefault(mr => mr.RoleName == name);
        }

        /// <summary>
        /// An unknown role gives the shared empty array instead of null, so callers can enumerate
        /// without a null check.
        /// </summary>
        public ICollection<User> UsersInRole(string roleName) {
            MembershipRole role = FindRole(roleName);
            if (role == null)
                return _emptyUsers;
            return role.Users;
        }

        /// <summary>
        /// Users in the role named "admin". Not cached: each read queries the role again.
        /// </summary>
        public ICollection<User> Admins
        {
            get
            {
                return UsersInRole("admin");
            }
        }

        public IEnumerable<MailAddress> AdminEmails
        {
            // Warning - enumeration required after query completes. Otherwise may encouter "There is already an open DataReader..." error.
            get
            {
                // Users with a missing or blank Email are skipped, so the sequence can be shorter
                // than Admins.
                return Admins.Where(admin => !string.IsNullOrWhiteSpace(admin.Email)).Select(admin => admin.EmailAddress);
            }
        }

        public User GlobalAdmin
        {
            // Resolves the account named "admin" through WebSecurity and loads it by id. A null
            // result is not cached, so it is looked up again on the next read.
            get { return _admin ?? (_admin = Users.Find(WebSecurity.GetUserId("admin"))); }
        }

        public IQueryable<AddressCity> GetSubordinatetTerritories(IEnumerable<AddressCity> cities) {
            // Passes AddressCities.Join(cities) to the IQueryable overload, so the containment
            // test runs in the database.
            return GetSubordinatetTerritories(AddressCities.Join(cities));
        }

        public IQueryable<AddressCity> GetSubordinatetTerritories(IQueryable<AddressCity> territories) {
            // Every place that lies within one of the given territories.
            return AddressCities.AsExpandable().Where(inner => territories.Any(outer => AddressCity.InTerritoryExpr2.Invoke(inner, outer)));
        }

        /// <summary>
        /// Only active facilities are returned. A null city applies no location filter, so every
        /// active facility comes back.
        /// </summary>
        public IQueryable<Facility> GetTheatersByCityId(AddressCity city) {
            var baseQ = Facilities.Where(f => f.IsActive);
            if (city != null) {
                // Builds, from expressions, the test "any of the facility's addresses has a City
                // matching AddressCity.InTerritoryExpr(city, false)", so the check is translated
                // into SQL instead of running in memory.
                baseQ = baseQ.Where(
                       ExpressionUtils.Any<Facility, FacilityAddress>(
                           ExpressionUtils.Expr<Facility, ICollection<FacilityAddress>>(f => f.Addresses),
                           ExpressionUtils.Of<FacilityAddress, AddressCity, bool>(AddressCity.InTerritoryExpr(city, false), addr => addr.City)));
            }
            return baseQ;
        }

        public IQueryable<Facility> GetTheatersByPostCode(string postCode) {
            // Inner join on addresses with exact PostalCode equality. A facility with two
            // addresses in the same post code appears twice, because the join yields one row per
            // matching address.
            return Facilities.Join(FacilityAddresses, f => f.Id, fa => fa.Facility.Id, (f, fa) => new { f, fa }).Where(fy => fy.f.IsActive && fy.fa.PostalCode == postCode).Select(fy => fy.f);
        }

        /// <summary>
        /// Threads are keyed by (SubjectType, SubjectId). A null subject yields null. Without
        /// create, a subject with no thread also yields null.
        /// </summary>
        public Thread GetThreadFor(ISubject subject, bool create = false) {
            if (subject == null)
                return null;

            //capturing the id and type will ensure that a) the id can be null in case the subject is not created yet (during creation), and
            //                                           b) that no 20 evil queries are issued for subitype discovery
            int id = subject.Id;
            var type = subject.SubjectType;
            // The query goes to the database, so a Thread added but not yet saved is not found.
            // Save between two create calls for the same subject, or two threads are added.
            var thread = Threads.FirstOrDefault(t => t.SubjectType == type && t.SubjectId == id);
            if (thread == null && create) {
                // Only added to the context. It is stored by the next SaveChanges; InsertMessage
                // saves it together with the message.
                thread = Threads.Add(new Thread {
                    SubjectId = id,
                    SubjectType = type
                });
            }

            return thread;
        }

        /// <summary>
        /// Dispatches on SubjectType to the matching set and loads the row with the thread's
        /// SubjectId. An unknown type throws.
        /// </summary>
        public ISubject GetSubject(Thread thread) {

            var id = thread.SubjectId;
            ISubject subject = null;

            switch (thread.SubjectType) {
                case SubjectType.License:
                    subject = Licenses.FirstOrDefault(l => l.Id == id);
                    break;
                case SubjectType.DistributionDeal:
                    subject = DistributionDeals.FirstOrDefault(l => l.Id == id);
                    break;
                case SubjectType.Application:
                    subject = Applications.FirstOrDefault(l => l.Id == id);
                    break;
                case SubjectType.EntityAdmin:
                    subject = EntityAdmins.FirstOrDefault(l => l.Id == id);
                    break;
                case SubjectType.RoleHire:
                    subject = RoleHires.FirstOrDefault(l => l.Id == id);
                    break;
                case SubjectType.AccessControlListEntry:
                    subject = AccessControlListEntries.FirstOrDefault(l => l.Id == id);
                    break;
                case SubjectType.RevenueReport:
                    subject = RevenueReports.FirstOrDefault(l => l.Id == id);
                    break;
                case SubjectType.InstitutionMembership:
                    subject = InstitutionMemberships.FirstOrDefault(l => l.Id == id);
                    break;
                case SubjectType.DeliveryService:
                    subject = DeliveryServices.FirstOrDefault(l => l.Id == id);
                    break;
                case SubjectType.TheaterDeliveryService:
                    subject = TheaterDeliveryServices.FirstOrDefault(l => l.Id == id);
                    break;
                case SubjectType.StorageService:
                    subject = StorageServices.FirstOrDefault(l => l.Id == id);
                    break;
                case SubjectType.Invoice:
                    subject = Invoices.FirstOrDefault(l => l.Id == id);
                    break;
                case SubjectType.Payment:
                    subject = Payments.FirstOrDefault(l => l.Id == id);
                    break;

                default:
                    throw new Exception("invalid thread subject type: " + thread.SubjectType);
            }

            // A missing row does not throw: the problem is reported through WebUtils.RaiseElmah
            // and null is returned, so callers must handle a null subject.
            if (subject == null) {
                var ex = new Exception(string.Format("no {0}/{1} subject for thread {2}", thread.SubjectType, thread.SubjectId, thread.Id));
                Utils.WebUtils.RaiseElmah(ex);
            }

            return subject;

        }

        /// <summary>
        /// Adds a message to the subject's thread, creating the thread if needed, plus one
        /// InboxMessage per recipient, and saves everything in one SaveChanges. When sentByOwner is
        /// null, the stored SentByOwner comes from subject.IsOwner(sender). The raw argument, null
        /// included, still decides IsIncoming below.
        /// </summary>
        public Message InsertMessage(ISubject subject, MessageType messageType, byte version, User sender, bool? sentByOwner = null, object extraData = null, string text = null, Collection attachmentCollection = null, IEnumerable<User> extraRecipients = null, IEnumerable<User> forceRecipients = null) {
            // The thread is keyed by the subject's Id, so the subject must already be saved and
            // have a real key.
            if (subject.Id == 0)
                throw new Exception("uninitialized subject");
            var thread = GetThreadFor(subject, create: true);
            var msg = Messages.Add(new Message {
                Type = messageType,
                Version = version,
                Text = text ?? "",
                Thread = thread,
                ExtraData = extraData.ToJson(),
                Sender = sender,
                SentByOwner = sentByOwner ?? subject.IsOwner(sender),
                AttachmentCollection = attachmentCollection
            });
#pragma warning disable 1587
            ///i wanted to to this using some lambda calculations instead, but lambda queries don't know about ienumerable.concat, and adding .AsQueryable() to it exceeds the expression limits in the parser
            ///         Apparently CollectionUtils.WhereNotNull is causing EF to hit the "too complex expression" limit. So need a workaround.
#pragma warning restore 1587
            IEnumerable<User> recipients = subject.Recipients.Concat(new []{ sender});
            if (forceRecipients != null)
                recipients = recipients.Concat(forceRecipients);
            if (extraRecipients != null)
                recipients = recipients.Concat(extraRecipients);

            var dateNow = DateTimeOffset.UtcNow;
      

            // Runs lazily when AddRange enumerates it. The sender's own copy gets DateRead set to
            // now, so it starts out read.
            var ims = recipients.WhereNotNull().Distinct().Select(
                        r => (new InboxMessage {
                            User = r,
                            UserId = r.Id,
                            Message = msg,
                            MessageId = msg.Id,
                            DateRead = sender == r ? dateNow : (DateTimeOffset?)null,
                            IsIncoming = sentByOwner.GetValueOrDefault() == subject.IsOwner(r) ? !sentByOwner.HasValue : true //hack
                        }));

            InboxMessages.AddRange(ims);
            // Goes through the ModelContext SaveChanges, so DateModified stamping and the
            // validation retry apply here.
            SaveChanges();

            return msg;
        }

        /// <summary>
        /// Adds inbox rows to an existing message for extraRecipients only. Nothing happens unless
        /// subject, message and extraRecipients are all non-null, and the message is returned
        /// either way.
        /// </summary>
        public Message UpdateMessage(ISubject subject, Message message, IEnumerable<User> extraRecipients = null)
        {
            if(subject != null && message != null)
            {
                if (extraRecipients != null)
                {
                    var sentByOwner = message.SentByOwner;
                    var sender = message.Sender;
                    var dateSend = message.DateCreated;

                    #pragma warning restore 1587
                    ///i wanted to to this using some lambda calculations instead, but lambda queries don't know about ienumerable.concat, and adding .AsQueryable() to it exceeds the expression limits in the parser
                    ///         Apparently CollectionUtils.WhereNotNull is causing EF to hit the "too complex expression" limit. So need a workaround.

                    var ims = extraRecipients.WhereNotNull().Distinct().Select(
                                r => (new InboxMessage
                                {
                                    User = r,
                                    UserId = r.Id,
                                    Message = message,
                                    MessageId = message.Id,
                                    DateRead = sender == r ? dateSend : (DateTimeOffset?)null,
                                    IsIncoming = !(sentByOwner == subject.IsOwner(r))
                                }));

                    InboxMessages.AddRange(ims);
                    SaveChanges();
                }
                
            }
            return message;
        }

        /// <summary>
        /// Marked as a store function so the convention registered in OnModelCreating maps it. The
        /// method body builds the call as an ObjectQuery, so the result stays composable with joins
        /// in QueryEntitites and QueryCollections.
        /// </summary>
        [DbFunction("FullTextEntitiesSearch", "spSearchEntities")]
        public IQueryable<EntitiesSearchResult> spSearchEntities(string query) {
            // A null or blank query throws ArgumentException before any SQL is built.
            if (query.IsNullOrWhiteSpace())
                throw new ArgumentException("query must not be empty", "query");

            // Turns the user text into prefix terms that must all match. Double quotes become
            // spaces so they cannot break the term quoting. For example, foo "bar baz becomes
            // "foo*" AND "bar*" AND "baz*".
            var parts = Regex.Split(query.Replace("\"", " "), @"\s+").Where(p => !string.IsNullOrWhiteSpace(p));
            query = parts.Select(p => "\"" + p + "*\"").Join(" AND ");
            var parameterName = "query";

            var queryParameter = new ObjectParameter(parameterName, query);
            // The function is addressed through the model container, named after this class, and
            // the search text is passed as a parameter, not spliced into the command.
            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<EntitiesSearchResult>("[" + GetType().Name + "]." + "[spSearchEntities](@query)", queryParameter);
        }

        StoragePackage _defaultStoragePackage;
        public StoragePackage DefaultStoragePackage {
            get {
                // Cached per context, including across later changes in the same context. Among
                // non-deleted packages flagged IsDefault, the lowest Id wins. A null result is not
                // cached and is queried again on the next read. The two getters below follow the
                // same rule.
                return _defaultStoragePackage ?? (_defaultStoragePackage = StoragePackages.Where(b => b.IsDefault && b.DateDeleted == null).OrderBy(b => b.Id).FirstOrDefault());
            }
        }

        DeliveryPackage _defaultDeliveryPackage;
        public DeliveryPackage DefaultDeliveryPackage {
            get {
                return _defaultDeliveryPackage ?? (_defaultDeliveryPackage = DeliveryPackages.Where(b => b.IsDefault && b.DateDeleted == null).OrderBy(b => b.Id).FirstOrDefault());
            }
        }

        TheaterDeliveryPackage _defaultTheaterDeliveryPackage;
        public TheaterDeliveryPackage DefaultTheaterDeliveryPackage {
            get {
                return _defaultTheaterDeliveryPackage ?? (_defaultTheaterDeliveryPackage = TheaterDeliveryPackages.Where(b => b.IsDefault && b.DateDeleted == null).OrderBy(b => b.Id).FirstOrDefault());
            }
        }

        /// <summary>
        /// Maps an EntityType to its typed set. Any other type throws, which also applies to a
        /// single-type call from QueryEntitites.
        /// </summary>
        public IQueryable<Entity> Set(EntityType type) {
            switch (type) {
                case EntityType.Asset:
                    return Assets;
                case EntityType.Institution:
                    return Institutions;
                case EntityType.Person:
                    return People;
                case EntityType.Project:
                    return Projects;
                default:
                    throw new Exception("unsupported entity type: " + type);
            }
        }

        /// <summary>
        /// With no types, all non-Asset entities are searched. With several, Contains becomes an IN
        /// filter over Entities. With exactly one, the typed set from Set is used. Deleted entities
        /// are always excluded and ProfileAsset is loaded eagerly.
        /// </summary>
        public IQueryable<Entity> QueryEntitites(User user, string substr, EntityType[] type = null, bool mystuff = false) {
            IQueryable<Entity> baseQ;
            if (type.IsNullOrEmpty()) {
                baseQ = Entities.Where(e => e.Type != EntityType.Asset);
            }
            else if (type.Length > 1) {
                baseQ = Entities.Where(e => type.Contains(e.Type));
            }
            else {
                baseQ = Set(type[0]);
            }

            IQueryable<Entity> q = baseQ.Include(p => p.ProfileAsset).Where(p => p.DateDeleted == null);

            if (!string.IsNullOrWhiteSpace(substr)) {
                var entities = spSearchEntities(substr);
                // An inner join, so entities the full-text search did not match are dropped.
                // Results come best rank first, and newest first among equal ranks.
                q = q.Join(entities, en => en.Id, s => s.KEY, (en, s) => new { en, RANK = s.RANK })
                     .OrderByDescending(a => a.RANK)
                     .ThenByDescending(o => o.en.DateCreated)
                     .Select(a => a.en);
            }
            else {
                q = q.OrderByDescending(o => o.DateCreated);
            }
            // user is dereferenced only when mystuff is true, so it may be null otherwise. Admins
            // see everything even with mystuff set.
            if (mystuff && !user.IsAdmin) {
                q = q.Where(Entity.IsAdministeredByExpr<Entity>(user));
            }

            return q;
        }

        /// <summary>
        /// Deleted collections are always excluded, and a null or empty type array means every
        /// CollectionType.
        /// </summary>
        public IQueryable<Collection> QueryCollections(User user, string substr, CollectionType[] type = null, bool mystuff = false) {
            var baseQ = Collections.Where(c => c.DateDeleted == null);
            if (!type.IsNullOrEmpty()) {
                baseQ = baseQ.Where(e => type.Contains(e.Type));
            }


            IQueryable<Collection> q = baseQ;

            if (!string.IsNullOrWhiteSpace(substr)) {
                var entities = spSearchEntities(substr);
                // A collection matches when the search matched one of its entities, and the best
                // rank among them orders it.
                q = q.Select(en => new { en, RANK = en.Entities.Join(entities, ce => ce.EntityId, s => s.KEY, (ce, s) => (int?)s.RANK).Max() })
                     .Where(a => a.RANK != null)
                     .OrderByDescending(a => a.RANK)
                     .ThenByDescending(o => o.en.DateCreated)
                     .Select(a => a.en);
            }
            else {
                q = q.OrderByDescending(o => o.DateCreated);
            }
            if (mystuff && !user.IsAdmin) {
                // Outside admins, mystuff narrows the results to collections whose Creator is this
                // user.
                q = q.Where(c=>c.Creator.Id == user.Id);
            }

            return q;
        }

        /// <summary>
        /// Exact match on the string Id. Returns null when no currency has that id.
        /// </summary>
        public Currency GetCurrency(string id) {
            return Currencies.FirstOrDefault(c => c.Id == id);
        }
    }
}
