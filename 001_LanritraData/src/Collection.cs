using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Runtime.Serialization;
using Utils;
using LinqKit;

namespace Lanritra.Data
{
    /// <summary>Entity model for Collections table.</summary>
    [System.Diagnostics.DebuggerDisplay("Collection: {Name}")]
    [Table("Collections")]
    public class Collection : INamedEntity<int>, IHaveDateDeleted
    {
        /// <summary>
        /// Every association set starts empty. AddEntity, NextSequence and the sorted views read
        /// Entities directly and need it to be non-null.
        /// </summary>
        public Collection()
        {
            // Description has no Required attribute, so this gives new collections an empty string
            // rather than null.
            this.Description = "";

            Entities = new HashSet<CollectionEntity>();
            Entities1 = new HashSet<Entity>();
            Entities2 = new HashSet<Entity>();
            Projects = new HashSet<Project>();
            Projects1 = new HashSet<Project>();
            DistributionDeals = new HashSet<DistributionDeal>();
            Licenses = new HashSet<License>();
            Entities3 = new HashSet<Entity>();
            VideoViews = new HashSet<VideoView>();
            RevenueReports = new HashSet<RevenueReport>();
            UnionBondApplications = new HashSet<UnionBondApplication>();
            UnionBondApplications1 = new HashSet<UnionBondApplication>();
            UnionBondApplications2 = new HashSet<UnionBondApplication>();
            InvestmentApplications = new HashSet<InvestmentApplication>();
            InvestmentApplications1 = new HashSet<InvestmentApplication>();
            InvestmentApplications2 = new HashSet<InvestmentApplication>();
            Projects2 = new HashSet<Project>();
            TaxCreditApplications = new HashSet<TaxCreditApplication>();
            TaxCreditApplications1 = new HashSet<TaxCreditApplication>();
            TaxCreditApplications2 = new HashSet<TaxCreditApplication>();
            DeliveryServices = new HashSet<DeliveryService>();
            StorageServices = new HashSet<StorageService>();
            AssetDownloads = new HashSet<AssetDownload>();
            TheaterDeliveryServices = new HashSet<TheaterDeliveryService>();
            TheaterDeliveryServices1 = new HashSet<TheaterDeliveryService>();
        }

        #region Columns

        [Key]
        public int Id { get; internal set; }

        [Required(AllowEmptyStrings = true), DisplayFormat(ConvertEmptyStringToNull = false)]
        public string Name { get; set; }

        /// <summary>
        /// The database fills this column. Values assigned in code are not written, and Entity
        /// Framework reads the stored value back after insert.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public DateTimeOffset DateCreated { get; internal set; }

        public string Description { get; set; }

        public CollectionType Type { get; set; }

        /// <summary>
        /// This is stored as plain text. Nothing here parses or checks its format.
        /// </summary>
        public string Settings { get; set; }

        /// <summary>
        /// A null value means the collection is live. Setting a time marks it deleted without
        /// removing the row.
        /// </summary>
        public DateTimeOffset? DateDeleted { get; set; }

        #endregion

        #region Associations

        /// <summary>Associatiedb.Entity_CollectionAssociation</summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("Collection")]
        public virtual ICollection<CollectionEntity> Entities { get; private set; }

        /// <summary>
        /// Helper method to run a query that is strongly-typed to the Collection.Entities collection.  Because
        /// repeatedly storing collections in memory can be a memory and performance ticking time bomb, this is
        /// sometimes a better option than directly exposing the collection.
        /// </summary>
        public System.Linq.IQueryable<CollectionEntity> QueryEntities(System.Data.Entity.DbContext db)
        {
            return db.QueryCollection(this, e => e.Entities);
        }

        /// <summary>Associatiedb.Entity_Collection1Association</summary>
        [Required]
        public virtual User Creator { get; set; }

        /// <summary>Associatiedb.Entity_Collection2Association</summary>
        public virtual AccessControlList Permissions { get; set; }

