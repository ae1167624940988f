/*
 * Adds a FacilityGateways table, each row tying one Facilities row to one X509Keys row, and a
 * GatewayDeliveries join table that pairs gateways with Services_TheaterDeliveryService rows
 * many-to-many. It also adds a nullable DateDCPDeliveryEnds column to that service table. Down
 * undoes Up, removing foreign keys and indexes before the columns and tables they depend on.
 */
using System.Data.Entity.Migrations;

namespace Lanritra.Data.Migrations
{
    public partial class FacilityGateway : DbMigration
    {
        public override void Up()
        {
            // Both foreign key columns are non-nullable ints, so a gateway row cannot exist
            // without its facility and its certificate. The two indexes back lookups on those
            // keys.
            CreateTable(
                "dbo.FacilityGateways",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CertificateId = c.Int(nullable: false),
                        Facility_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.X509Keys", t => t.CertificateId)
                .ForeignKey("dbo.Facilities", t => t.Facility_Id)
                .Index(t => t.CertificateId)
                .Index(t => t.Facility_Id);
            
            // The composite primary key over both ids lets each gateway-service pair appear only
            // once. This table is created after FacilityGateways because its key references that
            // table.
            CreateTable(
                "dbo.GatewayDeliveries",
                c => new
                    {
                        FacilityGatewayId = c.Int(nullable: false),
                        TheaterDeliveryServiceId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.FacilityGatewayId, t.TheaterDeliveryServiceId })
                .ForeignKey("dbo.Services_TheaterDeliveryService", t => t.TheaterDeliveryServiceId)
                .ForeignKey("dbo.FacilityGateways", t => t.FacilityGatewayId)
                .Index(t => t.FacilityGatewayId)
                .Index(t => t.TheaterDeliveryServiceId);
            
            AddColumn("dbo.Services_TheaterDeliveryService", "DateDCPDeliveryEnds", c => c.DateTimeOffset(precision: 7));
        }
        
        public override void Down()
        {
            // Constraints are removed first because a table cannot be dropped while another
            // table's foreign key still references it. For the same reason GatewayDeliveries is
            // dropped before FacilityGateways.
            DropForeignKey("dbo.FacilityGateways", "Facility_Id", "dbo.Facilities");
            DropForeignKey("dbo.FacilityGateways", "CertificateId", "dbo.X509Keys");
            DropForeignKey("dbo.GatewayDeliveries", "FacilityGatewayId", "dbo.FacilityGateways");
            DropForeignKey("dbo.GatewayDeliveries", "TheaterDeliveryServiceId", "dbo.Services_TheaterDeliveryService");
            DropIndex("dbo.GatewayDeliveries", new[] { "TheaterDeliveryServiceId" });
            DropIndex("dbo.GatewayDeliveries", new[] { "FacilityGatewayId" });
            DropIndex("dbo.FacilityGateways", new[] { "Facility_Id" });
            DropIndex("dbo.FacilityGateways", new[] { "CertificateId" });
            DropColumn("dbo.Services_TheaterDeliveryService", "DateDCPDeliveryEnds");
            DropTable("dbo.GatewayDeliveries");
            DropTable("dbo.FacilityGateways");
        }
    }
}
