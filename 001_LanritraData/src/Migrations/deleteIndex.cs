/*
 * Removes the 128-character limit from SvnName in LicenceLog and LicenceNo, keeps the column
 * non-null, and restores the limit on rollback.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;

    public partial class deleteIndex : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.LicenceLog", "SvnName", c => c.String(nullable: false));
            AlterColumn("dbo.LicenceNo", "SvnName", c => c.String(nullable: false));
        }

        public override void Down()
        {
            // Going back to 128 fails if any stored SvnName is longer than 128 characters.
            AlterColumn("dbo.LicenceNo", "SvnName", c => c.String(nullable: false, maxLength: 128));
            AlterColumn("dbo.LicenceLog", "SvnName", c => c.String(nullable: false, maxLength: 128));
        }
    }
}
