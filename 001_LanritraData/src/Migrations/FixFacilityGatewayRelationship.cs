namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class FixFacilityGatewayRelationship : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(FixFacilityGatewayRelationship));
        
        public override void Up()
        {
            DropForeignKey("dbo.FacilityGateways", "FacilityId", "dbo.Facilities");
            DropForeignKey("dbo.FacilityGateways", "Id", "dbo.Facilities");
            DropIndex("dbo.FacilityGateways", new[] { "Id" });
            DropIndex("dbo.FacilityGateways", new[] { "FacilityId" });
            DropPrimaryKey("dbo.FacilityGateways");
            AlterColumn("dbo.FacilityGateways", "Id", c => c.Int(nullable: false, identity: true));
            AddPrimaryKey("dbo.FacilityGateways", "Id");
            DropColumn("dbo.FacilityGateways", "FacilityId");
        }
        
        public override void Down()
        {
            AddColumn("dbo.FacilityGateways", "FacilityId", c => c.Int(nullable: false));
            DropPrimaryKey("dbo.FacilityGateways");
            AlterColumn("dbo.FacilityGateways", "Id", c => c.Int(nullable: false));
            AddPrimaryKey("dbo.FacilityGateways", "Id");
            CreateIndex("dbo.FacilityGateways", "FacilityId");
            CreateIndex("dbo.FacilityGateways", "Id");
            AddForeignKey("dbo.FacilityGateways", "Id", "dbo.Facilities", "Id");
            AddForeignKey("dbo.FacilityGateways", "FacilityId", "dbo.Facilities", "Id");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201703132245107_FixFacilityGatewayRelationship"; }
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
