/*
 * Defines a named keyword linked to entities through EntityKeyword rows, with Name used both for
 * the debugger view and as its string form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Utils;
using Utils.Identifiers;


namespace Lanritra.Data
{
    [Table("Keywords")]
    [System.Diagnostics.DebuggerDisplay("Keyword: {Name}")]
    public class Keyword : INamedEntity<int>
    {
        public Keyword()
        {
            // Empty set so links can be added to an unsaved keyword; the private setter keeps the
            // set from being replaced.
            this.EntityKeywords  = new HashSet<EntityKeyword>();
        }

        [Key]
        public int                                  Id { get; internal set; }

        /// <summary>
        /// this should be a lower cased string only consisitng of letters (no space, numbers or punctuation)
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        [DisplayFormat(ConvertEmptyStringToNull = false)]
        public String                               Name { get; set; }

        #region Relationships

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Keyword")]
        public virtual ICollection<EntityKeyword>   EntityKeywords { get; private set; }
        public IQueryable<EntityKeyword> QueryEntityKeywords( DbContext db )
        {
            // Delegates to QueryCollection, passing this keyword and the EntityKeywords selector.
            return db.QueryCollection( this, e => e.EntityKeywords );
        }
        #endregion

        /// <summary>
        /// Returns Name as is, so an unset name yields null.
        /// </summary>
        public override String ToString()
        {
            return Name;
        }
    }
}
