/*
 * Adds a nullable ProfileVideo_Id on Entities that references an Entities_Asset row, with an
 * index, and removes all three on downgrade.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class ProfileVideo : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Entities", "ProfileVideo_Id", c => c.Int());
            CreateIndex("dbo.Entities", "ProfileVideo_Id");
            AddForeignKey("dbo.Entities", "ProfileVideo_Id", "dbo.Entities_Asset", "Id");
        }
        
        public override void Down()
        {
            // The constraint is dropped before the index and column it depends on.
            DropForeignKey("dbo.Entities", "ProfileVideo_Id", "dbo.Entities_Asset");
            DropIndex("dbo.Entities", new[] { "ProfileVideo_Id" });
            DropColumn("dbo.Entities", "ProfileVideo_Id");
        }
    }
}
