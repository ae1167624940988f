/*
 * Caps UserName, Password and CpCode in Permission at 256 characters and keeps them non-null; Down
 * removes the caps again.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class addDeletedCp : DbMigration
    {
        public override void Up()
        {
            // Shrinking to 256 fails if any existing value is longer, so a single 300-character
            // UserName stops the upgrade.
            AlterColumn("dbo.Permission", "UserName", c => c.String(nullable: false, maxLength: 256));
            AlterColumn("dbo.Permission", "Password", c => c.String(nullable: false, maxLength: 256));
            AlterColumn("dbo.Permission", "CpCode", c => c.String(nullable: false, maxLength: 256));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.Permission", "CpCode", c => c.String(nullable: false));
            AlterColumn("dbo.Permission", "Password", c => c.String(nullable: false));
            AlterColumn("dbo.Permission", "UserName", c => c.String(nullable: false));
        }
    }
}