        /// <summary>Associatiedb.LegalDocumentCollectionAssociation</summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("LegalDocumentCollection")]
        public virtual ICollection<Entity> Entities1 { get; private set; }

        /// <summary>
        /// Helper method to run a query that is strongly-typed to the Collection.Entities1 collection.  Because
        /// repeatedly storing collections in memory can be a memory and performance ticking time bomb, this is
        /// sometimes a better option than directly exposing the collection.
        /// </summary>
        public System.Linq.IQueryable<Entity> QueryEntities1(System.Data.Entity.DbContext db)
        {
            return db.QueryCollection(this, e => e.Entities1);
        }

        /// <summary>Associatiedb.RoleHireDocumentCollectionAssociation</summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("RoleHireDocumentCollection")]
        public virtual ICollection<Entity> Entities2 { get; private set; }

        /// <summary>
        /// Helper method to run a query that is strongly-typed to the Collection.Entities2 collection.  Because
        /// repeatedly storing collections in memory can be a memory and performance ticking time bomb, this is
        /// sometimes a better option than directly exposing the collection.
        /// </summary>
        public System.Linq.IQueryable<Entity> QueryEntities2(System.Data.Entity.DbContext db)
        {
            return db.QueryCollection(this, e => e.Entities2);
        }

        /// <summary>Associatiedb.StoryDocumentCollectionAssociation</summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("StoryDocumentCollection")]
        public virtual ICollection<Project> Projects { get; private set; }

        /// <summary>
        /// Helper method to run a query that is strongly-typed to the Collection.Projects collection.  Because
        /// repeatedly storing collections in memory can be a memory and performance ticking time bomb, this is
        /// sometimes a better option than directly exposing the collection.
        /// </summary>
        public System.Linq.IQueryable<Project> QueryProjects(System.Data.Entity.DbContext db)
        {
            return db.QueryCollection(this, e => e.Projects);
        }

        /// <summary>Associatiedb.LicensingDocumentCollectionAssociation</summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("LicensingDocumentCollection")]
        public virtual ICollection<Project> Projects1 { get; private set; }

        /// <summary>
        /// Helper method to run a query that is strongly-typed to the Collection.Projects1 collection.  Because
        /// repeatedly storing collections in memory can be a memory and performance ticking time bomb, this is
        /// sometimes a better option than directly exposing the collection.
        /// </summary>
        public System.Linq.IQueryable<Project> QueryProjects1(System.Data.Entity.DbContext db)
        {
            return db.QueryCollection(this, e => e.Projects1);
        }

        /// <summary>Associatiedb.DocumentCollectionAssociation</summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("DocumentCollection")]
        public virtual ICollection<DistributionDeal> DistributionDeals { get; private set; }

        /// <summary>
        /// Helper method to run a query that is strongly-typed to the Collection.DistributionDeals collection.  Because
        /// repeatedly storing collections in memory can be a memory and performance ticking time bomb, this is
        /// sometimes a better option than directly exposing the collection.
        /// </summary>
        public System.Linq.IQueryable<DistributionDeal> QueryDistributionDeals(System.Data.Entity.DbContext db)
        {
            return db.QueryCollection(this, e => e.DistributionDeals);
        }

        /// <summary>Associatiedb.DocumentCollectionAssociation1</summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("DocumentCollection")]
        public virtual ICollection<License> Licenses { get; private set; }

        /// <summary>
        /// Helper method to run a query that is strongly-typed to the Collection.Licenses collection.  Because
        /// repeatedly storing collections in memory can be a memory and performance ticking time bomb, this is
        /// sometimes a better option than directly exposing the collection.
        /// </summary>
        public System.Linq.IQueryable<License> QueryLicenses(System.Data.Entity.DbContext db)
        {
            return db.QueryCollection(this, e => e.Licenses);
        }

        /// <summary>Associatiedb.PrivateVideoCollectionAssociation</summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("PrivateVideoCollection")]
        public virtual ICollection<Entity> Entities3 { get; private set; }

