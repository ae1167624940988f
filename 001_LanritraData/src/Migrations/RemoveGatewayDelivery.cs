namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class RemoveGatewayDelivery : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(RemoveGatewayDelivery));
        
        public override void Up()
        {
            DropForeignKey("dbo.GatewayDeliveries", "TheaterDeliveryServiceId", "dbo.Services_TheaterDeliveryService");
            DropForeignKey("dbo.GatewayDeliveries", "FacilityGatewayId", "dbo.FacilityGateways");
            DropIndex("dbo.GatewayDeliveries", new[] { "FacilityGatewayId" });
            DropIndex("dbo.GatewayDeliveries", new[] { "TheaterDeliveryServiceId" });
            DropForeignKey("dbo.FacilityGateways", "Facility_Id", "dbo.Facilities");
            RenameColumn(table: "dbo.FacilityGateways", name: "Facility_Id", newName: "FacilityId");
            RenameIndex(table: "dbo.FacilityGateways", name: "IX_Facility_Id", newName: "IX_FacilityId");
            DropPrimaryKey("dbo.FacilityGateways");
            AlterColumn("dbo.FacilityGateways", "Id", c => c.Int(nullable: false));
            AddPrimaryKey("dbo.FacilityGateways", "Id");
            CreateIndex("dbo.FacilityGateways", "Id");
            AddForeignKey("dbo.FacilityGateways", "FacilityId", "dbo.Facilities", "Id");
            DropTable("dbo.GatewayDeliveries");
        }
        
        public override void Down()
        {
            CreateTable(
                "dbo.GatewayDeliveries",
                c => new
                    {
                        FacilityGatewayId = c.Int(nullable: false),
                        TheaterDeliveryServiceId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.FacilityGatewayId, t.TheaterDeliveryServiceId });
            
            DropForeignKey("dbo.FacilityGateways", "FacilityId", "dbo.Facilities");
            DropIndex("dbo.FacilityGateways", new[] { "Id" });
            DropPrimaryKey("dbo.FacilityGateways");
            AlterColumn("dbo.FacilityGateways", "Id", c => c.Int(nullable: false, identity: true));
            AddPrimaryKey("dbo.FacilityGateways", "Id");
            RenameIndex(table: "dbo.FacilityGateways", name: "IX_FacilityId", newName: "IX_Facility_Id");
            RenameColumn(table: "dbo.FacilityGateways", name: "FacilityId", newName: "Facility_Id");
            AddForeignKey("dbo.FacilityGateways", "Facility_Id", "dbo.Facilities", "Id");
            CreateIndex("dbo.GatewayDeliveries", "TheaterDeliveryServiceId");
            CreateIndex("dbo.GatewayDeliveries", "FacilityGatewayId");
            AddForeignKey("dbo.GatewayDeliveries", "FacilityGatewayId", "dbo.FacilityGateways", "Id");
            AddForeignKey("dbo.GatewayDeliveries", "TheaterDeliveryServiceId", "dbo.Services_TheaterDeliveryService", "Id");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201702272148213_RemoveGatewayDelivery"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
