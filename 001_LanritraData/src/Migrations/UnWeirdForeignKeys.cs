namespace Lanritra.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.2-31219")]
    public sealed class UnWeirdForeignKeys : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(UnWeirdForeignKeys));

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201508182004575_UnWeirdForeignKeys"; }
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
            DropForeignKey("dbo.Entities_Asset", "License_Id", "dbo.Licenses");
            DropForeignKey("dbo.Entities_Asset", "DistributionDeal_Id", "dbo.DistributionDeals");
            DropIndex("dbo.Entities_Asset", new[] { "License_Id" });
            DropIndex("dbo.Entities_Asset", new[] { "DistributionDeal_Id" });
            DropColumn("dbo.Entities_Asset", "License_Id");
            DropColumn("dbo.Entities_Asset", "DistributionDeal_Id");
            DropForeignKey("dbo.Entities_Person", "User_Id", "dbo.Users");
            DropIndex("dbo.Entities_Person", new[] { "User_Id" });
            DropColumn("dbo.Entities_Person", "User_Id");
        }
        
        public override void Down()
        {
            AddColumn("dbo.Entities_Asset", "DistributionDeal_Id", c => c.Int());
            AddColumn("dbo.Entities_Asset", "License_Id", c => c.Int());
            CreateIndex("dbo.Entities_Asset", "DistributionDeal_Id");
            CreateIndex("dbo.Entities_Asset", "License_Id");
            AddForeignKey("dbo.Entities_Asset", "DistributionDeal_Id", "dbo.DistributionDeals", "Id");
            AddForeignKey("dbo.Entities_Asset", "License_Id", "dbo.Licenses", "Id");
            AddColumn("dbo.Entities_Person", "User_Id", c => c.Int());
            CreateIndex("dbo.Entities_Person", "User_Id");
            AddForeignKey("dbo.Entities_Person", "User_Id", "dbo.Users", "Id");
        }
    }
}
