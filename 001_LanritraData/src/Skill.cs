/*
 * Maps the Skills table: a named skill and the people who have it, a set the constructor empties
 * before OnCreated. QueryPeople forwards this skill and that selector to
 * DbContext.QueryCollection.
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

    
    [Table("Skills")]
    public partial class Skill : Lanritra.Data.INamedEntity<int>
    {
    	
    	public Skill()
    	{
			this.People = new HashSet<Lanritra.Data.Person>();
			
			this.OnCreated();
			
    	}
		partial void OnCreated();
    	
        [Key]
        public int Id
			 { get; internal set; }

        [Required(AllowEmptyStrings=true), DisplayFormat(ConvertEmptyStringToNull=false)]
        public string Name { get; set; }

        /// <summary>
        /// Pairs with Person.Skills and is kept out of DataContract and Json.NET output, so
        /// serializing a skill does not list its people.
        /// </summary>
        [IgnoreDataMember, JsonIgnore, InverseProperty("Skills")]
        public virtual ICollection<Lanritra.Data.Person> People { get; private set; }

        public IQueryable<Person> QueryPeople(DbContext db)
        {
            return db.QueryCollection<Skill, Person>(this,
                 e => e.People);
        }
    }
}
