/*
 * Adds a required integer Status column to the facility and theater delivery service link table.
 * Down drops the column along with its values.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class TheaterDeliveryStatus : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.TheaterDeliveryServiceFacilities", "Status", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.TheaterDeliveryServiceFacilities", "Status");
        }
    }
}
