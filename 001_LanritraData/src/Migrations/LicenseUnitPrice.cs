namespace Lanritra.Data.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed class LicenseUnitPrice : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(LicenseUnitPrice));
        
        string IMigrationMetadata.Id
        {
            get { return "201412292241010_LicenseUnitPrice"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        

        public override void Up()
        {
            AddColumn("dbo.DistributionDeals", "FilmSplitPercentage", c => c.Double());
            AddColumn("dbo.DistributionDeals", "UnitPrice", c => c.Decimal(precision: 18, scale: 2));
            AddColumn("dbo.Licenses", "UnitPrice", c => c.Decimal(precision: 18, scale: 2));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Licenses", "UnitPrice");
            DropColumn("dbo.DistributionDeals", "UnitPrice");
            DropColumn("dbo.DistributionDeals", "FilmSplitPercentage");
        }
    }
}
