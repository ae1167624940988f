/*
 * Renames LicenceNoId to LicenceMessageId in LicenceReplayLog and LicenceReplayNo, keeping each
 * column's values, and renames it back on rollback.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;

    public partial class renameReplay : DbMigration
    {
        public override void Up()
        {
            // The rename needs a LicenceNoId column to exist and no column named LicenceMessageId
            // in that table, or it fails.
            RenameColumn(table: "dbo.LicenceReplayLog", name: "LicenceNoId", newName: "LicenceMessageId");
            RenameColumn(table: "dbo.LicenceReplayNo", name: "LicenceNoId", newName: "LicenceMessageId");
        }

        public override void Down()
        {
            RenameColumn(table: "dbo.LicenceReplayNo", name: "LicenceMessageId", newName: "LicenceNoId");
            RenameColumn(table: "dbo.LicenceReplayLog", name: "LicenceMessageId", newName: "LicenceNoId");
        }
    }
}
