/*
 * Maps the PollResponses table: one row records that a required User picked a required
 * QuestionChoice. It has no collections and so no constructor.
 */
namespace Lanritra.Data
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
	using Newtonsoft.Json;

    
    [Table("PollResponses")]
    public partial class PollResponse : Lanritra.Data.IEntity<int>
    {
    	
        [Key]
        public int Id
			 { get; internal set; }

        [Required]
        public virtual User Responder { get; set; }

        [Required]
        public virtual QuestionChoice QuestionChoice { get; set; }
    }
}
