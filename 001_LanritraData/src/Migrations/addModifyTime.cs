/*
 * Adds a non-null ModifyTime to the five licence tables, AllRemark to Permission, and state, user
 * and addtime to W_Access_Host, and sets W_Access_Host_Count.session_id to a non-null string of at
 * most 64 characters. Down drops the added columns in reverse order.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;

    public partial class addModifyTime : DbMigration
    {
        public override void Up()
        {
            // ModifyTime is a DateTimeOffset with precision 7, like the other time columns;
            // because it is non-null, rows already present need a value when it is added.
            AddColumn("dbo.LicenceMessageLog", "ModifyTime", c => c.DateTimeOffset(nullable: false, precision: 7));
            AddColumn("dbo.LicenceMessageNo", "ModifyTime", c => c.DateTimeOffset(nullable: false, precision: 7));
            AddColumn("dbo.LicenceMessage", "ModifyTime", c => c.DateTimeOffset(nullable: false, precision: 7));
            AddColumn("dbo.LicenceLog", "ModifyTime", c => c.DateTimeOffset(nullable: false, precision: 7));
            AddColumn("dbo.LicenceNo", "ModifyTime", c => c.DateTimeOffset(nullable: false, precision: 7));
            AddColumn("dbo.Permission", "AllRemark", c => c.String(nullable: false));
            // user is created as a Unicode string of at most 64 characters.
            AddColumn("dbo.W_Access_Host", "state", c => c.Int(nullable: false));
            AddColumn("dbo.W_Access_Host", "user", c => c.String(nullable: false, maxLength: 64));
            AddColumn("dbo.W_Access_Host", "addtime", c => c.Int(nullable: false));
            AlterColumn("dbo.W_Access_Host_Count", "session_id", c => c.String(nullable: false, maxLength: 64));
        }

        public override void Down()
        {
            AlterColumn("dbo.W_Access_Host_Count", "session_id", c => c.String(nullable: false, maxLength: 64));
            // The values in the dropped columns are not kept, so a later upgrade cannot bring them
            // back.
            DropColumn("dbo.W_Access_Host", "addtime");
            DropColumn("dbo.W_Access_Host", "user");
            DropColumn("dbo.W_Access_Host", "state");
            DropColumn("dbo.Permission", "AllRemark");
            DropColumn("dbo.LicenceNo", "ModifyTime");
            DropColumn("dbo.LicenceLog", "ModifyTime");
            DropColumn("dbo.LicenceMessage", "ModifyTime");
            DropColumn("dbo.LicenceMessageNo", "ModifyTime");
            DropColumn("dbo.LicenceMessageLog", "ModifyTime");
        }
    }
}
