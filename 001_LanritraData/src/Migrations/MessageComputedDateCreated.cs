/*
 * Gives dbo.Messages.DateCreated a server-side default of GETUTCDATE(), so an insert that omits
 * the column gets the current UTC time; Down removes the default.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class MessageComputedDateCreated : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.Messages", "DateCreated", c => c.DateTimeOffset(nullable: false, precision: 7, defaultValueSql: "GETUTCDATE()"));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.Messages", "DateCreated", c => c.DateTimeOffset(nullable: false, precision: 7));
        }
    }
}
