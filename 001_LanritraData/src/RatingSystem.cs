/*
 * Maps the RatingSystems table: a named system tied to a required country and institution, holding
 * its Ratings, which the constructor starts empty before OnCreated. QueryRatings passes this
 * system and the Ratings selector to DbContext.QueryCollection to get an IQueryable.
 */
namespace Lanritra.Data
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Linq;
    using System.Collections.Generic;
    using System.Data.Entity;
	using System.Runtime.Serialization;
	using Newtonsoft.Json;

    
    [Table("RatingSystems")]
    public partial class RatingSystem : Lanritra.Data.INamedEntity<int>
    {
    	
    	public RatingSystem()
    	{
			this.Ratings = new HashSet<Lanritra.Data.Rating>();
			
			this.OnCreated();
			
    	}
		partial void OnCreated();
    	
        [Key]
        public int Id
			 { get; internal set; }

        [Required(AllowEmptyStrings=true), DisplayFormat(ConvertEmptyStringToNull=false)]
        public string Name { get; set; }

        [Required]
        public virtual AddressCountry Country { get; set; }

        [Required]
        public virtual Institution Institution { get; set; }

        /// <summary>
        /// Pairs with Rating.RatingSystem. Because that side is Required, a rating cannot be saved
        /// without a system.
        /// </summary>
        [IgnoreDataMember, JsonIgnore, InverseProperty("RatingSystem")]
        public virtual ICollection<Lanritra.Data.Rating> Ratings { get; private set; }

        public IQueryable<Rating> QueryRatings(DbContext db)
        {
            return db.QueryCollection<RatingSystem, Rating>(this,
                 e => e.Ratings);
        }
    }
}
