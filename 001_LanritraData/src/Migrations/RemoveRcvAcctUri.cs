/*
 * Drops ReceivingAccountUri from distribution deals and licenses; Down brings it back as a string
 * column holding no data.
 */
using System;
using System.Data.Entity.Migrations;

namespace Lanritra.Data.Migrations
{
    public sealed partial class RemoveRcvAcctUri : DbMigration
    {
        public override void Up()
        {
            DropColumn("dbo.DistributionDeals", "ReceivingAccountUri");
            DropColumn("dbo.Licenses", "ReceivingAccountUri");
        }
        
        public override void Down()
        {
            // Re-added in reverse of the order of the drops in Up.
            AddColumn("dbo.Licenses", "ReceivingAccountUri", c => c.String());
            AddColumn("dbo.DistributionDeals", "ReceivingAccountUri", c => c.String());
        }
    }
}
