/*
 * Gives DateCreated on the renamed AssetDownloads table a database default of GETUTCDATE(), so
 * inserts that omit it get the current UTC time; Down removes that default.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ComputeDateCreated : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.AssetDownloads", "DateCreated", c => c.DateTimeOffset(nullable: false, precision: 7, defaultValueSql: "GETUTCDATE()"));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.AssetDownloads", "DateCreated", c => c.DateTimeOffset(nullable: false, precision: 7));
        }
    }
}
