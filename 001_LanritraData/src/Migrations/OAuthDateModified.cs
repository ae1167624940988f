/*
 * Adds a required DateModified timestamp to dbo.OAuthExtraDatas in three steps, filling existing
 * rows from DateCreated.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class OAuthDateModified : DbMigration
    {
        public override void Up()
        {
            // The column is added as nullable first, so existing rows can be filled before
            // AlterColumn makes it required.
            AddColumn("dbo.OAuthExtraDatas", "DateModified", c => c.DateTimeOffset(nullable: true, precision: 7));
            Sql("UPDATE dbo.OAuthExtraDatas SET DateModified = DateCreated");
            AlterColumn("dbo.OAuthExtraDatas", "DateModified", c => c.DateTimeOffset(nullable: false, precision: 7));
        }
        
        public override void Down()
        {
            DropColumn("dbo.OAuthExtraDatas", "DateModified");
        }
    }
}
