/*
 * Adds a DateDisabled timestamp column to dbo.Users on Up and drops it again on Down.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class UserDateDisabled : DbMigration
    {
        public override void Up()
        {
            // Nullable, so existing users need no value.
            AddColumn("dbo.Users", "DateDisabled", c => c.DateTimeOffset(precision: 7));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Users", "DateDisabled");
        }
    }
}