        /// <summary>
        /// Helper method to run a query that is strongly-typed to the Collection.Entities3 collection.  Because
        /// repeatedly storing collections in memory can be a memory and performance ticking time bomb, this is
        /// sometimes a better option than directly exposing the collection.
        /// </summary>
        public System.Linq.IQueryable<Entity> QueryEntities3(System.Data.Entity.DbContext db)
        {
            return db.QueryCollection(this, e => e.Entities3);
        }

        /// <summary>Associatiedb.VideoView_CollectionAssociation</summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("Collection")]
        public virtual ICollection<VideoView> VideoViews { get; private set; }

        /// <summary>
        /// Helper method to run a query that is strongly-typed to the Collection.VideoViews collection.  Because
        /// repeatedly storing collections in memory can be a memory and performance ticking time bomb, this is
        /// sometimes a better option than directly exposing the collection.
        /// </summary>
        public System.Linq.IQueryable<VideoView> QueryVideoViews(System.Data.Entity.DbContext db)
        {
            return db.QueryCollection(this, e => e.VideoViews);
        }

        /// <summary>Associatiedb.ReportCollectionAssociation</summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("ReportCollection")]
        public virtual ICollection<RevenueReport> RevenueReports { get; private set; }

        /// <summary>
        /// Helper method to run a query that is strongly-typed to the Collection.RevenueReports collection.  Because
        /// repeatedly storing collections in memory can be a memory and performance ticking time bomb, this is
        /// sometimes a better option than directly exposing the collection.
        /// </summary>
        public System.Linq.IQueryable<RevenueReport> QueryRevenueReports(System.Data.Entity.DbContext db)
        {
            return db.QueryCollection(this, e => e.RevenueReports);
        }

        /// <summary>Associatiedb.DistributionContractCollectionAssociation</summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("DistributionContractCollection")]
        public virtual ICollection<UnionBondApplication> UnionBondApplications { get; private set; }

        /// <summary>
        /// Helper method to run a query that is strongly-typed to the Collection.UnionBondApplications collection.  Because
        /// repeatedly storing collections in memory can be a memory and performance ticking time bomb, this is
        /// sometimes a better option than directly exposing the collection.
        /// </summary>
        public System.Linq.IQueryable<UnionBondApplication> QueryUnionBondApplications(System.Data.Entity.DbContext db)
        {
            return db.QueryCollection(this, e => e.UnionBondApplications);
        }

        /// <summary>Associatiedb.ShootingScheduleCollectionAssociation</summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("ShootingScheduleCollection")]
        public virtual ICollection<UnionBondApplication> UnionBondApplications1 { get; private set; }

        /// <summary>
        /// Helper method to run a query that is strongly-typed to the Collection.UnionBondApplications1 collection.  Because
        /// repeatedly storing collections in memory can be a memory and performance ticking time bomb, this is
        /// sometimes a better option than directly exposing the collection.
        /// </summary>
        public System.Linq.IQueryable<UnionBondApplication> QueryUnionBondApplications1(System.Data.Entity.DbContext db)
        {
            return db.QueryCollection(this, e => e.UnionBondApplications1);
        }

        /// <summary>Associatiedb.IncDocsCollectionAssociation</summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("IncDocsCollection")]
        public virtual ICollection<UnionBondApplication> UnionBondApplications2 { get; private set; }

        /// <summary>
        /// Helper method to run a query that is strongly-typed to the Collection.UnionBondApplications2 collection.  Because
        /// repeatedly storing collections in memory can be a memory and performance ticking time bomb, this is
        /// sometimes a better option than directly exposing the collection.
        /// </summary>
        public System.Linq.IQueryable<UnionBondApplication> QueryUnionBondApplications2(System.Data.Entity.DbContext db)
        {
            return db.QueryCollection(this, e => e.UnionBondApplications2);
        }

