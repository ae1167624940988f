/*
 * Renames the party columns on Licenses and DistributionDeals to Seller and Buyer names and
 * renames their indexes to match. Down reverses each rename.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class RenameLicenseFields : DbMigration
    {
        public override void Up()
        {
            // Only the names change, so the data and foreign keys stay on the renamed columns. The
            // index renames follow so that index names match the new columns.
            RenameColumn("dbo.Licenses", "Distributor_Id", "Seller_Id");
            RenameColumn("dbo.DistributionDeals", "Distributor_Id", "Buyer_Id");
            RenameColumn("dbo.Licenses", "Institution_Id", "Buyer_Id");
            RenameIndex("dbo.DistributionDeals", "IX_Distributor_Id", "IX_Buyer_Id");
            RenameIndex("dbo.Licenses", "IX_Institution_Id", "IX_Buyer_Id");
            RenameIndex("dbo.Licenses", "IX_Distributor_Id", "IX_Seller_Id");
        }
        
        public override void Down()
        {
            // Down runs Up's steps in reverse order, which restores each original name.
            RenameIndex("dbo.Licenses", "IX_Seller_Id", "IX_Distributor_Id");
            RenameIndex("dbo.Licenses", "IX_Buyer_Id", "IX_Institution_Id");
            RenameIndex("dbo.DistributionDeals", "IX_Buyer_Id", "IX_Distributor_Id");
            RenameColumn("dbo.Licenses", "Buyer_Id", "Institution_Id");
            RenameColumn("dbo.DistributionDeals", "Buyer_Id", "Distributor_Id");
            RenameColumn("dbo.Licenses", "Seller_Id", "Distributor_Id");
        }
    }
}
