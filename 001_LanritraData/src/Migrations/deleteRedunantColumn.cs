/*
 * Drops the LicenceNoId column from LicenceReplayLog and LicenceReplayNo, and re-adds it on
 * rollback.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;

    public partial class deleteRedunantColumn : DbMigration
    {
        public override void Up()
        {
            DropColumn("dbo.LicenceReplayLog", "LicenceNoId");
            DropColumn("dbo.LicenceReplayNo", "LicenceNoId");
        }

        public override void Down()
        {
            // The column comes back as a non-null int without its old values.
            AddColumn("dbo.LicenceReplayNo", "LicenceNoId", c => c.Int(nullable: false));
            AddColumn("dbo.LicenceReplayLog", "LicenceNoId", c => c.Int(nullable: false));
        }
    }
}
