/*
 * Maps the StripeBankAccountCurrencies table, whose rows are identified only by the triple of
 * account country, currency and bank country. Inserting a second row with the same triple breaks
 * the primary key.
 */
namespace Lanritra.Data
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
	using Newtonsoft.Json;

    
    [Table("StripeBankAccountCurrencies")]
    public partial class StripeBankAccountCurrency
    {
    	
        /// <summary>
        /// Entity Framework needs a Column Order on each part of a composite key declared by
        /// attributes. DatabaseGenerated None makes the application supply this id.
        /// </summary>
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
		[Column(Order = 0)]
        public int AccountCountryId { get; internal set; }

        /// <summary>
        /// A fixed char column of exactly three characters; validation rejects shorter or longer
        /// values.
        /// </summary>
        [Key, Required(AllowEmptyStrings=true), DisplayFormat(ConvertEmptyStringToNull=false), StringLength(3, MinimumLength=3), Column(TypeName="char", Order = 1)]
        public string CurrencyId { get; internal set; }

        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
		[Column(Order = 2)]
        public int BankCountryId { get; internal set; }

        /// <summary>
        /// ForeignKey names the column for each navigation, which is what tells the two
        /// AddressCountry references apart.
        /// </summary>
        [ForeignKey("AccountCountryId"), Required]
        public virtual AddressCountry AccountCountry { get; set; }

        [ForeignKey("CurrencyId"), Required]
        public virtual Currency Currency { get; set; }

        [ForeignKey("BankCountryId"), Required]
        public virtual AddressCountry BankCountry { get; set; }
    }
}
