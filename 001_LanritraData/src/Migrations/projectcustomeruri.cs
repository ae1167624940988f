/*
 * Adds a nullable BalancedCustomerUri text column to Entities_Project; Down drops it with any
 * stored values.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class projectcustomeruri : DbMigration
    {
        public override void Up()
        {
            // Existing projects need no value because the column allows null.
            AddColumn("dbo.Entities_Project", "BalancedCustomerUri", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.Entities_Project", "BalancedCustomerUri");
        }
    }
}
