/*
 * Creates a table in which each row pairs an account country and a bank country with a currency,
 * and each column references the currency or country table; rolling back removes the table.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class StripeBankAccountCurrency : DbMigration
    {
        public override void Up()
        {
            // The three columns together form the key, so each combination appears at most once.
            // The currency code is a fixed three-character non-Unicode string, and both country
            // columns reference the same country table.
            CreateTable(
                "dbo.StripeBankAccountCurrencies",
                c => new
                    {
                        AccountCountryId = c.Int(nullable: false),
                        CurrencyId = c.String(nullable: false, maxLength: 3, fixedLength: true, unicode: false),
                        BankCountryId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.AccountCountryId, t.CurrencyId, t.BankCountryId })
                .ForeignKey("dbo.Currencies", t => t.CurrencyId)
                .ForeignKey("dbo.AddressCountries", t => t.AccountCountryId)
                .ForeignKey("dbo.AddressCountries", t => t.BankCountryId)
                .Index(t => t.AccountCountryId)
                .Index(t => t.CurrencyId)
                .Index(t => t.BankCountryId);
        }
        
        /// <summary>
        /// Undoes Up in reverse order: foreign keys first, then the indexes, then the table itself.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.StripeBankAccountCurrencies", "BankCountryId", "dbo.AddressCountries");
            DropForeignKey("dbo.StripeBankAccountCurrencies", "AccountCountryId", "dbo.AddressCountries");
            DropForeignKey("dbo.StripeBankAccountCurrencies", "CurrencyId", "dbo.Currencies");
            DropIndex("dbo.StripeBankAccountCurrencies", new[] { "BankCountryId" });
            DropIndex("dbo.StripeBankAccountCurrencies", new[] { "CurrencyId" });
            DropIndex("dbo.StripeBankAccountCurrencies", new[] { "AccountCountryId" });
            DropTable("dbo.StripeBankAccountCurrencies");
        }
    }
}
