/*
 * Adds a bill-to entity reference to each invoice, backfills it from the invoice's service in
 * three prioritised SQL passes, then makes it required, indexed and a foreign key to Entities.
 * Down removes the index, key and column again.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class InvoiceBillTo : DbMigration
    {
        public override void Up()
        {
            // The column is created nullable so existing invoice rows can receive it before any
            // value is known.
            AddColumn("dbo.Invoices", "BillToEntity_Id", c => c.Int());
            // Distribution services are matched first, and every pass keeps the IS NULL filter, so
            // a distributor set here is never overwritten by the later license or generic fallback
            // passes.
            Sql(@"
  UPDATE i
  SET i.BillToEntity_Id = d.Distributor_Id
  FROM [dbo].[Invoices] i INNER JOIN [dbo].[Services_DistributionService] s
  ON i.Service_Id = s.Id
  INNER JOIN [dbo].[DistributionDeals] d
  ON s.DistributionDealId = d.Id
  WHERE i.BillToEntity_Id IS NULL
");
            Sql(@"
  UPDATE i
  SET i.BillToEntity_Id = l.Institution_Id
  FROM [dbo].[Invoices] i INNER JOIN [dbo].[Services_LicenseService] s
  ON i.Service_Id = s.Id
  INNER JOIN [dbo].[Licenses] l
  ON s.LicenseId = l.Id
  WHERE i.BillToEntity_Id IS NULL
");
            // Fallback for invoices still unset: use the service's own Entity_Id.
            Sql(@"
  UPDATE i
  SET i.BillToEntity_Id = s.Entity_Id
  FROM [dbo].[Invoices] i INNER JOIN [dbo].[Services] s
  ON i.Service_Id = s.Id
  WHERE i.BillToEntity_Id IS NULL
");
            // Changing to NOT NULL fails if any invoice is still NULL after the three passes.
            AlterColumn("dbo.Invoices", "BillToEntity_Id", c => c.Int(nullable: false));
            CreateIndex("dbo.Invoices", "BillToEntity_Id");
            AddForeignKey("dbo.Invoices", "BillToEntity_Id", "dbo.Entities", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.Invoices", "BillToEntity_Id", "dbo.Entities");
            DropIndex("dbo.Invoices", new[] { "BillToEntity_Id" });
            DropColumn("dbo.Invoices", "BillToEntity_Id");
        }
    }
}
