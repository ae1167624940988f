/*
 * Caps project taglines at 140 characters and allows NULL, turning empty taglines into NULL;
 * rollback turns NULL back into empty strings and makes the column required.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class NullableTagline : DbMigration
    {
        public override void Up()
        {
            this.DropDefaultConstraint("dbo.Entities_Project", "TagLine", Sql);
            // Cutting values first keeps the narrowing AlterColumn from failing on long text, e.g.
            // a 200-character tagline keeps its first 140.
            Sql("UPDATE dbo.Entities_Project SET TagLine = LEFT(TagLine,140) WHERE TagLine IS NOT NULL");
            AlterColumn("dbo.Entities_Project", "TagLine", c => c.String(maxLength: 140));
            Sql("UPDATE dbo.Entities_Project SET TagLine = NULL WHERE TagLine = ''");
        }
        
        public override void Down()
        {
            this.DropDefaultConstraint("dbo.Entities_Project", "TagLine", Sql);
            Sql("UPDATE dbo.Entities_Project SET TagLine = '' WHERE TagLine IS NULL");
            AlterColumn("dbo.Entities_Project", "TagLine", c => c.String(nullable: false));
        }
    }
}
