/*
 * Stores a bank account as a PaymentMethod subtype in PaymentMethods_BankAccount, holding the bank
 * name, last four digits and routing number, with a required country and currency.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;

namespace Lanritra.Data
{
	[Table("PaymentMethods_BankAccount")]
	public class BankAccount : PaymentMethod
	{
		/// <summary>
		/// Empty strings are allowed here and stay '' instead of being turned into null.
		/// </summary>
		[Required(AllowEmptyStrings = true)]
		[DisplayFormat(ConvertEmptyStringToNull = false)]
		public string BankName { get; set; }      // modeled after Stripe.BankAccount.BankName

		[Required(AllowEmptyStrings = true)]
		[DisplayFormat(ConvertEmptyStringToNull = false)]
		public string Last4 { get; set; }         // modeled after Stripe.BankAccount.Last4

		[Required(AllowEmptyStrings = true)]
		[DisplayFormat(ConvertEmptyStringToNull = false)]
		public string RoutingNumber { get; set; } // modeled after Stripe.BankAccount.RoutingNumber

		/// <summary>
		/// Pairs with AddressCountry.BankAccounts, whose InverseProperty names this navigation.
		/// </summary>
		[Required]
		public virtual AddressCountry Country { get; set; }

		[Required]
		public virtual Currency Currency { get; set; }
	}
}
