/*
 * Entity Framework entity for a crew position, stored in the CrewPositions table. Each position
 * belongs to a CrewDepartment and owns a set of Role rows that point back through Role.Crew.
 * QueryRoles hands that Roles relation to db.QueryCollection.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Lanritra.Data
{
    [Table("CrewPositions")]
    [DebuggerDisplay("CrewPosition: {Name}")]
    public class CrewPosition : INamedEntity<int>
    {
        /// <summary>
        /// Starts Roles as an empty set, so a new, untracked position can take roles without a null
        /// check.
        /// </summary>
        public CrewPosition()
        {
            Roles = new HashSet<Role>();
        }

        [Key]
        public int Id { get; internal set; }

        /// <summary>
        /// Required but may be empty; ConvertEmptyStringToNull = false keeps "" from being turned
        /// into null, and Description below follows the same rule.
        /// </summary>
        [Required(AllowEmptyStrings = true),
            DisplayFormat(ConvertEmptyStringToNull = false)]
        public string Name { get; set; }

        [Required(AllowEmptyStrings = true),
            DisplayFormat(ConvertEmptyStringToNull = false)]
        public string Description { get; set; }

        /// <summary>
        /// Validation rejects keys longer than 10 characters; null passes, since no Required
        /// attribute is present.
        /// </summary>
        [StringLength(10)]
        public string SourceKey { get; set; }

        #region 1-m Role

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Crew")]
        public virtual ICollection<Role> Roles { get; private set; }

        public IQueryable<Role> QueryRoles(DbContext db)
        {
            return db.QueryCollection(this, (CrewPosition e) => e.Roles);
        }

        #endregion

        #region m-1

        public virtual CrewDepartment Department { get; set; }

        #endregion

        #region Misc Methods

        /// <summary>
        /// Formats as Id, an underscore, then Name; Id 7 with a null name gives "7_(null)".
        /// </summary>
        public override string ToString()
        {
            return Id + "_" + (Name ?? "(null)");
        }

        #endregion
    }
}
