/*
 * Stores a payment card as a PaymentMethod subtype in PaymentMethods_Card, holding the last four
 * characters, the expiry month and year as strings, and the brand. BelongsToExpr builds a filter
 * for the cards owned by a given user.
 */
using System;
using System.Linq.Expressions;
using Utils;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Data.Entity;
using System.Data.Entity.Validation;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Lanritra.Data
{
	[Table("PaymentMethods_Card")]
	[DebuggerDisplay("Card: {Name}")]
	public class Card : PaymentMethod
	{
		/// <summary>
		/// The pattern demands exactly four characters, but RegularExpressionAttribute treats '' as
		/// valid, so '' and '1234' pass while '123' fails.
		/// </summary>
		[Required(AllowEmptyStrings = true)]
		[DisplayFormat(ConvertEmptyStringToNull = false)]
		[StringLength(4)]
		[RegularExpression("^.{4}$")]
		[Column(TypeName = "nchar")]
		public string Last4 { get; set; }

		[Required(AllowEmptyStrings = true)]
		[DisplayFormat(ConvertEmptyStringToNull = false)]
		public string ExpirationMonth { get; set; }       // 0, 1, 2, 3, ... 11

		[Required(AllowEmptyStrings = true)]
		[DisplayFormat(ConvertEmptyStringToNull = false)]
		public string ExpirationYear { get; set; }

		[Required(AllowEmptyStrings = true)]
		[DisplayFormat(ConvertEmptyStringToNull = false)]
		public string Brand { get; set; }         // "Visa", "American Express", "MasterCard"




		/// <summary>
		/// A null user gives an expression that matches no card. Otherwise the expression compares
		/// each card's User.Id with the given user's Id.
		/// </summary>
		public static Expression<Func<T, bool>> BelongsToExpr<T>(User user) where T : Card
		{
			if (user == null) return (e) => false;
			return (e) => e.User.Id == user.Id;
		}
	}
}
