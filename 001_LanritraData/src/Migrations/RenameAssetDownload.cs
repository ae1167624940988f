/*
 * Removes the Entity_Id link from downloads and renames AssetsDownloads to AssetDownloads; Down
 * restores both but discards every existing download row.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class RenameAssetDownload : DbMigration
    {
        public override void Up()
        {
            // The foreign key and index go first because the column cannot be dropped while they
            // depend on it.
            DropForeignKey("dbo.AssetsDownloads", "Entity_Id", "dbo.Entities");
            DropIndex("dbo.AssetsDownloads", new[] { "Entity_Id" });
            DropColumn("dbo.AssetsDownloads", "Entity_Id");
            RenameTable(name: "dbo.AssetsDownloads", newName: "AssetDownloads");
        }
        
        public override void Down()
        {
            RenameTable(name: "dbo.AssetDownloads", newName: "AssetsDownloads");
            AddColumn("dbo.AssetsDownloads", "Entity_Id", c => c.Int(nullable: false));
            CreateIndex("dbo.AssetsDownloads", "Entity_Id");

            // Because it makes no sense to try to retroactively find the target Entity_Ids
            Sql("DELETE FROM dbo.AssetsDownloads");
            // The delete above runs first, so this constraint on the non-nullable Entity_Id is
            // created over an empty table.
            AddForeignKey("dbo.AssetsDownloads", "Entity_Id", "dbo.Entities", "Id");
        }
    }
}
