/*
 * Adds a required Password column to PermissionUser and caps UserName at 256 characters; Down
 * undoes both changes.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;

    public partial class permissionuser : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.PermissionUser", "Password", c => c.String(nullable: false));
            // The cap fails to apply if any existing UserName is longer than 256 characters.
            AlterColumn("dbo.PermissionUser", "UserName", c => c.String(nullable: false, maxLength: 256));
        }

        public override void Down()
        {
            AlterColumn("dbo.PermissionUser", "UserName", c => c.String(nullable: false));
            DropColumn("dbo.PermissionUser", "Password");
        }
    }
}
