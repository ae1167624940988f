/*
 * Adds DateLastRequest to dbo.FacilityGateways on upgrade and drops it on downgrade.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class GatewayDateLastRequest : DbMigration
    {
        public override void Up()
        {
            // Left nullable with no default, so existing gateway rows start as null.
            AddColumn("dbo.FacilityGateways", "DateLastRequest", c => c.DateTimeOffset(precision: 7));
        }
        
        public override void Down()
        {
            DropColumn("dbo.FacilityGateways", "DateLastRequest");
        }
    }
}
