/*
 * Adds required start and end columns for the billing period to the invoices table as
 * date-time-with-offset values, and removes them again on rollback.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InvoiceDates : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Invoices", "DatePeriodStarts", c => c.DateTimeOffset(nullable: false, precision: 7));
            AddColumn("dbo.Invoices", "DatePeriodEnds", c => c.DateTimeOffset(nullable: false, precision: 7));
        }
        
        /// <summary>
        /// Drops the two columns in the reverse order of their creation.
        /// </summary>
        public override void Down()
        {
            DropColumn("dbo.Invoices", "DatePeriodEnds");
            DropColumn("dbo.Invoices", "DatePeriodStarts");
        }
    }
}
