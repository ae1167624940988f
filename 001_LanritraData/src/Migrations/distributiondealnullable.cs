/*
 * Makes Amount, DateStarts and DateExpires on dbo.DistributionDeals optional, and makes them
 * required again on Down.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class distributiondealnullable : DbMigration
    {
        public override void Up()
        {
            // Precision 18 and scale 2 match the Down definition; only the NOT NULL constraint
            // changes.
            AlterColumn("dbo.DistributionDeals", "Amount", c => c.Decimal(precision: 18, scale: 2));
            AlterColumn("dbo.DistributionDeals", "DateStarts", c => c.DateTimeOffset(precision: 7));
            AlterColumn("dbo.DistributionDeals", "DateExpires", c => c.DateTimeOffset(precision: 7));
        }
        
        public override void Down()
        {
            // Down needs every row to hold a value in these three columns, since each becomes NOT
            // NULL again.
            AlterColumn("dbo.DistributionDeals", "DateExpires", c => c.DateTimeOffset(nullable: false, precision: 7));
            AlterColumn("dbo.DistributionDeals", "DateStarts", c => c.DateTimeOffset(nullable: false, precision: 7));
            AlterColumn("dbo.DistributionDeals", "Amount", c => c.Decimal(nullable: false, precision: 18, scale: 2));
        }
    }
}
