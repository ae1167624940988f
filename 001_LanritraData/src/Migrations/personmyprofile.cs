/*
 * Adds address, apartment number, zip code and age columns to Entities_Person; Down removes the
 * same four in reverse order.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class personmyprofile : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Entities_Person", "Address", c => c.String());
            AddColumn("dbo.Entities_Person", "AptNumber", c => c.String());
            AddColumn("dbo.Entities_Person", "ZipCode", c => c.String());
            // Age is a nullable short, so existing person rows are left with no age.
            AddColumn("dbo.Entities_Person", "Age", c => c.Short());
        }
        
        public override void Down()
        {
            // Dropping these columns discards any profile data stored in them.
            DropColumn("dbo.Entities_Person", "Age");
            DropColumn("dbo.Entities_Person", "ZipCode");
            DropColumn("dbo.Entities_Person", "AptNumber");
            DropColumn("dbo.Entities_Person", "Address");
        }
    }
}
