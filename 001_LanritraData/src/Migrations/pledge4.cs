/*
 * Replaces the PledgeLevels integer column Quanity with a new non-nullable Quantity column, and
 * Down reverses the swap.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class pledge4 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.PledgeLevels", "Quantity", c => c.Int(nullable: false));
            // No values are copied across before the drop, so existing counts are lost.
            DropColumn("dbo.PledgeLevels", "Quanity");
        }
        
        public override void Down()
        {
            AddColumn("dbo.PledgeLevels", "Quanity", c => c.Int(nullable: false));
            DropColumn("dbo.PledgeLevels", "Quantity");
        }
    }
}
