namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed class LicenseOrders : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("dbo.DistributionDeals", "OrderUri", c => c.String());
            AddColumn("dbo.Licenses", "OrderUri", c => c.String());
            DropColumn("dbo.DistributionDeals", "DebitUri");
            DropColumn("dbo.DistributionDeals", "CreditUri");
            DropColumn("dbo.Licenses", "DebitUri");
            DropColumn("dbo.Licenses", "CreditUri");
        }
        
        public override void Down()
        {
            AddColumn("dbo.Licenses", "CreditUri", c => c.String());
            AddColumn("dbo.Licenses", "DebitUri", c => c.String());
            AddColumn("dbo.DistributionDeals", "CreditUri", c => c.String());
            AddColumn("dbo.DistributionDeals", "DebitUri", c => c.String());
            DropColumn("dbo.Licenses", "OrderUri");
            DropColumn("dbo.DistributionDeals", "OrderUri");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201412090055063_LicenseOrders"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(LicenseOrders));
    }
}