        /// <summary>Associatiedb.DistributionContractCollectionAssociation1</summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("DistributionContractCollection")]
        public virtual ICollection<InvestmentApplication> InvestmentApplications { get; private set; }

        /// <summary>
        /// Helper method to run a query that is strongly-typed to the Collection.InvestmentApplications collection.  Because
        /// repeatedly storing collections in memory can be a memory and performance ticking time bomb, this is
        /// sometimes a better option than directly exposing the collection.
        /// </summary>
        public System.Linq.IQueryable<InvestmentApplication> QueryInvestmentApplications(System.Data.Entity.DbContext db)
        {
            return db.QueryCollection(this, e => e.InvestmentApplications);
        }

        /// <summary>Associatiedb.ShootingScheduleCollectionAssociation1</summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("ShootingScheduleCollection")]
        public virtual ICollection<InvestmentApplication> InvestmentApplications1 { get; private set; }

        /// <summary>
        /// Helper method to run a query that is strongly-typed to the Collection.InvestmentApplications1 collection.  Because
        /// repeatedly storing collections in memory can be a memory and performance ticking time bomb, this is
        /// sometimes a better option than directly exposing the collection.
        /// </summary>
        public System.Linq.IQueryable<InvestmentApplication> QueryInvestmentApplications1(System.Data.Entity.DbContext db)
        {
            return db.QueryCollection(this, e => e.InvestmentApplications1);
        }

        /// <summary>Associatiedb.IncDocsCollectionAssociation1</summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("IncDocsCollection")]
        public virtual ICollection<InvestmentApplication> InvestmentApplications2 { get; private set; }

        /// <summary>
        /// Helper method to run a query that is strongly-typed to the Collection.InvestmentApplications2 collection.  Because
        /// repeatedly storing collections in memory can be a memory and performance ticking time bomb, this is
        /// sometimes a better option than directly exposing the collection.
        /// </summary>
        public System.Linq.IQueryable<InvestmentApplication> QueryInvestmentApplications2(System.Data.Entity.DbContext db)
        {
            return db.QueryCollection(this, e => e.InvestmentApplications2);
        }

        /// <summary>Associatiedb.FundingCollectionAssociation</summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("FundingCollection")]
        public virtual ICollection<Project> Projects2 { get; private set; }

        /// <summary>
        /// Helper method to run a query that is strongly-typed to the Collection.Projects2 collection.  Because
        /// repeatedly storing collections in memory can be a memory and performance ticking time bomb, this is
        /// sometimes a better option than directly exposing the collection.
        /// </summary>
        public System.Linq.IQueryable<Project> QueryProjects2(System.Data.Entity.DbContext db)
        {
            return db.QueryCollection(this, e => e.Projects2);
        }

        /// <summary>Associatiedb.DistributionContractCollectionAssociation2</summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("DistributionContractCollection")]
        public virtual ICollection<TaxCreditApplication> TaxCreditApplications { get; private set; }

        /// <summary>
        /// Helper method to run a query that is strongly-typed to the Collection.TaxCreditApplications collection.  Because
        /// repeatedly storing collections in memory can be a memory and performance ticking time bomb, this is
        /// sometimes a better option than directly exposing the collection.
        /// </summary>
        public System.Linq.IQueryable<TaxCreditApplication> QueryTaxCreditApplications(System.Data.Entity.DbContext db)
        {
            return db.QueryCollection(this, e => e.TaxCreditApplications);
        }

        /// <summary>Associatiedb.ShootingScheduleCollectionAssociation2</summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("ShootingScheduleCollection")]
        public virtual ICollection<TaxCreditApplication> TaxCreditApplications1 { get; private set; }

        /// <summary>
        /// Helper method to run a query that is strongly-typed to the Collection.TaxCreditApplications1 collection.  Because
        /// repeatedly storing collections in memory can be a memory and performance ticking time bomb, this is
        /// sometimes a better option than directly exposing the collection.
        /// </summary>
        public System.Linq.IQueryable<TaxCreditApplication> QueryTaxCreditApplications1(System.Data.Entity.DbContext db)
        {
            return db.QueryCollection(this, e => e.TaxCreditApplications1);
        }

