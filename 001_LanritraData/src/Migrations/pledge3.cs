/*
 * Makes PledgeLevels.ParentLevel_Id nullable on Up and restores it to non-nullable on Down.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class pledge3 : DbMigration
    {
        public override void Up()
        {
            // The index is dropped first and rebuilt afterwards because SQL Server will not alter
            // a column that an index depends on.
            DropIndex("dbo.PledgeLevels", new[] { "ParentLevel_Id" });
            AlterColumn("dbo.PledgeLevels", "ParentLevel_Id", c => c.Int());
            CreateIndex("dbo.PledgeLevels", "ParentLevel_Id");
        }
        
        public override void Down()
        {
            DropIndex("dbo.PledgeLevels", new[] { "ParentLevel_Id" });
            // Fails if any level still has a null ParentLevel_Id.
            AlterColumn("dbo.PledgeLevels", "ParentLevel_Id", c => c.Int(nullable: false));
            CreateIndex("dbo.PledgeLevels", "ParentLevel_Id");
        }
    }
}
