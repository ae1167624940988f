/*
 * Maps the QuestionChoices table: a named, sequenced option under one required Question, with the
 * PollResponses that chose it. The constructor empties the response set before OnCreated, and
 * QueryPollResponses forwards this choice and that collection selector to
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

    
    [Table("QuestionChoices")]
    public partial class QuestionChoice : Lanritra.Data.INamedEntity<int>
    {
    	
    	public QuestionChoice()
    	{
			this.PollResponses = new HashSet<Lanritra.Data.PollResponse>();
			
			this.OnCreated();
			
    	}
		partial void OnCreated();
    	
        [Key]
        public int Id
			 { get; internal set; }

        [Required(AllowEmptyStrings=true), DisplayFormat(ConvertEmptyStringToNull=false)]
        public string Name { get; set; }

        public int Sequence { get; set; }

        [Required]
        public virtual Question Question { get; set; }

        /// <summary>
        /// Pairs with PollResponse.QuestionChoice. It is left out of DataContract and Json.NET
        /// output, so serializing a choice does not emit every response.
        /// </summary>
        [IgnoreDataMember, JsonIgnore, InverseProperty("QuestionChoice")]
        public virtual ICollection<Lanritra.Data.PollResponse> PollResponses { get; private set; }

        public IQueryable<PollResponse> QueryPollResponses(DbContext db)
        {
            return db.QueryCollection<QuestionChoice, PollResponse>(this,
                 e => e.PollResponses);
        }
    }
}
