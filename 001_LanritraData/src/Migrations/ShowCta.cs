/*
 * Adds a non-null ShowCta flag to dbo.Entities; the default of 1 sets it to true on every existing
 * row.
 */
using System.Data.Entity.Migrations;
    
namespace Lanritra.Data.Migrations
{
    public partial class ShowCta : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Entities", "ShowCta", c => c.Boolean(nullable: false, defaultValue: true, defaultValueSql: "1"));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Entities", "ShowCta");
        }
    }
}
