/*
 * Adds an optional link from each award event to an asset row, with an index and foreign key, and
 * removes all three on rollback.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class AwardEvent_ProfileAsset : DbMigration
    {
        public override void Up()
        {
            // The column is a nullable int, so existing award events simply hold NULL and need no
            // backfill before the foreign key is added.
            AddColumn("dbo.AwardEvents", "ProfileAsset_Id", c => c.Int());
            CreateIndex("dbo.AwardEvents", "ProfileAsset_Id");
            AddForeignKey("dbo.AwardEvents", "ProfileAsset_Id", "dbo.Entities_Asset", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.AwardEvents", "ProfileAsset_Id", "dbo.Entities_Asset");
            DropIndex("dbo.AwardEvents", new[] { "ProfileAsset_Id" });
            DropColumn("dbo.AwardEvents", "ProfileAsset_Id");
        }
    }
}
