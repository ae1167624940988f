/*
 * Adds an optional IconParent_Id key to dbo.VideoFormats that points back into the same table, and
 * removes it on downgrade.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class VideoFormatIconParents : DbMigration
    {
        public override void Up()
        {
            // The column is created before its index and foreign key because both need it to
            // exist, and Down removes them in reverse order.
            AddColumn("dbo.VideoFormats", "IconParent_Id", c => c.Int());
            CreateIndex("dbo.VideoFormats", "IconParent_Id");
            AddForeignKey("dbo.VideoFormats", "IconParent_Id", "dbo.VideoFormats", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.VideoFormats", "IconParent_Id", "dbo.VideoFormats");
            DropIndex("dbo.VideoFormats", new[] { "IconParent_Id" });
            DropColumn("dbo.VideoFormats", "IconParent_Id");
        }
    }
}
