/*
 * Adds a nullable DateStarted column to dbo.PledgeDrives, and drops it, with any stored dates, on
 * rollback.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class pledgedrivedatestarted : DbMigration
    {
        public override void Up()
        {
            // Being nullable, existing drives simply get no start date.
            AddColumn("dbo.PledgeDrives", "DateStarted", c => c.DateTime());
        }
        
        public override void Down()
        {
            DropColumn("dbo.PledgeDrives", "DateStarted");
        }
    }
}
