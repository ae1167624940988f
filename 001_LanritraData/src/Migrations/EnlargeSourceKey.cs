/*
 * Widens dbo.Entities.SourceKey from 10 to 14 characters, and narrows it back on Down.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class EnlargeSourceKey : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.Entities", "SourceKey", c => c.String(maxLength: 14));
        }
        
        public override void Down()
        {
            // Truncates first so the narrowing does not fail on longer data; a 14-character key
            // keeps its first 10.
            Sql("UPDATE dbo.Entities SET SourceKey = LEFT(SourceKey,10)");
            AlterColumn("dbo.Entities", "SourceKey", c => c.String(maxLength: 10));
        }
    }
}
