/*
 * License entity stored in the Licenses table: it links a buyer institution, a required project
 * and creator, and an optional seller, with pricing, status and dates. It holds collections of
 * channels, territories, distribution deals, revenue reports and services. Static methods build
 * LINQ expression predicates for database-side filtering, composed with the ExpressionUtils
 * helpers Of, And, Or and Not. Instance members answer the same questions in memory for the
 * ISubject, virtual-collection and primary-admin interfaces. The seller is resolved in order: the
 * explicit Seller, then buyers of distribution deals, then the project itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Utils;
using static Utils.ExpressionUtils;

namespace Lanritra.Data
{
    [Table("Licenses")]
    public class License : IEntity<int>, ISubject, ILicense, IVirtualCollectionContainer, IPrimaryAdmin
    {
        /// <summary>
        /// Built once by the static constructor and shared by every instance; GetVirtualCollections
        /// returns this same array rather than a copy.
        /// </summary>
        protected static readonly VirtualCollection[] __rgVirtualConnections;

        /// <summary>
        /// New instances start with empty sets, so GetSellers, GetService and the Query helpers can
        /// enumerate the collections before anything is added.
        /// </summary>
        public License()
        {
            Channels = new HashSet<Channel>();
            Territories = new HashSet<AddressCity>();
            DistributionDeals = new HashSet<DistributionDeal>();
            RevenueReports = new HashSet<RevenueReport>();
            LicenseServices = new HashSet<LicenseService>();
        }

        [Key]
        public int Id { get; internal set; }

        public string Description { get; set; }

        public decimal? Amount { get; set; }

        public DateTimeOffset DateStarts { get; set; }

        public DateTimeOffset DateExpires { get; set; }

        public double? FilmSplitPercentage { get; set; }

        public decimal? UnitPrice { get; set; }

        /// <summary>
        /// Filled by the database, so values set in code are not written on insert.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public DateTimeOffset DateCreated { get; internal set; }

        public DateTimeOffset? DateStatusChanged { get; set; }

        public bool Exclusive { get; set; }

        public LicenseStatus Status { get; set; }

        public string OrderUri { get; set; }

        public RevenueReportType? ReportFrequency { get; set; }

        public virtual Institution Buyer { get; set; }

        [JsonIgnore]
        [IgnoreDataMember]
        [InverseProperty("Licenses")]
        public virtual ICollection<Channel> Channels { get; private set; }
        /// <summary>
        /// Each Query method hands this instance and a selector for one collection to the context's
        /// QueryCollection, giving a query that callers can narrow further.
        /// </summary>
        public IQueryable<Channel> QueryChannels(DbContext db) => db.QueryCollection(this, e => e.Channels);

        [Required]
        public virtual User Creator { get; set; }

        [JsonIgnore]
        [IgnoreDataMember]
        [InverseProperty("Licenses")]
        public virtual ICollection<AddressCity> Territories { get; private set; }
        public IQueryable<AddressCity> QueryTerritories(DbContext db) => db.QueryCollection(this, e => e.Territories);

        public virtual User StatusChangedBy { get; set; }

        [JsonIgnore]
        [IgnoreDataMember]
        [InverseProperty("Licenses")]
        public virtual ICollection<DistributionDeal> DistributionDeals { get; private set; }
        public IQueryable<DistributionDeal> QueryDistributionDeals(DbContext db) => db.QueryCollection(this, e => e.DistributionDeals);

        [Required]
        public virtual Project Project { get; set; }

        public virtual Collection DocumentCollection { get; set; }

        public virtual Entity Seller { get; set; }

        [JsonIgnore]
        [IgnoreDataMember]
        [InverseProperty("License")]
        public virtual ICollection<RevenueReport> RevenueReports { get; private set; }
        public IQueryable<RevenueReport> QueryRevenueReports(DbContext db) => db.QueryCollection(this, e => e.RevenueReports);

        public virtual Currency Currency { get; set; }

        public virtual ReceivingAccount ReceivingAccount { get; set; }

        [JsonIgnore]
        [IgnoreDataMember]
        [InverseProperty("License")]
        public virtual ICollection<LicenseService> LicenseServices { get; private set; }
        public IQueryable<LicenseService> QueryLicenseServices(DbContext db) => db.QueryCollection(this, e => e.LicenseServices);

        /// <summary>
        /// Explicit Seller wins. If there are no deals, or no deal has a buyer, the project is the
        /// seller. Otherwise the result is the buyers of offer-eligible deals, which can be empty
        /// when every deal with a buyer is ineligible.
        /// </summary>
        public IEnumerable<Entity> GetSellers()
        {
            if (Seller != null) return new[] { Seller };
            else if (DistributionDeals == null || !DistributionDeals.Any(d => d.Buyer != null)) return new[] { Project };
            else return DistributionDeals.Where(d => d.IsEligibleForOffer() && d.Buyer != null).Select(d => d.Buyer);
        }

        /// <summary>
        /// A null user gets a constant false and an admin a constant true, so neither needs a join.
        /// Otherwise the institution-admin predicate is applied to each license's Buyer.
        /// </summary>
        public static Expression<Func<License, bool>> UserCanEditInstitutionExpr(User user)
        {
            if (user == null) return e => false;
            if (user.IsAdmin) return e => true;

            return Institution.IsAdministeredByExpr(user)
                .Of<License, Institution, bool>(d => d.Buyer);
        }

        /// <summary>
        /// With no seller given, the result is just the Seller column. Otherwise, when Seller is
        /// null, it falls back to the first deal whose buyer has the given entity's Id, so the
        /// result is either Seller, that entity, or null.
        /// </summary>
        public static Expression<Func<License, Entity>> GetSeller(Entity seller)
        {
            if (seller == null) return d => d.Seller;
            else return d => d.Seller ?? d.DistributionDeals.AsQueryable().Where(dd => dd.Buyer.Id == seller.Id).Select(dd => dd.Buyer).FirstOrDefault();
        }

        /// <summary>
        /// With institution left null, only the explicit Seller column is checked against the user.
        /// </summary>
        public static Expression<Func<License, bool>> UserCanEditSellerExpr(User user, Institution institution = null)
        {
            if (user == null) return e => false;
            if (user.IsAdmin) return e => true;

            return Entity.IsAdministeredByExpr<Entity>(user).Of<License, Entity, bool>(GetSeller(institution));
        }

        /// <summary>
        /// True when the user administers the buyer, or the seller as resolved by GetSeller for the
        /// given institution.
        /// </summary>
        public static Expression<Func<License, bool>> UserCanEditBuyerOrSellerExpr(User user, Institution institution)
        {
            if (user == null) return e => false;
            if (user.IsAdmin) return e => true;

            Expression<Func<License, Institution>> buyer = Expr((License d) => d.Buyer);
            return Institution.IsAdministeredByExpr(user).Of<License, Institution, bool>(buyer).Or(
                Entity.IsAdministeredByExpr<Entity>(user).Of<License, Entity, bool>(GetSeller(institution))
            );
        }

        /// <summary>
        /// True when any of the license's territories overlaps the given territory under
        /// AddressCity.OverlapsExpr.
        /// </summary>
        public static Expression<Func<License, bool>> InTerritoryExpr(AddressCity territory)
        {
            Expression<Func<License, ICollection<AddressCity>>> terr = Expr((License license) => license.Territories);
            return terr.Any(AddressCity.OverlapsExpr(territory));
        }

        /// <summary>
        /// The institution's Id is captured into both sides. The seller side matches the explicit
        /// Seller or, when that is null, a deal whose buyer has this Id.
        /// </summary>
        public static Expression<Func<License, bool>> IsBuyerOrSellerExpr(Institution institution)
        {
            Expression<Func<Entity, bool>> entityIdMatch = Expr((Entity e) => e.Id == institution.Id);
            Expression<Func<License, Entity>> buyer = Expr((License b) => (Entity)b.Buyer);
            Expression<Func<License, bool>> byBuyer = entityIdMatch.Of<License, Entity, bool>(buyer);
            Expression<Func<License, bool>> bySeller = entityIdMatch.Of<License, Entity, bool>(GetSeller(institution));
            return byBuyer.Or(bySeller);
        }

        /// <summary>
        /// The project is passed as the entity for GetSeller, so this matches licenses whose Seller
        /// is the project, or with no Seller and a deal bought by an entity with the project's Id.
        /// </summary>
        public static Expression<Func<License, bool>> IsSellerExpr(Project project)
        {
            Expression<Func<Entity, bool>> entityIdMatch = Expr((Entity e) => e.Id == project.Id);
            return entityIdMatch.Of<License, Entity, bool>(GetSeller(project));
        }

        /// <summary>
        /// Three alternatives, OR-ed together: no Seller and the user administers the buyer of any
        /// deal; a Seller set and administered by the user; no deals at all and the user
        /// administers the project. Deal eligibility is not checked here.
        /// </summary>
        public static Expression<Func<License, bool>> IsEffectiveSeller(User user)
        {
            Expression<Func<License, Project>> licenseProject = Expr((License l) => l.Project);
            Expression<Func<DistributionDeal, Institution>> buyer = Expr((DistributionDeal l) => l.Buyer);
            Expression<Func<License, IQueryable<DistributionDeal>>> distrDeals = Expr((License l) => l.DistributionDeals.AsQueryable());
            // Holds when Seller is set; negated for the deal-buyer branch.
            Expression<Func<License, bool>> buyerIsSellerIsNull = license => license.Seller != null;
            Expression<Func<License, Entity>> sellerOrNull = Expr((License l) => l.Seller);

            Expression<Func<License, bool>> bySellerIsAdminOfDdBuyer =
                buyerIsSellerIsNull.Not().And(Utils.ExpressionUtils.Any(Institution.IsAdministeredByExpr(user).Of<DistributionDeal, Institution, bool>(buyer))
                    .Of<License, IQueryable<DistributionDeal>, bool>(distrDeals));

            Expression<Func<License, bool>> bySellerIsAdmin = buyerIsSellerIsNull.And(
                Entity.IsAdministeredByExpr<Entity>(user).Of<License, Entity, bool>(sellerOrNull));

            // Holds when the license has any distribution deal; its negation gates the project
            // branch.
            Expression<Func<License, bool>> buyerIsNull = license => license.DistributionDeals.AsQueryable().Any();

            Expression<Func<License, bool>> byProjectAdmin = buyerIsNull.Not()
                .And(Utils.ExpressionUtils.Of<License, Project, bool>(Lanritra.Data.Project.IsAdministeredByExpr(user), licenseProject));

            return bySellerIsAdminOfDdBuyer.Or(bySellerIsAdmin).Or(byProjectAdmin);
        }

        /// <summary>
        /// In-memory counterpart of the expressions above, using GetSellers.
        /// </summary>
        public bool IsSeller(User user) => GetSellers().Any(user.IsAdminOf);

        /// <summary>
        /// Returns the first service not yet tied to a revenue report, or null when every service
        /// has one or there are none.
        /// </summary>
        public LicenseService GetService() => LicenseServices.FirstOrDefault(s => s.RevenueReport == null);

        #region ISubject
        SubjectType ISubject.SubjectType => SubjectType.License;

        bool ISubject.IsOwner(User user) => IsSeller(user);

        string ISubject.SubjectTitle
        {
            get
            {
                // Only built when an explicit Seller exists; otherwise the title is null.
                if (Seller != null) return Buyer.DisplayName + " licensing " + Project.Name;
                else return null;
            }
        }

        public IEnumerable<User> Recipients
        {
            get
            {
                // Project admins come first, then admins of each seller. When GetSellers falls
                // back to the project, its admins appear twice, so the sequence can hold
                // duplicates.
                IEnumerable<User> result = Project.EffectiveAdmins.Concat(GetSellers().SelectMany(e => e.EffectiveAdmins));
                // Buyer admins are left out in the MoneySentToEscrowNullReceivingAccount status
                // and when there is no buyer.
                if (Status != LicenseStatus.MoneySentToEscrowNullReceivingAccount && Buyer != null) result = result.Concat(Buyer.EffectiveAdmins);
                return result;
            }
        }

        public bool Blocking => false;

        bool ISubject.CanPerformActions(User user)
        {
            // After a counter-offer or sent material only the buyer acts; after approval either
            // side can act; in any status not named here only sellers act.
            if (Status == LicenseStatus.OfferCountered || Status == LicenseStatus.MaterialSent) return user.IsAdminOf(Buyer);
            else if (Status == LicenseStatus.OfferApproved) return user.IsAdminOf(Buyer) || GetSellers().Any(user.IsAdminOf);
            else if (Status == LicenseStatus.PaperworkUploaded)
            {
                // The first asset in the paperwork collection decides whose turn it is. With no
                // asset uploaded yet, nobody can act.
                Asset uploadedDocument = DocumentCollection.Assets.FirstOrDefault();
                if(uploadedDocument == null) return false;

                // If a buyer admin uploaded it, the seller responds; otherwise the buyer does.
                if (uploadedDocument.Creator.IsAdminOf(Buyer)) return IsSeller(user);
                else return user.IsAdminOf(Buyer);
            }
            else return GetSellers().Any(user.IsAdminOf);
        }

        public IEnumerable<VirtualCollection> GetVirtualCollections()
        {
            return __rgVirtualConnections;
        }
        #endregion

        /// <summary>
        /// Registers one virtual collection, named Paperwork, of document type and bound to
        /// DocumentCollection.
        /// </summary>
        static License()
        {
            __rgVirtualConnections = new[] {
            VirtualCollection.Create<License>(a => a.DocumentCollection, "Paperwork", CollectionType.Document, true)
            };
        }

        /// <summary>
        /// Open excludes Cancelled, MoneySentToEscrow and Expired. Deletable excludes Cancelled,
        /// MoneySentToEscrow and MoneyTransferred, so an expired license can still be deleted.
        /// </summary>
        public static readonly Expression<Func<License, bool>> IsOpenExpr = e => e.Status != LicenseStatus.Cancelled && e.Status != LicenseStatus.MoneySentToEscrow && e.Status != LicenseStatus.Expired;
        public static readonly Expression<Func<License, bool>> CanDeleteExpr = e => e.Status != LicenseStatus.Cancelled && e.Status != LicenseStatus.MoneySentToEscrow && e.Status != LicenseStatus.MoneyTransferred;

        /// <summary>
        /// A license stays eligible for an offer until it moves into any of these later or closed
        /// statuses.
        /// </summary>
        public static readonly Expression<Func<License, bool>> IsEligibleForOfferExpr = e => e.Status != LicenseStatus.Cancelled &&
            e.Status != LicenseStatus.MaterialSent &&
            e.Status != LicenseStatus.MoneySentToEscrow &&
            e.Status != LicenseStatus.MoneyTransferred &&
            e.Status != LicenseStatus.OfferApproved &&
            e.Status != LicenseStatus.PaperworkUploaded;

        /// <summary>
        /// Reports are allowed only once material is accepted or the license has expired.
        /// </summary>
        public static readonly Expression<Func<License, bool>> IsEligibleForReportExpr = e => e.Status == LicenseStatus.MaterialAccepted || e.Status == LicenseStatus.Expired;

        /// <summary>
        /// Needs either a split percentage or a unit price, and an expiry date no more than one
        /// year in the past. A license that expired eleven months ago passes; one that expired
        /// thirteen months ago does not. DbFunctions.AddYears only works when translated to SQL, so
        /// this expression must run as a database query.
        /// </summary>
        public static readonly Expression<Func<License, bool>> ValidForReportPaymentExpr = e => (e.FilmSplitPercentage.HasValue || e.UnitPrice.HasValue) &&
                                                                                DateTimeOffset.Compare(DbFunctions.AddYears((DateTimeOffset?)e.DateExpires, 1).Value,
                                                                                    DateTimeOffset.UtcNow) >= 0;

        /// <summary>
        /// The creator is always the primary admin, whatever the seller or buyer is.
        /// </summary>
        public User GetPrimaryAdmin()
        {
            return Creator;
        }

        /// <summary>
        /// Buyer admins and any resolved seller's admins may view details.
        /// </summary>
        public bool CanViewDetail(User user) => user.IsAdminOf(Buyer) || IsSeller(user);
    }
}