        /// <summary>Associatiedb.IncDocsCollectionAssociation2</summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("IncDocsCollection")]
        public virtual ICollection<TaxCreditApplication> TaxCreditApplications2 { get; private set; }

        /// <summary>
        /// Helper method to run a query that is strongly-typed to the Collection.TaxCreditApplications2 collection.  Because
        /// repeatedly storing collections in memory can be a memory and performance ticking time bomb, this is
        /// sometimes a better option than directly exposing the collection.
        /// </summary>
        public System.Linq.IQueryable<TaxCreditApplication> QueryTaxCreditApplications2(System.Data.Entity.DbContext db)
        {
            return db.QueryCollection(this, e => e.TaxCreditApplications2);
        }

        /// <summary>Associatiedb.Delivery_CollectionAssociation</summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("Collection")]
        public virtual ICollection<DeliveryService> DeliveryServices { get; private set; }

        /// <summary>
        /// Helper method to run a query that is strongly-typed to the Collection.DeliveryServices collection.  Because
        /// repeatedly storing collections in memory can be a memory and performance ticking time bomb, this is
        /// sometimes a better option than directly exposing the collection.
        /// </summary>
        public System.Linq.IQueryable<DeliveryService> QueryDeliveryServices(System.Data.Entity.DbContext db)
        {
            return db.QueryCollection(this, e => e.DeliveryServices);
        }

        /// <summary>Associatiedb.Storage_CollectionAssociation</summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("Collection")]
        public virtual ICollection<StorageService> StorageServices { get; private set; }

        /// <summary>
        /// Helper method to run a query that is strongly-typed to the Collection.StorageServices collection.  Because
        /// repeatedly storing collections in memory can be a memory and performance ticking time bomb, this is
        /// sometimes a better option than directly exposing the collection.
        /// </summary>
        public System.Linq.IQueryable<StorageService> QueryStorageServices(System.Data.Entity.DbContext db)
        {
            return db.QueryCollection(this, e => e.StorageServices);
        }

        /// <summary>Associatiedb.AssetDownload_CollectionAssociation</summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("Collection")]
        public virtual ICollection<AssetDownload> AssetDownloads { get; private set; }

        /// <summary>
        /// Helper method to run a query that is strongly-typed to the Collection.AssetDownloads collection.  Because
        /// repeatedly storing collections in memory can be a memory and performance ticking time bomb, this is
        /// sometimes a better option than directly exposing the collection.
        /// </summary>
        public System.Linq.IQueryable<AssetDownload> QueryAssetDownloads(System.Data.Entity.DbContext db)
        {
            return db.QueryCollection(this, e => e.AssetDownloads);
        }

        /// <summary>Associatiedb.Parent_CollectiondbAssetAssociation</summary>
        public virtual Asset Parent { get; set; }

        /// <summary>Associatiedb.ProjectionistDocumentsAssociation</summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("ProjectionistDocuments")]
        public virtual ICollection<TheaterDeliveryService> TheaterDeliveryServices { get; private set; }

        /// <summary>
        /// Helper method to run a query that is strongly-typed to the Collection.TheaterDeliveryServices collection.  Because
        /// repeatedly storing collections in memory can be a memory and performance ticking time bomb, this is
        /// sometimes a better option than directly exposing the collection.
        /// </summary>
        public System.Linq.IQueryable<TheaterDeliveryService> QueryTheaterDeliveryServices(System.Data.Entity.DbContext db)
        {
            return db.QueryCollection(this, e => e.TheaterDeliveryServices);
        }

        /// <summary>Associatiedb.DeliverablesAssociation</summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("Deliverables")]
        public virtual ICollection<TheaterDeliveryService> TheaterDeliveryServices1 { get; private set; }

