/*
 * Adds two subtype tables for Services, one tying a service to a distribution deal and one to a
 * license, and makes BillingPackage_Id optional on Services and Invoices. Each subtype row uses
 * its Id both as primary key and as a foreign key to Services, so it pairs one-to-one with an
 * existing Services row. Down drops the keys, indexes and tables and restores the non-nullable
 * columns.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class LicensingServices : DbMigration
    {
        public override void Up()
        {
            // These indexes are dropped here and recreated after the AlterColumn calls below, so
            // the columns are altered while no index covers them.
            DropIndex("dbo.Services", new[] { "BillingPackage_Id" });
            DropIndex("dbo.Invoices", new[] { "BillingPackage_Id" });
            // A distribution service row cannot exist without a matching Services row with the
            // same Id and a DistributionDeals row.
            CreateTable(
                "dbo.Services_DistributionService",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        DistributionDealId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Services", t => t.Id)
                .ForeignKey("dbo.DistributionDeals", t => t.DistributionDealId)
                .Index(t => t.Id)
                .Index(t => t.DistributionDealId);
            
            // Same shared-key pattern as above, linking a service to a row in Licenses.
            CreateTable(
                "dbo.Services_LicenseService",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        LicenseId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Services", t => t.Id)
                .ForeignKey("dbo.Licenses", t => t.LicenseId)
                .Index(t => t.Id)
                .Index(t => t.LicenseId);
            
            // Making BillingPackage_Id nullable allows services and invoices without a billing
            // package.
            AlterColumn("dbo.Services", "BillingPackage_Id", c => c.Int());
            AlterColumn("dbo.Invoices", "BillingPackage_Id", c => c.Int());
            CreateIndex("dbo.Services", "BillingPackage_Id");
            CreateIndex("dbo.Invoices", "BillingPackage_Id");
        }
        
        /// <summary>
        /// Steps undo Up in reverse: foreign keys before their indexes, indexes before tables, and
        /// BillingPackage_Id indexes dropped before the columns change and recreated afterwards.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.Services_LicenseService", "LicenseId", "dbo.Licenses");
            DropForeignKey("dbo.Services_LicenseService", "Id", "dbo.Services");
            DropForeignKey("dbo.Services_DistributionService", "DistributionDealId", "dbo.DistributionDeals");
            DropForeignKey("dbo.Services_DistributionService", "Id", "dbo.Services");
            DropIndex("dbo.Services_LicenseService", new[] { "LicenseId" });
            DropIndex("dbo.Services_LicenseService", new[] { "Id" });
            DropIndex("dbo.Services_DistributionService", new[] { "DistributionDealId" });
            DropIndex("dbo.Services_DistributionService", new[] { "Id" });
            DropIndex("dbo.Invoices", new[] { "BillingPackage_Id" });
            DropIndex("dbo.Services", new[] { "BillingPackage_Id" });
            // Restoring NOT NULL fails if any invoice or service row has a NULL BillingPackage_Id
            // by then.
            AlterColumn("dbo.Invoices", "BillingPackage_Id", c => c.Int(nullable: false));
            AlterColumn("dbo.Services", "BillingPackage_Id", c => c.Int(nullable: false));
            DropTable("dbo.Services_LicenseService");
            DropTable("dbo.Services_DistributionService");
            CreateIndex("dbo.Invoices", "BillingPackage_Id");
            CreateIndex("dbo.Services", "BillingPackage_Id");
        }
    }
}
