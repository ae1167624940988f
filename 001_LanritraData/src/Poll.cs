/*
 * Maps the Polls table: a named poll with a required creator, its questions (each carrying a
 * Sequence) and the crowd-fund polls that refer back to it. The constructor empties both sets
 * before OnCreated, and each Query method forwards this poll and one collection selector to
 * DbContext.QueryCollection.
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

    
    [Table("Polls")]
    public partial class Poll : Lanritra.Data.INamedEntity<int>
    {
    	
    	public Poll()
    	{
			this.Questions = new HashSet<Lanritra.Data.Question>();
			this.CrowdFundPolls = new HashSet<Lanritra.Data.CrowdFundPoll>();
			
			this.OnCreated();
			
    	}
		partial void OnCreated();
    	
        [Key]
        public int Id
			 { get; internal set; }

        [Required(AllowEmptyStrings=true), DisplayFormat(ConvertEmptyStringToNull=false)]
        public string Name { get; set; }

        /// <summary>
        /// Computed means Entity Framework never writes this column on insert or update and reads
        /// the database's value back after saving. The internal setter keeps code outside the
        /// assembly from assigning it.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public DateTimeOffset DateCreated { get; internal set; }

        [IgnoreDataMember, JsonIgnore, InverseProperty("Poll")]
        public virtual ICollection<Lanritra.Data.Question> Questions { get; private set; }

        public IQueryable<Question> QueryQuestions(DbContext db)
        {
            return db.QueryCollection<Poll, Question>(this,
                 e => e.Questions);
        }

        [Required]
        public virtual User Creator { get; set; }

        [IgnoreDataMember, JsonIgnore, InverseProperty("Poll")]
        public virtual ICollection<Lanritra.Data.CrowdFundPoll> CrowdFundPolls { get; private set; }

        public IQueryable<CrowdFundPoll> QueryCrowdFundPolls(DbContext db)
        {
            return db.QueryCollection<Poll, CrowdFundPoll>(this,
                 e => e.CrowdFundPolls);
        }
    }
}
