/*
 * Stores one named field of a form. Every field must belong to an InstitutionForm, and its name
 * may be empty but not null.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanritra.Data
{
	[Table("InstitutionFormFields")]
	public class InstitutionFormField : INamedEntity<int>
	{
		#region Database fields
		[Key]
		public int Id { get; internal set; }
		
		[Required(AllowEmptyStrings = true), DisplayFormat(ConvertEmptyStringToNull = false)]
		public string Name { get; set; }


		
		[Required]
		public virtual InstitutionForm InstitutionForm { get; set; }
		#endregion
	}
}
