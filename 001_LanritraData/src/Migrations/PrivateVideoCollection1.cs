namespace Lanritra.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed class PrivateVideoCollection1 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PrivateVideoCollection1));

        public override void Up()
        {
            AddColumn("dbo.Entities", "PrivateVideoCollection_Id", c => c.Int());
            CreateIndex("dbo.Entities", "PrivateVideoCollection_Id");
            AddForeignKey("dbo.Entities", "PrivateVideoCollection_Id", "dbo.Collections", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.Entities", "PrivateVideoCollection_Id", "dbo.Collections");
            DropIndex("dbo.Entities", new[] { "PrivateVideoCollection_Id" });
            DropColumn("dbo.Entities", "PrivateVideoCollection_Id");
        }

        string IMigrationMetadata.Id
        {
            get { return "201409181938178_PrivateVideoCollection1"; }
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
