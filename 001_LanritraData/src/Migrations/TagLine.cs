/*
 * Replaces the project's two story text columns with one required tagline; rollback restores both
 * as nullable strings, but the data dropped in Up is not brought back.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TagLine : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Entities_Project", "TagLine", c => c.String(nullable: false));
            DropColumn("dbo.Entities_Project", "StoryDesc_Detail");
            DropColumn("dbo.Entities_Project", "Plot");
        }
        
        public override void Down()
        {
            AddColumn("dbo.Entities_Project", "Plot", c => c.String());
            AddColumn("dbo.Entities_Project", "StoryDesc_Detail", c => c.String());
            DropColumn("dbo.Entities_Project", "TagLine");
        }
    }
}