        /// <summary>
        /// Helper method to run a query that is strongly-typed to the Collection.TheaterDeliveryServices1 collection.  Because
        /// repeatedly storing collections in memory can be a memory and performance ticking time bomb, this is
        /// sometimes a better option than directly exposing the collection.
        /// </summary>
        public System.Linq.IQueryable<TheaterDeliveryService> QueryTheaterDeliveryServices1(System.Data.Entity.DbContext db)
        {
            return db.QueryCollection(this, e => e.TheaterDeliveryServices1);
        }

        #endregion

        #region Methods

        /// <summary>
        /// This appends a link row to Entities. If no sequence is given, it goes after the current
        /// highest sequence, e.g. existing 0, 1, 4 gives 5. The HashSet compares link objects, so
        /// adding the same entity twice is not caught here. Because the key is the collection and
        /// entity pair, the second link fails when saved.
        /// </summary>
        public CollectionEntity AddEntity(Entity entity, short? sequence = null)
        {
            var ce = new CollectionEntity
             {
                 Collection = this,
                 Entity = entity,
                 Sequence = sequence.HasValue ? (short)sequence : NextSequence,
             };
            Entities.Add(ce);
            return ce;
        }

        /// <summary>
        /// This gives the entities consecutive sequences in enumeration order, starting at the
        /// supplied value or at NextSequence. For example, with a highest sequence of 2 and three
        /// entities, they get 3, 4 and 5. An empty sequence adds nothing.
        /// </summary>
        public void AddEntities(IEnumerable<Entity> entities, short? sequence = null)
        {
            if (!sequence.HasValue)
                sequence = NextSequence;

            foreach (Entity entity in entities)
            {
                AddEntity(entity, sequence);
                // The addition is done as int and cast back to short. In an unchecked context, a
                // value past 32767 wraps to -32768.
                sequence = (short?)(sequence + 1);
            }
        }

        /// <summary>
        /// Next available CollectionEntity.Sequence# for this Collection, for inserting a new child Entity.
        /// </summary>
        public short NextSequence
        {
            // Only links currently in memory are counted. If Entities was not loaded from the
            // database, the result can collide with stored sequences. Empty gives 0. With a
            // maximum of 32767, the short cast wraps to -32768.
            get { return Entities.IsNullOrEmpty() ? (short)0 : (short)(Entities.Max(ce => ce.Sequence) + 1); }
        }
        #endregion

        /// <summary>
        /// Deleted entities are filtered out before the type filter, so only live assets are
        /// returned. The order follows the HashSet and is not the Sequence order; use SortedAssets
        /// for ordered output.
        /// </summary>
        public IEnumerable<Asset> Assets
        {
            get { return Entities.Select(e => e.Entity).WhereNotDeleted().OfType<Asset>(); }
        }

        /// <summary>
        /// With a context, this queries the database. Passing null falls back to the links already
        /// in memory. Both paths share one ordering: Sequence ascending, then newest entity first
        /// when sequences tie.
        /// </summary>
        public IQueryable<CollectionEntity> QuerySortedEntities(ModelContext db)
        {
            var q = (db != null) ? QueryEntities(db) : Entities.AsQueryable();
            // The secondary sort makes the order stable when sequences repeat, for example several
            // entities added with the same explicit sequence.
            return q.OrderBy(ce => ce.Sequence).ThenByDescending(ce => ce.Entity.DateCreated);
        }

        private IEnumerable<CollectionEntity> SortedEntities
        {
            // This is the in-memory counterpart of QuerySortedEntities and uses the same ordering
            // rule, so both views agree.
            get { return Entities.OrderBy(ce => ce.Sequence).ThenByDescending(ce => ce.Entity.DateCreated); }
        }

        public IEnumerable<Asset> SortedAssets
        {
            // Filtering happens after sorting, so the surviving assets keep their Sequence order.
            get { return SortedEntities.Select(ce => ce.Entity).WhereNotDeleted().OfType<Asset>(); }
        }
    }
}
