/*
 * Defines a language keyed by a fixed three-character id, with a display name and an optional
 * two-character code. It maps four inverse relationships: people listing it among their languages,
 * projects using it as an original language, and subtitles and dubs in it. Each relationship has a
 * matching Query method that hands this language and the navigation selector to QueryCollection.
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
    [Table("Languages")]
    public class Language : INamedEntity<String>
    {
        public Language()
        {
            // All four sets start empty so links can be added before loading or saving; the
            // private setters keep callers from replacing them.
            this.People             = new HashSet<Person>();
            this.ProjectOriginals   = new HashSet<Project>();
            this.Subtitles          = new HashSet<Subtitle>();
            this.Dubs               = new HashSet<Dub>();
        }

        /// <summary>
        /// The caller supplies this primary key; the length limits admit exactly three characters,
        /// stored in a fixed-length char column.
        /// </summary>
        [Key]
        [Required(AllowEmptyStrings = true)]
        [DisplayFormat(ConvertEmptyStringToNull = false)]
        [StringLength(3, MinimumLength = 3)]
        [Column(TypeName="char")]
        public String               Id { get; set; }

        /// <summary>
        /// Empty names are accepted and kept empty; null fails validation.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        [DisplayFormat(ConvertEmptyStringToNull = false)]
        public String               Name { get; set; }

        // The language id used in en-us (i.e. fr-fr, fr-ca both use id 'fr' while Id is fra)
        [StringLength(2, MinimumLength = 2)]
        [Column(TypeName="nchar")]
        public String               Code2 { get; set; }

        #region Relationships

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Languages")]
        public virtual ICollection<Person>          People { get; private set; }
        public IQueryable<Person> QueryPeople( DbContext db )
        {
            return db.QueryCollection( this, e => e.People );
        }

        /// <summary>
        /// Pairs with Project.OriginalLanguages rather than with a Language property, as Subtitles
        /// and Dubs do.
        /// </summary>
        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("OriginalLanguages")]
        public virtual ICollection<Project>         ProjectOriginals { get; private set; }
        public IQueryable<Project> QueryProjectOriginals( DbContext db )
        {
            return db.QueryCollection( this, e => e.ProjectOriginals );
        }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Language")]
        public virtual ICollection<Subtitle>         Subtitles { get; private set; }
        public IQueryable<Subtitle> QuerySubtitles( DbContext db )
        {
            return db.QueryCollection( this, e => e.Subtitles );
        }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Language")]
        public virtual ICollection<Dub>         Dubs { get; private set; }
        public IQueryable<Dub> QueryDubs( DbContext db )
        {
            return db.QueryCollection( this, e => e.Dubs );
        }
        #endregion
    }
}
