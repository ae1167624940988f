namespace Lanritra.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.2-31219")]
    public sealed class UnWeirdForeignKeys2 : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(UnWeirdForeignKeys2));

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201508182007213_UnWeirdForeignKeys2"; }
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            DropForeignKey("dbo.Licenses", "Contract", "dbo.Entities_Asset");
            DropForeignKey("dbo.DistributionDeals", "Contract", "dbo.Entities_Asset");
            DropIndex("dbo.Licenses", new[] { "Contract" });
            DropIndex("dbo.DistributionDeals", new[] { "Contract" });
            RenameColumn("dbo.DistributionDeals", "Contract", "Contract_Id");
            RenameColumn("dbo.Licenses", "Contract", "Contract_Id");
            CreateIndex("dbo.DistributionDeals", "Contract_Id");
            CreateIndex("dbo.Licenses", "Contract_Id");
            AddForeignKey("dbo.DistributionDeals", "Contract_Id", "dbo.Entities_Asset", "Id");
            AddForeignKey("dbo.Licenses", "Contract_Id", "dbo.Entities_Asset", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.Licenses", "Contract_Id", "dbo.Entities_Asset");
            DropForeignKey("dbo.DistributionDeals", "Contract_Id", "dbo.Entities_Asset");
            DropIndex("dbo.Licenses", new[] { "Contract_Id" });
            DropIndex("dbo.DistributionDeals", new[] { "Contract_Id" });
            RenameColumn("dbo.DistributionDeals", "Contract_Id", "Contract");
            RenameColumn("dbo.Licenses", "Contract_Id", "Contract");
            CreateIndex("dbo.DistributionDeals", "Contract");
            CreateIndex("dbo.Licenses", "Contract");
            AddForeignKey("dbo.DistributionDeals", "Contract", "dbo.Entities_Asset", "Id");
            AddForeignKey("dbo.Licenses", "Contract", "dbo.Entities_Asset", "Id");
        }
    }
}
