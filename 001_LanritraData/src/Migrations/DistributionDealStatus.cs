/*
 * Switches DistributionDeals.Status between int and non-null smallint in each direction.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class DistributionDealStatus : DbMigration
    {
        public override void Up()
        {
            // Fails if any stored status lies outside -32768 to 32767.
            AlterColumn("dbo.DistributionDeals", "Status", c => c.Short(nullable: false));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.DistributionDeals", "Status", c => c.Int(nullable: false));
        }
    }
}
