/*
 * Adds a nullable DateDeleted column of type datetimeoffset(7) to dbo.Collections on upgrade and
 * drops it again on downgrade.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CollectionDateDeleted : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Collections", "DateDeleted", c => c.DateTimeOffset(precision: 7));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Collections", "DateDeleted");
        }
    }
}
