namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class GatewaySoftwareVersions : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(GatewaySoftwareVersions));
        
        public override void Up()
        {
            AddColumn("dbo.FacilityGateways", "InstalledSoftwareVersion", c => c.String());
            AddColumn("dbo.FacilityGateways", "ReleasedSoftwareVersion", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.FacilityGateways", "ReleasedSoftwareVersion");
            DropColumn("dbo.FacilityGateways", "InstalledSoftwareVersion");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201702281916355_GatewaySoftwareVersions"; }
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
