/*
 * Adds a nullable string ReceivingAccountUri column to DistributionDeals and Licenses, and drops
 * it from both on downgrade.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class LicenseRcvAccount : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.DistributionDeals", "ReceivingAccountUri", c => c.String());
            AddColumn("dbo.Licenses", "ReceivingAccountUri", c => c.String());
        }
        
        public override void Down()
        {
            // Drops in reverse order of the columns added in Up.
            DropColumn("dbo.Licenses", "ReceivingAccountUri");
            DropColumn("dbo.DistributionDeals", "ReceivingAccountUri");
        }
    }
}
