/*
 * Gives DateCreated on Licenses and DistributionDeals a database default of the current UTC time,
 * and removes that default on rollback.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ComputedDateCreated2 : DbMigration
    {
        public override void Up()
        {
            // Inserts that omit DateCreated now get GETUTCDATE(); values already stored are left
            // as they are.
            AlterColumn("dbo.Licenses", "DateCreated", c => c.DateTimeOffset(nullable: false, precision: 7, defaultValueSql: "GETUTCDATE()"));
            AlterColumn("dbo.DistributionDeals", "DateCreated", c => c.DateTimeOffset(nullable: false, precision: 7, defaultValueSql: "GETUTCDATE()"));
        }
        
        public override void Down()
        {
            // Reverses Up in the opposite table order, leaving each column without a default.
            AlterColumn("dbo.DistributionDeals", "DateCreated", c => c.DateTimeOffset(nullable: false, precision: 7));
            AlterColumn("dbo.Licenses", "DateCreated", c => c.DateTimeOffset(nullable: false, precision: 7));
        }
    }
}
