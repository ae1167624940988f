/*
 * Lifts the 256-character cap on the Email and Mobile columns of Permission, leaving them non-null
 * and unbounded.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;

    public partial class addCpCode : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.Permission", "Email", c => c.String(nullable: false));
            AlterColumn("dbo.Permission", "Mobile", c => c.String(nullable: false));
        }

        public override void Down()
        {
            // Restoring the 256 limit fails if any stored Email or Mobile is longer than 256
            // characters.
            AlterColumn("dbo.Permission", "Mobile", c => c.String(nullable: false, maxLength: 256));
            AlterColumn("dbo.Permission", "Email", c => c.String(nullable: false, maxLength: 256));
        }
    }
}
