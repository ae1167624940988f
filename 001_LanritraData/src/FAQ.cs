/*
 * Stores a question and answer pair for one PledgeDrive in the FAQs table.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanritra.Data
{
	[Table("FAQs")]
	public class FAQ : IEntity<int>
	{
		#region Database fields
		[Key]
		public int Id { get; internal set; }
		
		/// <summary>
		/// An empty string is valid but null is not, and ConvertEmptyStringToNull = false keeps a
		/// blank input as "" so it still passes Required.
		/// </summary>
		[Required(AllowEmptyStrings = true), DisplayFormat(ConvertEmptyStringToNull = false)]
		public string Question { get; set; }

		[Required(AllowEmptyStrings = true), DisplayFormat(ConvertEmptyStringToNull = false)]
		public string Answer { get; set; }


		
		[Required]
		public virtual PledgeDrive PledgeDrive { get; set; }
		#endregion
	}
}
