/*
 * Adds a nullable SourceKey column of up to 255 characters to dbo.AwardEvents. Down drops the
 * column and any values stored in it.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AwardEventSourceKey : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.AwardEvents", "SourceKey", c => c.String(maxLength: 255));
        }
        
        public override void Down()
        {
            DropColumn("dbo.AwardEvents", "SourceKey");
        }
    }
}
