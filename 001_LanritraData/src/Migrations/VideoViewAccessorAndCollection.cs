namespace Lanritra.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed class VideoViewAccessorAndCollection : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(VideoViewAccessorAndCollection));
        
        string IMigrationMetadata.Id
        {
            get { return "201412222214391_VideoViewAccessorAndCollection"; }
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
            AddColumn("dbo.VideoViews", "Collection_Id", c => c.Int(nullable: false));
            AddColumn("dbo.VideoViews", "Accessor_Id", c => c.Int());
            CreateIndex("dbo.VideoViews", "Collection_Id");
            CreateIndex("dbo.VideoViews", "Accessor_Id");
            AddForeignKey("dbo.VideoViews", "Collection_Id", "dbo.Collections", "Id");
            AddForeignKey("dbo.VideoViews", "Accessor_Id", "dbo.Entities", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.VideoViews", "Accessor_Id", "dbo.Entities");
            DropForeignKey("dbo.VideoViews", "Collection_Id", "dbo.Collections");
            DropIndex("dbo.VideoViews", new[] { "Accessor_Id" });
            DropIndex("dbo.VideoViews", new[] { "Collection_Id" });
            DropColumn("dbo.VideoViews", "Accessor_Id");
            DropColumn("dbo.VideoViews", "Collection_Id");
        }
    }
}
