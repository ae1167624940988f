/*
 * Adds two required flags, Closed and Attempted, to Invoices and a required integer Type to
 * Payments. Down drops the three columns in reverse order.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InvoicePaymentFields : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Invoices", "Closed", c => c.Boolean(nullable: false));
            AddColumn("dbo.Invoices", "Attempted", c => c.Boolean(nullable: false));
            AddColumn("dbo.Payments", "Type", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Payments", "Type");
            DropColumn("dbo.Invoices", "Attempted");
            DropColumn("dbo.Invoices", "Closed");
        }
    }
}
