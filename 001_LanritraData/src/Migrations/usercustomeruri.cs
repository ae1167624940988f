/*
 * Adds a nullable BalancedCustomerUri text column to the Users table; Down drops it along with any
 * stored values.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class usercustomeruri : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Users", "BalancedCustomerUri", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.Users", "BalancedCustomerUri");
        }
    }
}
