/*
 * Moves the primary key of LicenceReplayLog and LicenceReplayNo to LicenceMessageId on upgrade,
 * and back to Id on rollback.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;

    public partial class LicenceReplay : DbMigration
    {
        public override void Up()
        {
            // A table can hold only one primary key, so each old key is dropped before the new one
            // is added; adding it fails if LicenceMessageId holds duplicate values.
            DropPrimaryKey("dbo.LicenceReplayLog");
            DropPrimaryKey("dbo.LicenceReplayNo");
            AddPrimaryKey("dbo.LicenceReplayLog", "LicenceMessageId");
            AddPrimaryKey("dbo.LicenceReplayNo", "LicenceMessageId");
        }

        public override void Down()
        {
            DropPrimaryKey("dbo.LicenceReplayNo");
            DropPrimaryKey("dbo.LicenceReplayLog");
            AddPrimaryKey("dbo.LicenceReplayNo", "Id");
            AddPrimaryKey("dbo.LicenceReplayLog", "Id");
        }
    }
}
