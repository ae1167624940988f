namespace Lanritra.Data.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed class VideoViewClientIP : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(VideoViewClientIP));
        
        string IMigrationMetadata.Id
        {
            get { return "201412090060002_VideoViewClientIP"; }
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
            AddColumn("dbo.VideoViews", "DateModified", c => c.DateTimeOffset(nullable: false, precision: 7));
            AddColumn("dbo.VideoViews", "ClientIP", c => c.String(nullable: false));
            DropColumn("dbo.VideoViews", "DateLastUpdated");
        }
        
        public override void Down()
        {
            AddColumn("dbo.VideoViews", "DateLastUpdated", c => c.DateTimeOffset(nullable: false, precision: 7));
            DropColumn("dbo.VideoViews", "ClientIP");
            DropColumn("dbo.VideoViews", "DateModified");
        }
    }
}
