/*
 * Replaces the single LabContactInfo column on Services_TheaterDeliveryService with separate
 * required LabContactEmail and LabContactPhone columns. Down restores the single column.
 */
using System;
using System.Data.Entity.Migrations;

namespace Lanritra.Data.Migrations
{
    public partial class theaterdeliverylabcontacts : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Services_TheaterDeliveryService", "LabContactEmail", c => c.String(nullable: false));
            AddColumn("dbo.Services_TheaterDeliveryService", "LabContactPhone", c => c.String(nullable: false));
            // The LabContactInfo values are removed here without being copied into the two new
            // columns, so existing rows keep only the defaults of the new columns.
            DropColumn("dbo.Services_TheaterDeliveryService", "LabContactInfo");
        }
        
        public override void Down()
        {
            AddColumn("dbo.Services_TheaterDeliveryService", "LabContactInfo", c => c.String(nullable: false));
            DropColumn("dbo.Services_TheaterDeliveryService", "LabContactPhone");
            DropColumn("dbo.Services_TheaterDeliveryService", "LabContactEmail");
        }
    }
}
