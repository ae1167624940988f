/*
 * Maps the Ratings table: one classification within a required RatingSystem, with a sort Order, an
 * optional date window and the ProjectRatings that use it. The constructor empties that set before
 * OnCreated, and QueryProjectRatings forwards to DbContext.QueryCollection.
 */
namespace Lanritra.Data
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Linq;
    using System.Collections.Generic;
    using System.Data.Entity;
	using System.Runtime.Serialization;
	using Newtonsoft.Json;

    
    [Table("Ratings")]
    public partial class Rating : Lanritra.Data.IEntity<int>
    {
    	
    	public Rating()
    	{
			this.ProjectRatings = new HashSet<Lanritra.Data.ProjectRating>();
			
			this.OnCreated();
			
    	}
		partial void OnCreated();
    	
        [Key]
        public int Id
			 { get; internal set; }

        [Required(AllowEmptyStrings=true), DisplayFormat(ConvertEmptyStringToNull=false)]
        public string Classification { get; set; }

        /// <summary>
        /// Order is a plain int; no uniqueness within a rating system is enforced here.
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// Either bound may be null; nothing here checks that DateStarts comes before DateEnds.
        /// </summary>
        public Nullable<System.DateTimeOffset> DateStarts { get; set; }

        public Nullable<System.DateTimeOffset> DateEnds { get; set; }

        [Required]
        public virtual RatingSystem RatingSystem { get; set; }

        [IgnoreDataMember, JsonIgnore, InverseProperty("Rating")]
        public virtual ICollection<Lanritra.Data.ProjectRating> ProjectRatings { get; private set; }

        public IQueryable<ProjectRating> QueryProjectRatings(DbContext db)
        {
            return db.QueryCollection<Rating, ProjectRating>(this,
                 e => e.ProjectRatings);
        }
    }
}
