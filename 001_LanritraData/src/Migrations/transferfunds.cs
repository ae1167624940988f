/*
 * Adds a nullable transfer date and a string URI column to dbo.PledgeDrives, and drops them in
 * reverse order on rollback.
 */
namespace Lanritra.Data.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class transferfunds : DbMigration {
        public override void Up() {
            // Both columns are nullable, so existing drives need no values.
            AddColumn("dbo.PledgeDrives", "DateTransferred", c => c.DateTime());
            AddColumn("dbo.PledgeDrives", "BalancedCreditsUri", c => c.String());
        }
        
        public override void Down() {
            DropColumn("dbo.PledgeDrives", "BalancedCreditsUri");
            DropColumn("dbo.PledgeDrives", "DateTransferred");
        }
    }
}
