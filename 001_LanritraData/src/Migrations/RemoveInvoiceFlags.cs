/*
 * Drops the Paid, Closed and Attempted flags from Invoices; Down re-adds them as non-nullable
 * booleans without restoring their earlier values.
 */
using System;
using System.Data.Entity.Migrations;

namespace Lanritra.Data.Migrations
{
    public sealed partial class RemoveInvoiceFlags : DbMigration
    {
        public override void Up()
        {
            DropColumn("dbo.Invoices", "Paid");
            DropColumn("dbo.Invoices", "Closed");
            DropColumn("dbo.Invoices", "Attempted");
        }
        
        public override void Down()
        {
            // Columns return in reverse of the order Up dropped them.
            AddColumn("dbo.Invoices", "Attempted", c => c.Boolean(nullable: false));
            AddColumn("dbo.Invoices", "Closed", c => c.Boolean(nullable: false));
            AddColumn("dbo.Invoices", "Paid", c => c.Boolean(nullable: false));
        }
    }
}
