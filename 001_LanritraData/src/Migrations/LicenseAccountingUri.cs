/*
 * Adds nullable string DebitUri and CreditUri columns to both DistributionDeals and Licenses, and
 * removes them on downgrade.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class LicenseAccountingUri : DbMigration
    {
        public override void Up()
        {
            // Nullable, so existing rows simply get NULL and no backfill is needed.
            AddColumn("dbo.DistributionDeals", "DebitUri", c => c.String());
            AddColumn("dbo.DistributionDeals", "CreditUri", c => c.String());
            AddColumn("dbo.Licenses", "DebitUri", c => c.String());
            AddColumn("dbo.Licenses", "CreditUri", c => c.String());
        }
        
        public override void Down()
        {
            // Drops in the reverse order of creation.
            DropColumn("dbo.Licenses", "CreditUri");
            DropColumn("dbo.Licenses", "DebitUri");
            DropColumn("dbo.DistributionDeals", "CreditUri");
            DropColumn("dbo.DistributionDeals", "DebitUri");
        }
    }
}
