/*
 * Lets pledge levels leave Quantity empty. Down restores NOT NULL and fails while any row still
 * holds NULL there.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class pledgelevel : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.PledgeLevels", "Quantity", c => c.Int());
        }
        
        public override void Down()
        {
            AlterColumn("dbo.PledgeLevels", "Quantity", c => c.Int(nullable: false));
        }
    }
}
