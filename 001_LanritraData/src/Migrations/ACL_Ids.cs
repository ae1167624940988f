/*
 * Converts dbo.AccessControlListEntries from a composite key over its two foreign-key columns to a
 * surrogate identity key, renaming those columns and their indexes to underscore names along the
 * way; Down undoes each step in reverse order.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class ACL_Ids : DbMigration
    {
        public override void Up()
        {
            RenameColumn(table: "dbo.AccessControlListEntries", name: "AccessControlListId", newName: "AccessControlList_Id");
            RenameColumn(table: "dbo.AccessControlListEntries", name: "EntityId", newName: "Entity_Id");
            RenameIndex(table: "dbo.AccessControlListEntries", name: "IX_AccessControlListId", newName: "IX_AccessControlList_Id");
            RenameIndex(table: "dbo.AccessControlListEntries", name: "IX_EntityId", newName: "IX_Entity_Id");
            // A table holds only one primary key, so the composite key must be dropped before the
            // new Id key can be added.
            DropPrimaryKey("dbo.AccessControlListEntries");
            AddColumn("dbo.AccessControlListEntries", "Id", c => c.Int(nullable: false, identity: true));
            AddPrimaryKey("dbo.AccessControlListEntries", "Id");
        }
        
        public override void Down()
        {
            DropPrimaryKey("dbo.AccessControlListEntries");
            DropColumn("dbo.AccessControlListEntries", "Id");
            RenameIndex(table: "dbo.AccessControlListEntries", name: "IX_Entity_Id", newName: "IX_EntityId");
            RenameIndex(table: "dbo.AccessControlListEntries", name: "IX_AccessControlList_Id", newName: "IX_AccessControlListId");
            RenameColumn(table: "dbo.AccessControlListEntries", name: "Entity_Id", newName: "EntityId");
            RenameColumn(table: "dbo.AccessControlListEntries", name: "AccessControlList_Id", newName: "AccessControlListId");
            // This runs after the renames so that it names the restored columns, and it fails if
            // two rows share the same pair.
            AddPrimaryKey("dbo.AccessControlListEntries", new[] { "EntityId", "AccessControlListId" });
        }
    }
}
