namespace Lanritra.Data.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed class VideoView : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(VideoView));
        
        string IMigrationMetadata.Id
        {
            get { return "201412090060001_VideoView"; }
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
            CreateTable(
                "dbo.VideoViews",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        DateCreated = c.DateTimeOffset(nullable: false, precision: 7),
                        DateLastUpdated = c.DateTimeOffset(nullable: false, precision: 7),
                        TimeWatched = c.Int(nullable: false),
                        Asset_Id = c.Int(nullable: false),
                        User_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Entities_Asset", t => t.Asset_Id)
                .ForeignKey("dbo.Users", t => t.User_Id)
                .Index(t => t.Asset_Id)
                .Index(t => t.User_Id);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.VideoViews", "User_Id", "dbo.Users");
            DropForeignKey("dbo.VideoViews", "Asset_Id", "dbo.Entities_Asset");
            DropIndex("dbo.VideoViews", new[] { "User_Id" });
            DropIndex("dbo.VideoViews", new[] { "Asset_Id" });
            DropTable("dbo.VideoViews");
        }
    }
}
