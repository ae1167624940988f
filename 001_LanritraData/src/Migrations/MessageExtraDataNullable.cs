/*
 * Lets Messages.ExtraData be null, mapping empty strings to NULL on the way up and back on the way
 * down.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class MessageExtraDataNullable : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.Messages", "ExtraData", c => c.String());
			Sql(
@"UPDATE dbo.Messages SET ExtraData = NULL WHERE ExtraData = ''"
			);
		}
        
        public override void Down()
        {
			// NULLs must become empty strings first, or the change to non-nullable at the next
			// step would fail.
			Sql(
@"UPDATE dbo.Messages SET ExtraData = '' WHERE ExtraData IS NULL"
			);
			AlterColumn("dbo.Messages", "ExtraData", c => c.String(nullable: false));
        }
    }
}
