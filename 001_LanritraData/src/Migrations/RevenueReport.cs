/*
 * Creates the dbo.RevenueReports table, linked to licenses, distribution deals, collections and
 * users, and adds a nullable ReportFrequency integer to both deals and licenses. Up builds the
 * table with its keys and indexes first, then alters the two existing tables. Down undoes this in
 * reverse: foreign keys and indexes go before the columns and the table.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class RevenueReport : DbMigration
    {
        public override void Up()
        {
            // Only Creator_Id is a required link; the license, deal and collection references are
            // nullable, so a report need not point at any of them. Generated defaults to the
            // server's UTC time when an insert omits it, while Modified and Uploaded have no
            // default and must be supplied. Each foreign key column also gets its own index.
            CreateTable(
                "dbo.RevenueReports",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Amount = c.Decimal(nullable: false, precision: 18, scale: 2),
                        Subscriptions = c.Decimal(nullable: false, precision: 18, scale: 2),
                        Generated = c.DateTimeOffset(nullable: false, precision: 7, defaultValueSql: "GETUTCDATE()"),
                        Modified = c.DateTimeOffset(nullable: false, precision: 7),
                        Uploaded = c.DateTimeOffset(nullable: false, precision: 7),
                        AnalysisResource = c.String(),
                        Year = c.Int(nullable: false),
                        Month = c.Int(nullable: false),
                        License_Id = c.Int(),
                        DistributionDeal_Id = c.Int(),
                        ReportCollection_Id = c.Int(),
                        Creator_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Licenses", t => t.License_Id)
                .ForeignKey("dbo.DistributionDeals", t => t.DistributionDeal_Id)
                .ForeignKey("dbo.Collections", t => t.ReportCollection_Id)
                .ForeignKey("dbo.Users", t => t.Creator_Id)
                .Index(t => t.License_Id)
                .Index(t => t.DistributionDeal_Id)
                .Index(t => t.ReportCollection_Id)
                .Index(t => t.Creator_Id);
            
            // Nullable, so existing deal and license rows need no value.
            AddColumn("dbo.DistributionDeals", "ReportFrequency", c => c.Int());
            AddColumn("dbo.Licenses", "ReportFrequency", c => c.Int());
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.RevenueReports", "Creator_Id", "dbo.Users");
            DropForeignKey("dbo.RevenueReports", "ReportCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.RevenueReports", "DistributionDeal_Id", "dbo.DistributionDeals");
            DropForeignKey("dbo.RevenueReports", "License_Id", "dbo.Licenses");
            // Index names come from the column names by the same convention the Index calls in Up
            // used, so these match.
            DropIndex("dbo.RevenueReports", new[] { "Creator_Id" });
            DropIndex("dbo.RevenueReports", new[] { "ReportCollection_Id" });
            DropIndex("dbo.RevenueReports", new[] { "DistributionDeal_Id" });
            DropIndex("dbo.RevenueReports", new[] { "License_Id" });
            DropColumn("dbo.Licenses", "ReportFrequency");
            DropColumn("dbo.DistributionDeals", "ReportFrequency");
            DropTable("dbo.RevenueReports");
        }
    }
}
