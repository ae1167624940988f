/*
 * Adds an optional Flag string column, up to 255 characters, to Users; Down drops it with its
 * data.
 */
using System;
using System.Data.Entity.Migrations;

namespace Lanritra.Data.Migrations
{
    public sealed partial class UserFlag : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Users", "Flag", c => c.String(maxLength: 255));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Users", "Flag");
        }
    }
}
