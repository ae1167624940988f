/*
 * Adds a required integer Status column to dbo.AccessControlListEntries; Down drops it, discarding
 * any stored values.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class AccessControlListEntriesStatus : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.AccessControlListEntries", "Status", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.AccessControlListEntries", "Status");
        }
    }
}
