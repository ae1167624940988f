/*
 * Renames the key column of LicenceLog to Id and the Id of LicenceXdMessage to LicenceMessageId,
 * adds a non-null LicenceMessageId to the three message tables and the two replay tables, and
 * drops Id from the replay tables. Down reverses each step in reverse order.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;

    public partial class renameMessageId : DbMigration
    {
        public override void Up()
        {
            // RenameColumn keeps the column's data, so existing LicenceLog ids survive under the
            // new name Id.
            RenameColumn(table: "dbo.LicenceLog", name: "LicenceLogId", newName: "Id");
            RenameColumn(table: "dbo.LicenceXdMessage", name: "Id", newName: "LicenceMessageId");
            AddColumn("dbo.LicenceMessageLog", "LicenceMessageId", c => c.Int(nullable: false));
            AddColumn("dbo.LicenceMessageNo", "LicenceMessageId", c => c.Int(nullable: false));
            AddColumn("dbo.LicenceMessage", "LicenceMessageId", c => c.Int(nullable: false));
            AddColumn("dbo.LicenceReplayLog", "LicenceMessageId", c => c.Int(nullable: false));
            AddColumn("dbo.LicenceReplayNo", "LicenceMessageId", c => c.Int(nullable: false));
            // Dropping Id discards those values, and Down adds Id back as an int without them.
            DropColumn("dbo.LicenceReplayLog", "Id");
            DropColumn("dbo.LicenceReplayNo", "Id");
        }

        public override void Down()
        {
            AddColumn("dbo.LicenceReplayNo", "Id", c => c.Int(nullable: false));
            AddColumn("dbo.LicenceReplayLog", "Id", c => c.Int(nullable: false));
            DropColumn("dbo.LicenceReplayNo", "LicenceMessageId");
            DropColumn("dbo.LicenceReplayLog", "LicenceMessageId");
            DropColumn("dbo.LicenceMessage", "LicenceMessageId");
            DropColumn("dbo.LicenceMessageNo", "LicenceMessageId");
            DropColumn("dbo.LicenceMessageLog", "LicenceMessageId");
            RenameColumn(table: "dbo.LicenceXdMessage", name: "LicenceMessageId", newName: "Id");
            RenameColumn(table: "dbo.LicenceLog", name: "Id", newName: "LicenceLogId");
        }
    }
}
