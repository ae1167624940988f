/*
 * Links licenses and distribution deals to assets and collections through nullable int foreign key
 * columns, in both directions between Entities_Asset and the two deal tables. Up adds the columns,
 * then indexes them, then adds the constraints; Down undoes these in the opposite order.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class LicenseContract : DbMigration
    {
        public override void Up()
        {
            // All six columns are nullable, so existing rows get NULL and the foreign keys added
            // below accept them without backfilling.
            AddColumn("dbo.Entities_Asset", "License_Id", c => c.Int());
            AddColumn("dbo.Entities_Asset", "DistributionDeal_Id", c => c.Int());
            AddColumn("dbo.DistributionDeals", "Contract", c => c.Int());
            AddColumn("dbo.DistributionDeals", "DocumentCollection_Id", c => c.Int());
            AddColumn("dbo.Licenses", "Contract", c => c.Int());
            AddColumn("dbo.Licenses", "DocumentCollection_Id", c => c.Int());
            // Each index and foreign key needs its column to exist already, hence columns first.
            CreateIndex("dbo.DistributionDeals", "Contract");
            CreateIndex("dbo.DistributionDeals", "DocumentCollection_Id");
            CreateIndex("dbo.Licenses", "Contract");
            CreateIndex("dbo.Licenses", "DocumentCollection_Id");
            CreateIndex("dbo.Entities_Asset", "License_Id");
            CreateIndex("dbo.Entities_Asset", "DistributionDeal_Id");
            // Contract points from a deal or license to an asset row, while License_Id and
            // DistributionDeal_Id point the other way, so the tables reference each other.
            AddForeignKey("dbo.DistributionDeals", "Contract", "dbo.Entities_Asset", "Id");
            AddForeignKey("dbo.Licenses", "Contract", "dbo.Entities_Asset", "Id");
            AddForeignKey("dbo.DistributionDeals", "DocumentCollection_Id", "dbo.Collections", "Id");
            AddForeignKey("dbo.Licenses", "DocumentCollection_Id", "dbo.Collections", "Id");
            AddForeignKey("dbo.Entities_Asset", "License_Id", "dbo.Licenses", "Id");
            AddForeignKey("dbo.Entities_Asset", "DistributionDeal_Id", "dbo.DistributionDeals", "Id");
        }
        
        public override void Down()
        {
            // Constraints go first because SQL Server refuses to drop a column that a foreign key
            // or index still depends on.
            DropForeignKey("dbo.Entities_Asset", "DistributionDeal_Id", "dbo.DistributionDeals");
            DropForeignKey("dbo.Entities_Asset", "License_Id", "dbo.Licenses");
            DropForeignKey("dbo.Licenses", "DocumentCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.DistributionDeals", "DocumentCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Licenses", "Contract", "dbo.Entities_Asset");
            DropForeignKey("dbo.DistributionDeals", "Contract", "dbo.Entities_Asset");
            // Indexes are dropped by their column array, matching the default names CreateIndex
            // gave them.
            DropIndex("dbo.Entities_Asset", new[] { "DistributionDeal_Id" });
            DropIndex("dbo.Entities_Asset", new[] { "License_Id" });
            DropIndex("dbo.Licenses", new[] { "DocumentCollection_Id" });
            DropIndex("dbo.Licenses", new[] { "Contract" });
            DropIndex("dbo.DistributionDeals", new[] { "DocumentCollection_Id" });
            DropIndex("dbo.DistributionDeals", new[] { "Contract" });
            DropColumn("dbo.Licenses", "DocumentCollection_Id");
            DropColumn("dbo.Licenses", "Contract");
            DropColumn("dbo.DistributionDeals", "DocumentCollection_Id");
            DropColumn("dbo.DistributionDeals", "Contract");
            DropColumn("dbo.Entities_Asset", "DistributionDeal_Id");
            DropColumn("dbo.Entities_Asset", "License_Id");
        }
    }
}
