/*
 * Currency reference entity keyed by its three-character code and stored in Currencies. Countries,
 * projects, licenses, receiving accounts, bank accounts, Stripe bank account currency rows and
 * payments each point at it. Every collection is hidden from JSON and data-contract serialization.
 * Each collection has a matching Query method that passes this currency and a selector for that
 * collection to db.QueryCollection.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Lanritra.Data
{
    [Table("Currencies")]
    public class Currency : INamedEntity<string>
    {
        /// <summary>
        /// Seeds all seven navigation collections with empty sets; their setters are private, so
        /// these instances are added to rather than replaced.
        /// </summary>
        public Currency()
        {
            Countries = new HashSet<AddressCountry>();
            Projects = new HashSet<Project>();
            Licenses = new HashSet<License>();
            ReceivingAccounts = new HashSet<ReceivingAccount>();
            BankAccounts = new HashSet<BankAccount>();
            StripeBankAccountCurrencies = new HashSet<StripeBankAccountCurrency>();
            Payments = new HashSet<Payment>();
        }

        /// <summary>
        /// Primary key held in a char column. StringLength with MinimumLength 3 accepts exactly
        /// three characters, so AllowEmptyStrings only relaxes Required: an empty code still fails
        /// the three-character minimum.
        /// </summary>
        [Key, Column(TypeName = "char"), StringLength(3, MinimumLength = 3),
            DisplayFormat(ConvertEmptyStringToNull = false),
            Required(AllowEmptyStrings = true)]
        public string Id { get; set; }

        /// <summary>
        /// Required yet may be empty, and "" is not turned into null; Symbol below has no such rule
        /// and may be null.
        /// </summary>
        [Required(AllowEmptyStrings = true), DisplayFormat(ConvertEmptyStringToNull = false)]
        public string Name { get; set; }

        public string Symbol { get; set; }

        public bool IsZeroDecimal { get; set; }

        #region 1-m AddressCountry

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Currency")]
        public virtual ICollection<AddressCountry> Countries { get; private set; }

        public IQueryable<AddressCountry> QueryCountries(DbContext db)
        {
            return db.QueryCollection(this, (Currency e) => e.Countries);
        }

        #endregion

        #region 1-m Project

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Currency")]
        public virtual ICollection<Project> Projects { get; private set; }

        public IQueryable<Project> QueryProjects(DbContext db)
        {
            return db.QueryCollection(this, (Currency e) => e.Projects);
        }

        #endregion

        #region 1-m License

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Currency")]
        public virtual ICollection<License> Licenses { get; private set; }

        public IQueryable<License> QueryLicenses(DbContext db)
        {
            return db.QueryCollection(this, (Currency e) => e.Licenses);
        }

        #endregion

        #region 1-m ReceivingAccount

        /// <summary>
        /// Unlike the other collections, this one pairs with ReceivingAccount.BankCurrency rather
        /// than a property named Currency.
        /// </summary>
        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("BankCurrency")]
        public virtual ICollection<ReceivingAccount> ReceivingAccounts { get; private set; }

        public IQueryable<ReceivingAccount> QueryReceivingAccounts(DbContext db)
        {
            return db.QueryCollection(this, (Currency e) => e.ReceivingAccounts);
        }

        #endregion

        #region 1-m BankAccount

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Currency")]
        public virtual ICollection<BankAccount> BankAccounts { get; private set; }

        public IQueryable<BankAccount> QueryBankAccounts(DbContext db)
        {
            return db.QueryCollection(this, (Currency e) => e.BankAccounts);
        }

        #endregion

        #region 1-m StripeBankAccountCurrency

        /// <summary>
        /// Holds the rows linking Stripe bank accounts to this currency; like every collection
        /// here, it is kept out of serialized output.
        /// </summary>
        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Currency")]
        public virtual ICollection<StripeBankAccountCurrency> StripeBankAccountCurrencies { get; private set; }

        /// <summary>
        /// Follows the same pattern as the other Query methods: the lambda names which relation of
        /// this currency db.QueryCollection receives.
        /// </summary>
        public IQueryable<StripeBankAccountCurrency> QueryStripeBankAccountCurrencies(DbContext db)
        {
            return db.QueryCollection(this, (Currency e) => e.StripeBankAccountCurrencies);
        }

        #endregion

        #region 1-m Payment

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Currency")]
        public virtual ICollection<Payment> Payments { get; private set; }

        public IQueryable<Payment> QueryPayments(DbContext db)
        {
            return db.QueryCollection(this, (Currency e) => e.Payments);
        }

        #endregion
    }
}
