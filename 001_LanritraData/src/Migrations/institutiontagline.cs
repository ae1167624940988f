/*
 * Adds an optional tagline of up to 140 characters to institutions, the same limit as project
 * taglines, and drops it on rollback.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class institutiontagline : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Entities_Institution", "TagLine", c => c.String(maxLength: 140));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Entities_Institution", "TagLine");
        }
    }
}
