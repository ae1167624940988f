/*
 * Entity Framework entity, mapped to the DistributionDeals table, for a deal that distributes a
 * project through a buyer institution. Static expression predicates over Status and dates let
 * callers filter deals inside database queries. Instance members answer permission questions by
 * comparing a user with the project's admins and the buyer's admins. Each navigation collection
 * starts empty and has a matching Query method that reads it through a DbContext. The ISubject
 * members choose notification recipients and who may act next, based on the current Status.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

using Newtonsoft.Json;

using Utils;

namespace Lanritra.Data
{
    [Table("DistributionDeals")]
    public class DistributionDeal : IEntity<int>, ISubject, ILicense, IVirtualCollectionContainer, IPrimaryAdmin
    {
        /// <summary>
        /// Registers DocumentCollection as a document-type virtual collection named "Paperwork";
        /// GetVirtualCollections hands out this one shared array for every instance.
        /// </summary>
        protected static readonly VirtualCollection[] __rgVirtualConnections =
        {
            VirtualCollection.Create<DistributionDeal>
            (
                a => a.DocumentCollection,
                "Paperwork",
                CollectionType.Document,
                true
            )
        };

        /// <summary>
        /// These predicates are expressions, not delegates, so LINQ to Entities can translate them
        /// into SQL; open means the status is none of the three terminal ones.
        /// </summary>
        public static readonly Expression<Func<DistributionDeal, bool>> IsOpenExpr = deal =>
        deal.Status != LicenseStatus.Cancelled &&
        deal.Status != LicenseStatus.Completed &&
        deal.Status != LicenseStatus.ExpiredWithoutPaperwork;

        /// <summary>
        /// Unlike IsOpenExpr, a deal that expired without paperwork can still be deleted, while one
        /// in MoneySentToEscrowNullReceivingAccount cannot.
        /// </summary>
        public static readonly Expression<Func<DistributionDeal, bool>> CanDeleteExpr = deal =>
        deal.Status != LicenseStatus.Cancelled &&
        deal.Status != LicenseStatus.Completed &&
        deal.Status != LicenseStatus.MoneySentToEscrowNullReceivingAccount;

        /// <summary>
        /// Excludes deals that already have an offer pending, countered or approved, as well as
        /// cancelled, completed or escrowed ones.
        /// </summary>
        public static readonly Expression<Func<DistributionDeal, bool>> IsEligibleForOfferExpr = deal =>
        deal.Status != LicenseStatus.Cancelled &&
        deal.Status != LicenseStatus.OfferPending &&
        deal.Status != LicenseStatus.Completed &&
        deal.Status != LicenseStatus.MoneySentToEscrowNullReceivingAccount &&
        deal.Status != LicenseStatus.OfferCountered &&
        deal.Status != LicenseStatus.OfferApproved;

        public static readonly Expression<Func<DistributionDeal, bool>> IsEligibleForReportExpr =
            deal => deal.Status == LicenseStatus.MaterialSent ||
                deal.Status == LicenseStatus.ExpiredWithoutPaperwork;

        /// <summary>
        /// A deal needs a split percentage or a unit price, and it must either never expire or have
        /// expired less than a year ago. For example, a deal that expired 11 months ago passes and
        /// one that expired 13 months ago fails. DbFunctions.AddYears keeps the date arithmetic in
        /// the database, and the .Value is only reached when DateExpires has a value.
        /// </summary>
        public static readonly Expression<Func<DistributionDeal, bool>> ValidForReportPaymentExpr =
            deal => (deal.FilmSplitPercentage.HasValue || deal.UnitPrice.HasValue) &&
                (!deal.DateExpires.HasValue || DateTimeOffset.Compare(DbFunctions.AddYears(deal.DateExpires, 1).Value, DateTimeOffset.UtcNow) >= 0);

        public DistributionDeal()
        {
            // Collections start empty, so a new deal that has not been saved can be filled without
            // null checks.
            Channels = new HashSet<Channel>();
            Territories = new HashSet<AddressCity>();

            Licenses = new HashSet<License>();

            RevenueReports = new HashSet<RevenueReport>();
            DistributionServices = new HashSet<DistributionService>();
        }

        [System.ComponentModel.DataAnnotations.Key]
        public int Id { get; internal set; }

        public string Description { get; set; }

        public decimal? Amount { get; set; }

        public DateTimeOffset? DateStarts { get; set; }
        public DateTimeOffset? DateExpires { get; set; }

        public Double? FilmSplitPercentage { get; set; }
        public decimal? UnitPrice { get; set; }

        /// <summary>
        /// The database fills this value, so values assigned in code are not written on insert.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public DateTimeOffset DateCreated { get; internal set; }

        public DateTimeOffset? DateStatusChanged { get; set; }

        public bool Exclusive { get; set; }

        public LicenseStatus Status { get; set; }

        public string OrderUri { get; set; }

        public RevenueReportType? ReportFrequency { get; set; }
        public bool Blocking { get; set; }

        public virtual Institution Buyer { get; set; }

        [System.ComponentModel.DataAnnotations.Required]
        public virtual Project Project { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("DistributionDeals")]
        public virtual ICollection<Channel> Channels { get; private set; }
        /// <summary>
        /// Returns an IQueryable over the deal's channels, so callers can filter before anything is
        /// loaded; the other Query methods follow the same pattern.
        /// </summary>
        public IQueryable<Channel> QueryChannels(DbContext db) =>
            db.QueryCollection(this, (DistributionDeal e) => e.Channels);

        [System.Runtime.Serialization.IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("DistributionDeals")]
        public virtual ICollection<AddressCity> Territories { get; private set; }
        public IQueryable<AddressCity> QueryTerritories(DbContext db) =>
            db.QueryCollection(this, (DistributionDeal e) => e.Territories);

        [System.ComponentModel.DataAnnotations.Required]
        public virtual User Creator { get; set; }

        public virtual User StatusChangedBy { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("DistributionDeals")]
        public virtual ICollection<License> Licenses { get; private set; }
        public IQueryable<License> QueryLicenses(DbContext db) =>
            db.QueryCollection(this, (DistributionDeal e) => e.Licenses);

        public virtual Collection DocumentCollection { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("DistributionDeal")]
        public virtual ICollection<RevenueReport> RevenueReports { get; private set; }
        public IQueryable<RevenueReport> QueryRevenueReports(DbContext db) =>
            db.QueryCollection(this, (DistributionDeal e) => e.RevenueReports);

        public virtual ReceivingAccount ReceivingAccount { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("DistributionDeal")]
        public virtual ICollection<DistributionService> DistributionServices { get; private set; }
        public IQueryable<DistributionService> QueryDistributionServices(DbContext db) =>
            db.QueryCollection(this, (DistributionDeal e) => e.DistributionServices);

        /// <summary>
        /// True when any of the deal's territories overlaps the given one, with
        /// AddressCity.OverlapsExpr composed into the collection test.
        /// </summary>
        public static Expression<Func<DistributionDeal, bool>> InTerritoryExpr(AddressCity territory) =>
            ExpressionUtils.Expr((DistributionDeal deal) => deal.Territories).Any(AddressCity.OverlapsExpr(territory));

        /// <summary>
        /// A null user matches no deal and an admin matches every deal. Otherwise the
        /// institution-admin predicate is applied to the deal's Buyer, so the result stays
        /// translatable.
        /// </summary>
        public static Expression<Func<DistributionDeal, bool>> UserCanEditBuyerExpr(User user)
        {
            if (user == null)
                return e => false;
            else if (user.IsAdmin)
                return e => true;
            else
            {
                var administersExpr = Institution.IsAdministeredByExpr(user);
                var buyerExpr = ExpressionUtils.Expr((DistributionDeal d) => d.Buyer);

                return administersExpr.Of(buyerExpr);
            }
        }

        /// <summary>
        /// The seller is any admin of the deal's project; user must not be null.
        /// </summary>
        public bool IsSeller(User user) => user.IsAdminOf(Project);

        /// <summary>
        /// The current service is the first one not yet tied to a revenue report; the result is
        /// null when every service has a report or there are none.
        /// </summary>
        public DistributionService GetService() => DistributionServices.FirstOrDefault(s => s.RevenueReport == null);

        #region ISubject

        SubjectType ISubject.SubjectType => SubjectType.DistributionDeal;

        bool ISubject.IsOwner(User user) => IsSeller(user);

        /// <summary>
        /// The title is null when no buyer is set.
        /// </summary>
        string ISubject.SubjectTitle => Buyer == null ? null : Buyer.DisplayName + " distribution of " + Project.Name;

        public IEnumerable<User> Recipients
        {
            get
            {
                // Project admins are always notified. Buyer admins are added unless the status is
                // MoneySentToEscrowNullReceivingAccount or there is no buyer.
                var ret = Project.EffectiveAdmins;

                if (Status != LicenseStatus.MoneySentToEscrowNullReceivingAccount && Buyer != null)
                    return ret.Concat(Buyer.EffectiveAdmins);
                else
                    return ret;
            }
        }

        bool ISubject.CanPerformActions(User user)
        {
            // A countered offer or sent material waits on the buyer, or on the seller if there is
            // no buyer. An approved offer lets either side act. For uploaded paperwork, the side
            // that did not upload the first asset acts, so at least one asset must exist. Any
            // other status leaves action to the seller.
            if (Status == LicenseStatus.OfferCountered || Status == LicenseStatus.MaterialSent)
                return Buyer != null ? user.IsAdminOf(Buyer) : IsSeller(user);
            else if (Status == LicenseStatus.OfferApproved)
                return IsSeller(user) || Buyer != null && user.IsAdminOf(Buyer);
            else if (Status == LicenseStatus.PaperworkUploaded)
                return DocumentCollection.Assets.First().Creator.IsAdminOf(Buyer) ? IsSeller(user) : user.IsAdminOf(Buyer);
            else
                return IsSeller(user);
        }

        #endregion

        public IEnumerable<VirtualCollection> GetVirtualCollections() => __rgVirtualConnections;

        public User GetPrimaryAdmin() => Creator;

        /// <summary>
        /// user must not be null.
        /// </summary>
        public bool CanViewDetail(User user) => IsSeller(user) || user.IsAdminOf(Buyer);
    }
}
