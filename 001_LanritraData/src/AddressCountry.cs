/*
 * Maps a country row in the AddressCountries table for Entity Framework, with its two- and
 * three-character codes, its name, a required continent and an optional currency. Each inverse
 * collection pairs with a named navigation on the other entity. Each Query method passes this
 * entity and that collection's selector to db.QueryCollection. ToState and ToCity walk down from
 * the country to its state with no code, and from there to that state's city with no name.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Lanritra.Data
{
	[Table("AddressCountries")]
	[DebuggerDisplay("Country: {Name}")]
	public class AddressCountry : INamedEntity<int>
	{
		/// <summary>
		/// Every collection starts as an empty HashSet, so code can add to or enumerate them on a
		/// new country before anything is loaded. Their setters are private, so these sets are
		/// never replaced from outside.
		/// </summary>
		public AddressCountry()
		{
			States = new HashSet<AddressState>();
			PledgeLevels = new HashSet<PledgeLevel>();
			RatingSystems = new HashSet<RatingSystem>();
			ReceivingAccounts = new HashSet<ReceivingAccount>();
			ReceivingAccounts1 = new HashSet<ReceivingAccount>();
			BankAccounts = new HashSet<BankAccount>();
			StripeBankAccountCurrenciesForAccount = new HashSet<StripeBankAccountCurrency>();
			StripeBankAccountCurrenciesForBank = new HashSet<StripeBankAccountCurrency>();
		}

		[Key]
		public int Id { get; internal set; }


		/// <summary>
		/// Exactly two characters are allowed: StringLength with MinimumLength 2 rejects both 'U'
		/// and 'USA', and the column is a fixed-width char type.
		/// </summary>
		[StringLength(2, MinimumLength = 2)]
		[Column(TypeName= "char")]
		public string Code2 { get; set; }


		[StringLength(3, MinimumLength = 3)]
		[Column(TypeName = "char")]
		public string Code3 { get; set; }


		[StringLength(75)]
		public string Name { get; set; }

		[IgnoreDataMember]
		[JsonIgnore]
		[InverseProperty("Country")]
		public virtual ICollection<AddressState> States { get; private set; }
		public IQueryable<AddressState> QueryStates(DbContext db)
		{
			return db.QueryCollection(this, e => e.States);
		}


		[Required]
		public virtual AddressContinent Continent { get; set; }

		public virtual Currency Currency { get; set; }

		[IgnoreDataMember]
		[JsonIgnore]
		[InverseProperty("ShipTo")]
		public virtual ICollection<PledgeLevel> PledgeLevels { get; private set; }
		public IQueryable<PledgeLevel> QueryPledgeLevels(DbContext db)
		{
			return db.QueryCollection(this, e => e.PledgeLevels);
		}

		[IgnoreDataMember]
		[JsonIgnore]
		[InverseProperty("Country")]
		public virtual ICollection<RatingSystem> RatingSystems { get; private set; }
		public IQueryable<RatingSystem> QueryRatingSystems(DbContext db)
		{
			return db.QueryCollection(this, e => e.RatingSystems);
		}


		[IgnoreDataMember]
		[JsonIgnore]
		[InverseProperty("BusinessCountry")]
		public virtual ICollection<ReceivingAccount> ReceivingAccounts { get; private set; }
		public IQueryable<ReceivingAccount> QueryReceivingAccounts(DbContext db)
		{
			return db.QueryCollection(this, e => e.ReceivingAccounts);
		}


		[IgnoreDataMember]
		[JsonIgnore]
		[InverseProperty("BankCountry")]
		public virtual ICollection<ReceivingAccount> ReceivingAccounts1 { get; private set; }
		public IQueryable<ReceivingAccount> QueryReceivingAccounts1(DbContext db)
		{
			return db.QueryCollection(this, e => e.ReceivingAccounts1);
		}


		[IgnoreDataMember]
		[JsonIgnore]
		[InverseProperty("Country")]
		public virtual ICollection<BankAccount> BankAccounts { get; private set; }
		public IQueryable<BankAccount> QueryBankAccounts(DbContext db)
		{
			return db.QueryCollection(this, e => e.BankAccounts);
		}

		[IgnoreDataMember]
		[JsonIgnore]
		[InverseProperty("AccountCountry")]
		public virtual ICollection<StripeBankAccountCurrency> StripeBankAccountCurrenciesForAccount { get; private set; }
		public IQueryable<StripeBankAccountCurrency> QueryStripeBankAccountCurrenciesForAccount(DbContext db)
		{
			return db.QueryCollection(this, e => e.StripeBankAccountCurrenciesForAccount);
		}

		[IgnoreDataMember]
		[JsonIgnore]
		[InverseProperty("BankCountry")]
		public virtual ICollection<StripeBankAccountCurrency> StripeBankAccountCurrenciesForBank { get; private set; }
		public IQueryable<StripeBankAccountCurrency> QueryStripeBankAccountCurrenciesForBank(DbContext db)
		{
			return db.QueryCollection(this, e => e.StripeBankAccountCurrenciesForBank);
		}



		/// <summary>
		/// Returns the one state in States whose Code is null, or null when no state has a null
		/// code. SingleOrDefault throws InvalidOperationException if two or more do.
		/// </summary>
		public AddressState ToState()
		{
			return States.SingleOrDefault(s => s.Code == null);
		}

		/// <summary>
		/// Returns null when ToState finds no codeless state; otherwise it returns that state's
		/// nameless city, which may itself be null.
		/// </summary>
		public AddressCity ToCity()
		{
			var state = ToState();
			if (state == null)
				return null;

			return state.ToCity();
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
