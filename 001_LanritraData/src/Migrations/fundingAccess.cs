namespace Lanritra.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.2-31219")]
    public sealed class fundingAccess : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(fundingAccess));

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201507152048020_fundingAccess"; }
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
            AddColumn("dbo.Entities_Project", "FundingCollection_Id", c => c.Int());
            CreateIndex("dbo.Entities_Project", "FundingCollection_Id");
            AddForeignKey("dbo.Entities_Project", "FundingCollection_Id", "dbo.Collections", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.Entities_Project", "FundingCollection_Id", "dbo.Collections");
            DropIndex("dbo.Entities_Project", new[] { "FundingCollection_Id" });
            DropColumn("dbo.Entities_Project", "FundingCollection_Id");
        }
    }
}
