/*
 * Swaps the Path column on Entities_Asset for a required ContentType text column in Up; Down puts
 * Path back as required text and removes ContentType.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Assetfields : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Entities_Asset", "ContentType", c => c.String(nullable: false));
            // Path values are not copied into ContentType, so they are lost here.
            DropColumn("dbo.Entities_Asset", "Path");
        }
        
        public override void Down()
        {
            AddColumn("dbo.Entities_Asset", "Path", c => c.String(nullable: false));
            DropColumn("dbo.Entities_Asset", "ContentType");
        }
    }
}
