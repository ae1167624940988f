/*
 * Adds optional SuiteNumber and ZipCode text columns to Entities_Institution; Down drops them in
 * reverse order.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class institutionaddress : DbMigration
    {
        public override void Up()
        {
            // Both columns allow null, so existing institution rows need no value.
            AddColumn("dbo.Entities_Institution", "SuiteNumber", c => c.String());
            AddColumn("dbo.Entities_Institution", "ZipCode", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.Entities_Institution", "ZipCode");
            DropColumn("dbo.Entities_Institution", "SuiteNumber");
        }
    }
}
