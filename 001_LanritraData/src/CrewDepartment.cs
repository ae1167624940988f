using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Runtime.Serialization;

namespace Lanritra.Data
{
    /// <summary>Entity model for CrewDepartments table.</summary>
    [Table("CrewDepartments")]
    [System.Diagnostics.DebuggerDisplay("CrewDepartment: {Name}")]
    public class CrewDepartment : INamedEntity<int>
    {
        /// <summary>
        /// Positions starts empty so positions can be added before the department is saved.
        /// </summary>
        public CrewDepartment()
        {
            Positions = new HashSet<CrewPosition>();
        }

        #region Columns

        [Key]
        public int Id { get; internal set; }

        /// <summary>
        /// Empty names are allowed but null is not. DisplayFormat keeps a blank field as an empty
        /// string instead of null.
        /// </summary>
        [Required(AllowEmptyStrings = true), DisplayFormat(ConvertEmptyStringToNull = false)]
        public string Name { get; set; }

        #endregion

        #region Associations

        /// <summary>Associatiedb.CrewDepartmentPositionsAssociation</summary>
        [IgnoreDataMember, JsonIgnore]
        [InverseProperty("Department")]
        public virtual ICollection<CrewPosition> Positions { get; private set; }

        /// <summary>
        /// Helper method to run a query that is strongly-typed to the CrewDepartment.Positions collection.  Because
        /// repeatedly storing collections in memory can be a memory and performance ticking time bomb, this is
        /// sometimes a better option than directly exposing the collection.
        /// </summary>
        public System.Linq.IQueryable<CrewPosition> QueryPositions(System.Data.Entity.DbContext db)
        {
            // This queries the database for the department's positions without relying on the
            // in-memory Positions collection.
            return db.QueryCollection(this, e => e.Positions);
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            // A display placeholder keeps debugger and string output readable for an unnamed
            // department built in code.
            return Name ?? "(null)";
        }

        #endregion
    }
}
