/*
 * Stores a named amount attached to a required Project in the FinanceItems table.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanritra.Data
{
	[Table("FinanceItems")]
	public class FinanceItem : INamedEntity<int>
	{
		#region Database fields
		[Key]
		public int Id { get; internal set; }
		
		[Required(AllowEmptyStrings = true), DisplayFormat(ConvertEmptyStringToNull = false)]
		public string Name { get; set; }

		/// <summary>
		/// A decimal keeps base-10 amounts exact.
		/// </summary>
		public decimal Amount { get; set; }

		/// <summary>
		/// Type is nullable, so an item can be left unclassified.
		/// </summary>
		public FinanceItemType? Type { get; set; }


		
		[Required]
		public virtual Project Project { get; set; }
		#endregion
	}
}
