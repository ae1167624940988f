/*
 * Extends PaymentMethod with bank-account and business details, stored in its own
 * PaymentMethods_ReceivingAccount table. Under Entity Framework's table-per-type mapping a row
 * here shares its key with the base PaymentMethod row, so reading one joins both tables. The
 * constructor empties the DistributionDeals and Licenses sets before OnCreated, and each Query
 * method forwards this account and a collection selector to DbContext.QueryCollection. Three
 * required references fix the business country, bank country and bank currency.
 */
namespace Lanritra.Data
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Linq;
    using System.Collections.Generic;
    using System.Data.Entity;
	using System.Runtime.Serialization;
	using Newtonsoft.Json;

    
    [Table("PaymentMethods_ReceivingAccount")]
    public partial class ReceivingAccount : Lanritra.Data.PaymentMethod
    {
    	
    	public ReceivingAccount()
    	{
			this.DistributionDeals = new HashSet<Lanritra.Data.DistributionDeal>();
			this.Licenses = new HashSet<Lanritra.Data.License>();
			
			this.OnCreated();
			
    	}
		partial void OnCreated();
    	
        /// <summary>
        /// All five text fields follow the same rule: null fails validation, while an empty string
        /// is accepted and kept as empty.
        /// </summary>
        [Required(AllowEmptyStrings=true), DisplayFormat(ConvertEmptyStringToNull=false)]
        public string StripeAccountId { get; set; }

        [Required(AllowEmptyStrings=true), DisplayFormat(ConvertEmptyStringToNull=false)]
        public string BusinessName { get; set; }

        [Required(AllowEmptyStrings=true), DisplayFormat(ConvertEmptyStringToNull=false)]
        public string BankName { get; set; }

        [Required(AllowEmptyStrings=true), DisplayFormat(ConvertEmptyStringToNull=false)]
        public string Last4 { get; set; }

        [Required(AllowEmptyStrings=true), DisplayFormat(ConvertEmptyStringToNull=false)]
        public string RoutingNumber { get; set; }

        public PaymentMethodStatus BankStatus { get; set; }

        [IgnoreDataMember, JsonIgnore, InverseProperty("ReceivingAccount")]
        public virtual ICollection<Lanritra.Data.DistributionDeal> DistributionDeals { get; private set; }

        public IQueryable<DistributionDeal> QueryDistributionDeals(DbContext db)
        {
            return db.QueryCollection<ReceivingAccount, DistributionDeal>(this,
                 e => e.DistributionDeals);
        }

        [IgnoreDataMember, JsonIgnore, InverseProperty("ReceivingAccount")]
        public virtual ICollection<Lanritra.Data.License> Licenses { get; private set; }

        public IQueryable<License> QueryLicenses(DbContext db)
        {
            return db.QueryCollection<ReceivingAccount, License>(this,
                 e => e.Licenses);
        }

        [Required]
        public virtual AddressCountry BusinessCountry { get; set; }

        /// <summary>
        /// BankCountry and BusinessCountry both point at AddressCountry as separate required
        /// references, so they may name different countries.
        /// </summary>
        [Required]
        public virtual AddressCountry BankCountry { get; set; }

        [Required]
        public virtual Currency BankCurrency { get; set; }
    }
}
