/*
 * Adds a table of daily, surcharge, weekly and monthly costs for one kind of billing package. Its
 * Id is both the primary key and a foreign key to dbo.BillingPackages, so each row extends the
 * BillingPackages row with the same Id. Down undoes Up in reverse order.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TheaterDeliveryPackage : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                "dbo.BillingPackages_TheaterDeliveryPackage",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        DailyCost = c.Decimal(nullable: false, precision: 18, scale: 2),
                        DailySurcharge = c.Decimal(nullable: false, precision: 18, scale: 2),
                        WeeklyCost = c.Decimal(nullable: false, precision: 18, scale: 2),
                        MonthlyCost = c.Decimal(nullable: false, precision: 18, scale: 2),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingPackages", t => t.Id)
                .Index(t => t.Id);
            
        }
        
        public override void Down()
        {
            // The foreign key and index must be removed before the table can be dropped.
            DropForeignKey("dbo.BillingPackages_TheaterDeliveryPackage", "Id", "dbo.BillingPackages");
            DropIndex("dbo.BillingPackages_TheaterDeliveryPackage", new[] { "Id" });
            DropTable("dbo.BillingPackages_TheaterDeliveryPackage");
        }
    }
}
