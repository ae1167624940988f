namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.CodeDom.Compiler;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class ReceivingAccount : DbMigration
    {
        public override void Up()
        {
            DropForeignKey("dbo.DistributionDeals", "ReceivingAccount_Id", "dbo.PaymentMethods_BankAccount");
            DropForeignKey("dbo.Licenses", "ReceivingAccount_Id", "dbo.PaymentMethods_BankAccount");
            CreateTable(
                "dbo.PaymentMethods_ReceivingAccount",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        BusinessCountry_Id = c.Int(nullable: false),
                        BankCountry_Id = c.Int(nullable: false),
                        BankCurrency_Id = c.String(nullable: false, maxLength: 3, fixedLength: true, unicode: false),
                        AccountNumber = c.String(nullable: false),
                        FullName = c.String(nullable: false),
                        City = c.String(nullable: false),
                        AddressLine1 = c.String(),
                        AddressLine2 = c.String(nullable: false),
                        Zip = c.String(nullable: false),
                        AccountType = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.PaymentMethods", t => t.Id)
                .ForeignKey("dbo.AddressCountries", t => t.BusinessCountry_Id)
                .ForeignKey("dbo.AddressCountries", t => t.BankCountry_Id)
                .ForeignKey("dbo.Currencies", t => t.BankCurrency_Id)
                .Index(t => t.Id)
                .Index(t => t.BusinessCountry_Id)
                .Index(t => t.BankCountry_Id)
                .Index(t => t.BankCurrency_Id);
            
            AddForeignKey("dbo.DistributionDeals", "ReceivingAccount_Id", "dbo.PaymentMethods_ReceivingAccount", "Id");
            AddForeignKey("dbo.Licenses", "ReceivingAccount_Id", "dbo.PaymentMethods_ReceivingAccount", "Id");
            AddColumn("dbo.PaymentMethods_BankAccount", "Country_Id", c => c.Int(nullable: false));
            AddColumn("dbo.PaymentMethods_BankAccount", "Currency_Id", c => c.String(nullable: false, maxLength: 3, fixedLength: true, unicode: false));
            CreateIndex("dbo.PaymentMethods_BankAccount", "Country_Id");
            CreateIndex("dbo.PaymentMethods_BankAccount", "Currency_Id");
            AddForeignKey("dbo.PaymentMethods_BankAccount", "Country_Id", "dbo.AddressCountries", "Id");
            AddForeignKey("dbo.PaymentMethods_BankAccount", "Currency_Id", "dbo.Currencies", "Id");
            DropColumn("dbo.PaymentMethods_BankAccount", "Country");
            DropColumn("dbo.PaymentMethods_BankAccount", "Currency");
            DropColumn("dbo.PaymentMethods", "StripeId_Account");
        }
        
        public override void Down()
        {
            AddColumn("dbo.PaymentMethods", "StripeId_Account", c => c.String());
            AddColumn("dbo.PaymentMethods_BankAccount", "Currency", c => c.String(nullable: false));
            AddColumn("dbo.PaymentMethods_BankAccount", "Country", c => c.String(nullable: false));
            DropForeignKey("dbo.Licenses", "ReceivingAccount_Id", "dbo.PaymentMethods_ReceivingAccount");
            DropForeignKey("dbo.DistributionDeals", "ReceivingAccount_Id", "dbo.PaymentMethods_ReceivingAccount");
            DropForeignKey("dbo.PaymentMethods_ReceivingAccount", "BankCurrency_Id", "dbo.Currencies");
            DropForeignKey("dbo.PaymentMethods_ReceivingAccount", "BankCountry_Id", "dbo.AddressCountries");
            DropForeignKey("dbo.PaymentMethods_ReceivingAccount", "BusinessCountry_Id", "dbo.AddressCountries");
            DropForeignKey("dbo.PaymentMethods_ReceivingAccount", "Id", "dbo.PaymentMethods");
            DropForeignKey("dbo.PaymentMethods_BankAccount", "Currency_Id", "dbo.Currencies");
            DropForeignKey("dbo.PaymentMethods_BankAccount", "Country_Id", "dbo.AddressCountries");
            DropIndex("dbo.PaymentMethods_ReceivingAccount", new[] { "BankCurrency_Id" });
            DropIndex("dbo.PaymentMethods_ReceivingAccount", new[] { "BankCountry_Id" });
            DropIndex("dbo.PaymentMethods_ReceivingAccount", new[] { "BusinessCountry_Id" });
            DropIndex("dbo.PaymentMethods_ReceivingAccount", new[] { "Id" });
            DropIndex("dbo.PaymentMethods_BankAccount", new[] { "Currency_Id" });
            DropIndex("dbo.PaymentMethods_BankAccount", new[] { "Country_Id" });
            DropColumn("dbo.PaymentMethods_BankAccount", "Currency_Id");
            DropColumn("dbo.PaymentMethods_BankAccount", "Country_Id");
            DropTable("dbo.PaymentMethods_ReceivingAccount");
            AddForeignKey("dbo.Licenses", "ReceivingAccount_Id", "dbo.PaymentMethods_BankAccount", "Id");
            AddForeignKey("dbo.DistributionDeals", "ReceivingAccount_Id", "dbo.PaymentMethods_BankAccount", "Id");
        }
    }
}
