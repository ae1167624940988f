/*
 * Maps one access control list: the entity that owns it, a default access level, and the
 * collections, entries, invites and applications linked to it. Each linked set starts empty in the
 * constructor and is left out of data-contract and JSON output. Each set also has a Query method
 * that passes this list and a selector for that set to the context's QueryCollection helper, which
 * returns an IQueryable rather than the in-memory set.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.Web;
using System.Data.Entity;
using Newtonsoft.Json;

namespace Lanritra.Data
{
    [Table("AccessControlLists")]
    public class AccessControlList : IEntity<int>
    {
        /// <summary>
        /// Creating the sets here means a new, unsaved list can be enumerated or added to without
        /// null checks.
        /// </summary>
        public AccessControlList() : base()
        {
            this.Collections = new HashSet<Collection>();            
            this.AccessControlListEntries = new HashSet<AccessControlListEntry>();
            this.AccessInvites = new HashSet<AccessInvite>();
            this.Applications = new HashSet<Application>();
        }
        #region Instance Properties
        [Key]
        public int Id
        {
            get;
            // Only code in this assembly can assign the key.
            internal set;
        }
        public AccessType DefaultAccess
        {
            get;
            set;
        }
        [Required]
        public virtual Entity OwnerEntity
        {
            get;
            set;
        }
        /// <summary>
        /// InverseProperty ties this set to the Permissions property on Collection, so Entity
        /// Framework treats both sides as one relationship rather than two.
        /// </summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("Permissions")]
        public virtual ICollection<Collection> Collections
        {
            get;
            private set;
        }
        public IQueryable<Collection> QueryCollections(DbContext db)
        {
            return db.QueryCollection(this, e => e.Collections);
        }
        /// <summary>
        /// Paired with the AccessControlList property on each entry, which is required there, so
        /// every entry belongs to exactly one list.
        /// </summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("AccessControlList")]
        public virtual ICollection<AccessControlListEntry> AccessControlListEntries
        {
            get;
            private set;
        }
        public IQueryable<AccessControlListEntry> QueryAccessControlListEntries(DbContext db)
        {
            return db.QueryCollection(this, e => e.AccessControlListEntries);
        }
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("AccessControlList")]
        public virtual ICollection<AccessInvite> AccessInvites
        {
            get;
            private set;
        }
        public IQueryable<AccessInvite> QueryAccessInvites(DbContext db)
        {
            return db.QueryCollection(this, e => e.AccessInvites);
        }
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("Permissions")]
        public virtual ICollection<Application> Applications
        {
            get;
            private set;
        }
        public IQueryable<Application> QueryApplications(DbContext db)
        {
            return db.QueryCollection(this, e => e.Applications);
        }
        #endregion
    }
}
