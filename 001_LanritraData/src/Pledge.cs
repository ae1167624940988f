using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Data.Entity;

namespace Lanritra.Data
{
	/// <summary>
	/// Represents pledges given to a project.
	/// </summary>
	[Table("Pledges")]
	public class Pledge : IEntity<int>
	{
		/// <summary>
		/// New pledges start with no refund requested.
		/// </summary>
		public Pledge()
		{
			Refund = false;
		}

		/// <summary>
		/// Gets the unique ID for the pledge entity.
		/// </summary>
		[Key]
		public int Id { get; internal set; }

		/// <summary>
		/// Gets or sets whether or not refund is requested.
		/// </summary>
		public bool Refund { get; set; }

		/// <summary>
		/// Gets the date and time this pledge was created in UTC format.
		/// </summary>
		public DateTimeOffset DatePledged { get; set; }

		/// <summary>
		/// Gets the dollar amount this pledge is worth.
		/// </summary>
		public decimal Amount { get; set; }

		/// <summary>
		/// Gets or sets the internal uri that identifies the transaction or record from Balanced Payment.
		/// </summary>
		[Required(AllowEmptyStrings = true), DisplayFormat(ConvertEmptyStringToNull = false)]
		public string BalancedDebitUri { get; set; }

		/// <summary>
		/// Gets or sets the human identifiable transaction number from Balanced Payment.
		/// </summary>
		[Required(AllowEmptyStrings = true), DisplayFormat(ConvertEmptyStringToNull = false)]
		public string BalancedTransactionNumber { get; set; }

		/// <summary>
		/// Gets the user pledging to this pledge drive.
		/// </summary>
		[Required]
		public virtual User User { get; set; }

		/// <summary>
		/// Gets the level of this pledge. A level may not be defined if the user pledges with the minimum price.
		/// </summary>
		public virtual PledgeLevel PledgeLevel { get; set; }

		/// <summary>
		/// Gets the associated pledge drive used to disseminate this pledge.
		/// </summary>
		[Required]
		public virtual PledgeDrive PledgeDrive { get; set; }
	}
}
