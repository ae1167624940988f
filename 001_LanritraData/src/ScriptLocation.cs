/*
 * Maps the ScriptLocations table: a named, described place belonging to a required Project, with
 * an optional city. It has no collections, hence no constructor or OnCreated hook.
 */
namespace Lanritra.Data
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
	using Newtonsoft.Json;

    
    [Table("ScriptLocations")]
    public partial class ScriptLocation : Lanritra.Data.INamedEntity<int>
    {
    	
        [Key]
        public int Id
			 { get; internal set; }

        [Required(AllowEmptyStrings=true), DisplayFormat(ConvertEmptyStringToNull=false)]
        public string Name { get; set; }

        [Required(AllowEmptyStrings=true), DisplayFormat(ConvertEmptyStringToNull=false)]
        public string Description { get; set; }

        [Required]
        public virtual Project Project { get; set; }

        /// <summary>
        /// Not Required, so the city reference may be null.
        /// </summary>
        public virtual AddressCity City { get; set; }

    }
}
