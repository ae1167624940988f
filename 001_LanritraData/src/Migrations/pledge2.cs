/*
 * Makes PledgeDrives.ProfileAsset_Id nullable on Up and restores it to non-nullable on Down.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class pledge2 : DbMigration
    {
        public override void Up()
        {
            // The index is dropped first and rebuilt afterwards because SQL Server will not alter
            // a column that an index depends on.
            DropIndex("dbo.PledgeDrives", new[] { "ProfileAsset_Id" });
            AlterColumn("dbo.PledgeDrives", "ProfileAsset_Id", c => c.Int());
            CreateIndex("dbo.PledgeDrives", "ProfileAsset_Id");
        }
        
        public override void Down()
        {
            DropIndex("dbo.PledgeDrives", new[] { "ProfileAsset_Id" });
            // Fails if any row still holds null in this column.
            AlterColumn("dbo.PledgeDrives", "ProfileAsset_Id", c => c.Int(nullable: false));
            CreateIndex("dbo.PledgeDrives", "ProfileAsset_Id");
        }
    }
}
