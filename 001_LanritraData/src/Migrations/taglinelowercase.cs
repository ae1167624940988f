/*
 * Re-declares the institution and project tagline columns under the name Tagline as nullable
 * strings of at most 140 characters; Down applies the same definition in reverse order, so both
 * directions leave the columns alike.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class taglinelowercase : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.Entities_Institution", "Tagline", c => c.String(maxLength: 140));
            AlterColumn("dbo.Entities_Project", "Tagline", c => c.String(maxLength: 140));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.Entities_Project", "Tagline", c => c.String(maxLength: 140));
            AlterColumn("dbo.Entities_Institution", "Tagline", c => c.String(maxLength: 140));
        }
    }
}
