/*
 * Groups interests under a named category and maps the one-to-many link from Interest through its
 * Category property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Utils.Identifiers;


namespace Lanritra.Data
{
    [Table("InterestCategories")]
    public class InterestCategory : INamedEntity<int>
    {
        public InterestCategory()
        {
            // Starts with an empty set so interests can be added to a new category before it is
            // saved; the private setter stops callers from replacing the set.
            this.Interests  = new HashSet<Interest>();
        }

        [Key]
        public int                                  Id { get; internal set; }

        [Required(AllowEmptyStrings = true)]
        [DisplayFormat(ConvertEmptyStringToNull = false)]
        public String                               Name { get; set; }

        #region Relationships

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Category")]
        public virtual ICollection<Interest>        Interests { get; private set; }
        public IQueryable<Interest> QueryInterests( DbContext db )
        {
            // Delegates to the QueryCollection extension, passing this category and the Interests
            // selector.
            return db.QueryCollection( this, e => e.Interests );
        }
        #endregion
    }
}
