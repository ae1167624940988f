/*
 * Removes the Tagline column from institutions. Down adds it back as a nullable string, but values
 * dropped by Up are gone.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class keyword2 : DbMigration
    {
        public override void Up()
        {
            DropColumn("dbo.Entities_Institution", "Tagline");
        }
        
        public override void Down()
        {
            AddColumn("dbo.Entities_Institution", "Tagline", c => c.String());
        }
    }
}
