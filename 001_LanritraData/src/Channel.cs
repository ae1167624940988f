using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Runtime.Serialization;

namespace Lanritra.Data
{
    /// <summary>Entity model for Channels table.</summary>
    [System.Diagnostics.DebuggerDisplay("Channel: {Name}")]
    [Table("Channels")]
    public class Channel : INamedEntity<int>
    {
        /// <summary>
        /// Collections are created empty so related items can be added to a new, unsaved channel
        /// without a null check.
        /// </summary>
        public Channel()
        {
            // Entity Framework can swap these for its own collections when loading, which is why
            // the properties are virtual and have private setters.
            Licenses = new HashSet<License>();
            DistributionDeals = new HashSet<DistributionDeal>();
            AvailableForProjects = new HashSet<Project>();
        }

        #region Columns

        [Key]
        public int Id { get; internal set; }

        /// <summary>
        /// Null is rejected on validation but an empty string is allowed. DisplayFormat stops model
        /// binding from turning a blank field into null, which would then fail validation.
        /// </summary>
        [Required(AllowEmptyStrings = true), DisplayFormat(ConvertEmptyStringToNull = false)]
        public string Name { get; set; }

        #endregion

        #region Associations

        /// <summary>Associatiedb.ChannelLicensesAssociation</summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("Channels")]
        public virtual ICollection<License> Licenses { get; private set; }

        /// <summary>
        /// Helper method to run a query that is strongly-typed to the Channel.Licenses collection.  Because
        /// repeatedly storing collections in memory can be a memory and performance ticking time bomb, this is
        /// sometimes a better option than directly exposing the collection.
        /// </summary>
        public System.Linq.IQueryable<License> QueryLicenses(System.Data.Entity.DbContext db)
        {
            // This builds a database query over the related licences. It does not load or rely on
            // the in-memory Licenses collection.
            return db.QueryCollection(this, e => e.Licenses);
        }

        /// <summary>Associatiedb.DistributionDealChannelsAssociation</summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("Channels")]
        public virtual ICollection<DistributionDeal> DistributionDeals { get; private set; }

        /// <summary>
        /// Helper method to run a query that is strongly-typed to the Channel.DistributionDeals collection.  Because
        /// repeatedly storing collections in memory can be a memory and performance ticking time bomb, this is
        /// sometimes a better option than directly exposing the collection.
        /// </summary>
        public System.Linq.IQueryable<DistributionDeal> QueryDistributionDeals(System.Data.Entity.DbContext db)
        {
            return db.QueryCollection(this, e => e.DistributionDeals);
        }

        /// <summary>Associatiedb.ProjectAvailableChannelsAssociation</summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("AvailableChannels")]
        public virtual ICollection<Project> AvailableForProjects { get; private set; }

        /// <summary>
        /// Helper method to run a query that is strongly-typed to the Channel.AvailableForProjects collection.  Because
        /// repeatedly storing collections in memory can be a memory and performance ticking time bomb, this is
        /// sometimes a better option than directly exposing the collection.
        /// </summary>
        public System.Linq.IQueryable<Project> QueryAvailableForProjects(System.Data.Entity.DbContext db)
        {
            return db.QueryCollection(this, e => e.AvailableForProjects);
        }

        #endregion

        #region Methods

        /// <summary>
        /// This can return null, because a channel built in code has no Name until one is set.
        /// CrewDepartment.ToString substitutes "(null)" instead.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        #endregion
    }
}
