/*
 * Maps the SocialMediums table: a link of some SocialMediaType with its URL. No navigation
 * property here points to an owner, and the URL may be empty but not null.
 */
namespace Lanritra.Data
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
	using Newtonsoft.Json;

    
    [Table("SocialMediums")]
    public partial class SocialMedium : Lanritra.Data.IEntity<int>
    {
    	
        [Key]
        public int Id
			 { get; internal set; }

        public SocialMediaType Type { get; set; }

        [Required(AllowEmptyStrings=true), DisplayFormat(ConvertEmptyStringToNull=false)]
        public string URL { get; set; }

    }
}
