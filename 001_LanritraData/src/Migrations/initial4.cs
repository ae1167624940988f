/*
 * Up renames the entity link column to Creator_Id, adds a nullable deletion timestamp to entities
 * and a required account string to users, and makes the script location city link nullable. Down
 * undoes each step in reverse order.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class initial4 : DbMigration
    {
        public override void Up()
        {
            RenameColumn(table: "dbo.Entities", name: "User_Id", newName: "Creator_Id");
            AddColumn("dbo.Entities", "DateDeleted", c => c.DateTimeOffset());
            AddColumn("dbo.Users", "Account", c => c.String(nullable: false));
            // The index on City_Id is dropped before the column is altered and rebuilt afterwards,
            // so the index does not block the change.
            DropIndex("dbo.ScriptLocations", new[] { "City_Id" });
            AlterColumn("dbo.ScriptLocations", "City_Id", c => c.Int());
            CreateIndex("dbo.ScriptLocations", "City_Id");
        }
        
        public override void Down()
        {
            DropIndex("dbo.ScriptLocations", new[] { "City_Id" });
            AlterColumn("dbo.ScriptLocations", "City_Id", c => c.Int(nullable: false));
            CreateIndex("dbo.ScriptLocations", "City_Id");
            DropColumn("dbo.Users", "Account");
            DropColumn("dbo.Entities", "DateDeleted");
            RenameColumn(table: "dbo.Entities", name: "Creator_Id", newName: "User_Id");
        }
    }
}
