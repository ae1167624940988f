namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class FixFacilityGatewayRelationship2 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(FixFacilityGatewayRelationship2));
        
        public override void Up()
        {
            AddColumn("dbo.FacilityGateways", "Facility_Id", c => c.Int());
            CreateIndex("dbo.FacilityGateways", "Facility_Id");
            AddForeignKey("dbo.FacilityGateways", "Facility_Id", "dbo.Facilities", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.FacilityGateways", "Facility_Id", "dbo.Facilities");
            DropIndex("dbo.FacilityGateways", new[] { "Facility_Id" });
            DropColumn("dbo.FacilityGateways", "Facility_Id");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201703132306573_FixFacilityGatewayRelationship2"; }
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
