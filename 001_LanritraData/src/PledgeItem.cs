using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Lanritra.Data
{
	/// <summary>
	/// Defines an item to give away in the pledge reward.
	/// </summary>
	[Table("PledgeItems")]
	public class PledgeItem : INamedEntity<int>
	{
		/// <summary>
		/// Gets the Id of the pledge item.
		/// </summary>
		[Key]
		public int Id { get; internal set; }

		/// <summary>
		/// Gets or sets the type of the item.
		/// </summary>
		public PledgeItemType Type { get; set; }

		/// <summary>
		/// Gets or sets the name of the item for display purpose.
		/// </summary>
		[Required(AllowEmptyStrings = true), DisplayFormat(ConvertEmptyStringToNull = false)]
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets the detailed description of the item for display purpose.
		/// </summary>
		[Required(AllowEmptyStrings = true), DisplayFormat(ConvertEmptyStringToNull = false)]
		public string Description { get; set; }

		/// <summary>
		/// Unit price of the item; no range is enforced here, so zero and negative values are
		/// accepted.
		/// </summary>
		public decimal Price { get; set; }

		/// <summary>
		/// Gets an associated pledge level.
		/// </summary>
		[Required]
		public virtual PledgeLevel PledgeLevel { get; set; }

		/// <summary>
		/// Gets the digital items this pledge item collection references.
		/// </summary>
		public virtual Collection AssetCollection { get; set; }
	}
}
