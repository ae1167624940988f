/*
 * Removes the Contract_Id links from DistributionDeals and Licenses to Entities_Asset and adds an
 * IsCertifiedBuyer flag to Entities_Institution. Down restores the removed columns, indexes and
 * keys.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Merge2 : DbMigration
    {
        public override void Up()
        {
            // The foreign keys and indexes are dropped first because SQL Server will not drop a
            // column that an index or constraint still depends on.
            DropForeignKey("dbo.DistributionDeals", "Contract_Id", "dbo.Entities_Asset");
            DropForeignKey("dbo.Licenses", "Contract_Id", "dbo.Entities_Asset");
            DropIndex("dbo.DistributionDeals", new[] { "Contract_Id" });
            DropIndex("dbo.Licenses", new[] { "Contract_Id" });
            AddColumn("dbo.Entities_Institution", "IsCertifiedBuyer", c => c.Boolean(nullable: false));
            DropColumn("dbo.DistributionDeals", "Contract_Id");
            DropColumn("dbo.Licenses", "Contract_Id");
        }
        
        public override void Down()
        {
            // The restored Contract_Id columns are nullable and empty, because Up discarded their
            // values. Indexes and keys are recreated only after the columns exist.
            AddColumn("dbo.Licenses", "Contract_Id", c => c.Int());
            AddColumn("dbo.DistributionDeals", "Contract_Id", c => c.Int());
            DropColumn("dbo.Entities_Institution", "IsCertifiedBuyer");
            CreateIndex("dbo.Licenses", "Contract_Id");
            CreateIndex("dbo.DistributionDeals", "Contract_Id");
            AddForeignKey("dbo.Licenses", "Contract_Id", "dbo.Entities_Asset", "Id");
            AddForeignKey("dbo.DistributionDeals", "Contract_Id", "dbo.Entities_Asset", "Id");
        }
    }
}
