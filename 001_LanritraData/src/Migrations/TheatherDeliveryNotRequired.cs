/*
 * Relaxes three string columns on Services_TheaterDeliveryService from required to nullable. Down
 * makes the same three columns non-nullable again.
 */
using System;
using System.Data.Entity.Migrations;

namespace Lanritra.Data.Migrations
{
    public partial class TheatherDeliveryNotRequired : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.Services_TheaterDeliveryService", "LabContactEmail", c => c.String());
            AlterColumn("dbo.Services_TheaterDeliveryService", "LabContactPhone", c => c.String());
            AlterColumn("dbo.Services_TheaterDeliveryService", "ProjectionistInstructions", c => c.String());
        }
        
        public override void Down()
        {
            // Restoring NOT NULL fails if any row holds a null in these columns by then, so such
            // rows must be filled before rolling back.
            AlterColumn("dbo.Services_TheaterDeliveryService", "ProjectionistInstructions", c => c.String(nullable: false));
            AlterColumn("dbo.Services_TheaterDeliveryService", "LabContactPhone", c => c.String(nullable: false));
            AlterColumn("dbo.Services_TheaterDeliveryService", "LabContactEmail", c => c.String(nullable: false));
        }
    }
}
