/*
 * Maps the Questions table: a named question belonging to one required Poll. It owns a set of
 * QuestionChoices that the constructor starts empty before OnCreated runs, and
 * QueryQuestionChoices passes this question and its collection selector to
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

    
    [Table("Questions")]
    public partial class Question : Lanritra.Data.INamedEntity<int>
    {
    	
    	public Question()
    	{
			this.QuestionChoices = new HashSet<Lanritra.Data.QuestionChoice>();
			
			this.OnCreated();
			
    	}
		partial void OnCreated();
    	
        [Key]
        public int Id
			 { get; internal set; }

        [Required(AllowEmptyStrings=true), DisplayFormat(ConvertEmptyStringToNull=false)]
        public string Name { get; set; }

        /// <summary>
        /// Stored as given; nothing here keeps Sequence values unique or contiguous within a poll.
        /// </summary>
        public int Sequence { get; set; }

        [Required]
        public virtual Poll Poll { get; set; }

        [IgnoreDataMember, JsonIgnore, InverseProperty("Question")]
        public virtual ICollection<Lanritra.Data.QuestionChoice> QuestionChoices { get; private set; }

        public IQueryable<QuestionChoice> QueryQuestionChoices(DbContext db)
        {
            return db.QueryCollection<Question, QuestionChoice>(this,
                 e => e.QuestionChoices);
        }
    }
}
