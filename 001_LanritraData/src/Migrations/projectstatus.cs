/*
 * Adds a required integer Status column to projects; rollback removes a named index on the
 * projects table and then the column itself.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class projectstatus : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Entities_Project", "Status", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropIndex("dbo.Entities_Project", "IX_Entities_Project_Status");
            DropColumn("dbo.Entities_Project", "Status");
        }
    }
}
