/*
 * Maps the Subtitles table: a subtitle record linking a required Language to a required Project,
 * stamped with a creation time that the database fills in.
 */
namespace Lanritra.Data
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
	using Newtonsoft.Json;

    
    [Table("Subtitles")]
    public partial class Subtitle : Lanritra.Data.IEntity<int>
    {
    	
        [Key]
        public int Id
			 { get; internal set; }

        /// <summary>
        /// Like Poll.DateCreated, this is written by the database and read back after saving.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public DateTimeOffset DateCreated { get; internal set; }

        [Required]
        public virtual Language Language { get; set; }

        [Required]
        public virtual Project Project { get; set; }
    }
}
