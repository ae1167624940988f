/*
 * Adds a required Blocking flag to dbo.DistributionDeals and drops it on rollback.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class distributiondealblocking : DbMigration
    {
        public override void Up()
        {
            // The column is NOT NULL, so every existing deal must receive a value when it is
            // added.
            AddColumn("dbo.DistributionDeals", "Blocking", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.DistributionDeals", "Blocking");
        }
    }
}
