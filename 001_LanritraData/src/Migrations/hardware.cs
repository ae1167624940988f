/*
 * Adds a required HardwareID of up to 64 Unicode characters to LicenceLog and LicenceNo, and turns
 * Ini and ExtData in both tables from non-Unicode into Unicode text; Down reverses both steps.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;

    public partial class hardware : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.LicenceLog", "HardwareID", c => c.String(nullable: false, maxLength: 64));
            AddColumn("dbo.LicenceNo", "HardwareID", c => c.String(nullable: false, maxLength: 64));
            // Leaving out unicode makes the column nvarchar(max), so text outside the database
            // code page is kept from now on.
            AlterColumn("dbo.LicenceLog", "Ini", c => c.String(nullable: false));
            AlterColumn("dbo.LicenceLog", "ExtData", c => c.String(nullable: false));
            AlterColumn("dbo.LicenceNo", "Ini", c => c.String(nullable: false));
            AlterColumn("dbo.LicenceNo", "ExtData", c => c.String(nullable: false));
        }

        public override void Down()
        {
            // unicode: false turns the columns back into varchar(max); the conversion does not
            // keep characters the code page cannot hold.
            AlterColumn("dbo.LicenceNo", "ExtData", c => c.String(nullable: false, unicode: false));
            AlterColumn("dbo.LicenceNo", "Ini", c => c.String(nullable: false, unicode: false));
            AlterColumn("dbo.LicenceLog", "ExtData", c => c.String(nullable: false, unicode: false));
            AlterColumn("dbo.LicenceLog", "Ini", c => c.String(nullable: false, unicode: false));
            DropColumn("dbo.LicenceNo", "HardwareID");
            DropColumn("dbo.LicenceLog", "HardwareID");
        }
    }
}
