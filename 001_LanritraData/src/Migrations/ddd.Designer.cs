namespace Lanritra.Data.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Builders;
    using System.Data.Entity.Migrations.Model;
    
    public sealed partial class ddd : DbMigration {
        public override void Up() {
            AddColumn("dbo.Entities", "BalancedCustomerUri", c => c.String());
            DropColumn("dbo.Entities_Project", "BalancedCustomerUri");
        }
        
        public override void Down() {
            AddColumn("dbo.Entities_Project", "BalancedCustomerUri", c => c.String());
            DropColumn("dbo.Entities", "BalancedCustomerUri");
        }
    }
}
