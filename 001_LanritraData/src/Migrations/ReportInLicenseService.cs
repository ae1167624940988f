/*
 * Moves the service tables' foreign-key columns to underscore names and optionally links each
 * service row to a revenue report. Up renames the columns and their indexes, adds nullable
 * RevenueReport_Id columns, indexes them and adds foreign keys to dbo.RevenueReports. Down undoes
 * each step in reverse order.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class ReportInLicenseService : DbMigration
    {
        public override void Up()
        {
            // Renaming keeps the data and existing constraints. Each index is renamed separately
            // so that its name matches its new column.
            RenameColumn("dbo.Services_DistributionService", "DistributionDealId", "DistributionDeal_Id");
            RenameColumn("dbo.Services_LicenseService", "LicenseId", "License_Id");
            RenameIndex("dbo.Services_DistributionService", "IX_DistributionDealId", "IX_DistributionDeal_Id");
            RenameIndex("dbo.Services_LicenseService", "IX_LicenseId", "IX_License_Id");
            // The column is nullable, so existing services need no report and stay null.
            AddColumn("dbo.Services_DistributionService", "RevenueReport_Id", c => c.Int());
            AddColumn("dbo.Services_LicenseService", "RevenueReport_Id", c => c.Int());
            CreateIndex("dbo.Services_DistributionService", "RevenueReport_Id");
            CreateIndex("dbo.Services_LicenseService", "RevenueReport_Id");
            // The keys are added only after the columns and indexes exist. Each one points at
            // RevenueReports.Id.
            AddForeignKey("dbo.Services_DistributionService", "RevenueReport_Id", "dbo.RevenueReports", "Id");
            AddForeignKey("dbo.Services_LicenseService", "RevenueReport_Id", "dbo.RevenueReports", "Id");
        }
        
        public override void Down()
        {
            // The keys and indexes go first so the columns can be dropped. Any stored report links
            // are lost.
            DropForeignKey("dbo.Services_LicenseService", "RevenueReport_Id", "dbo.RevenueReports");
            DropForeignKey("dbo.Services_DistributionService", "RevenueReport_Id", "dbo.RevenueReports");
            DropIndex("dbo.Services_LicenseService", new[] { "RevenueReport_Id" });
            DropIndex("dbo.Services_DistributionService", new[] { "RevenueReport_Id" });
            DropColumn("dbo.Services_LicenseService", "RevenueReport_Id");
            DropColumn("dbo.Services_DistributionService", "RevenueReport_Id");
            // The renames run last and bring back the names this migration started from.
            RenameIndex("dbo.Services_LicenseService", "IX_License_Id", "IX_LicenseId");
            RenameIndex("dbo.Services_DistributionService", "IX_DistributionDeal_Id", "IX_DistributionDealId");
            RenameColumn("dbo.Services_LicenseService", "License_Id", "LicenseId");
            RenameColumn("dbo.Services_DistributionService", "DistributionDeal_Id", "DistributionDealId");
        }
    }
}
