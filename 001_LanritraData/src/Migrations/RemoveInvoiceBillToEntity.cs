/*
 * Folds payers into Services.Payer_Id and drops Invoices.BillToEntity_Id plus the AcceptedBy_Id
 * columns on deals and licenses. Up backfills Payer_Id for distribution and license services
 * before making it required. Down re-adds the dropped columns and copies payers back onto
 * invoices.
 */
using System.Data.Entity.Infrastructure.Annotations;
using System.Data.Entity.Migrations;

namespace Lanritra.Data.Migrations
{
    public sealed partial class RemoveInvoiceBillToEntity : DbMigration
    {
        public override void Up()
        {
            // Foreign keys and indexes on the columns to be dropped go first, since a column still
            // covered by either cannot be dropped.
            DropForeignKey("dbo.Invoices", "BillToEntity_Id", "dbo.Entities");
            DropForeignKey("dbo.DistributionDeals", "AcceptedBy_Id", "dbo.Users");
            DropForeignKey("dbo.Licenses", "AcceptedBy_Id", "dbo.Users");
            // The Payer_Id index is dropped so the column can be altered below, then rebuilt
            // afterwards.
            DropIndex("dbo.Services", new[] { "Payer_Id" });
            DropIndex("dbo.Invoices", new[] { "BillToEntity_Id" });
            DropIndex("dbo.DistributionDeals", new[] { "AcceptedBy_Id" });
            DropIndex("dbo.Licenses", new[] { "AcceptedBy_Id" });

            // Each distribution service takes its deal's distributor as payer; the next statement
            // gives license services the license's institution.
            Sql(@"
update s set Payer_Id = d.Distributor_Id
from Services s inner join Services_DistributionService ds
on s.id = ds.id inner join DistributionDeals d
on ds.DistributionDealId = d.Id
");
            Sql(@"
update s set Payer_Id = d.Institution_Id
from Services s inner join Services_LicenseService ds
on s.id = ds.id inner join Licenses d
on ds.LicenseId = d.Id
");

            // Any Services row whose Payer_Id is still null at this point makes this alteration
            // fail.
            AlterColumn("dbo.Services", "Payer_Id", c => c.Int(nullable: false));
            CreateIndex("dbo.Services", "Payer_Id");
            DropColumn("dbo.Invoices", "BillToEntity_Id");
            DropColumn("dbo.DistributionDeals", "AcceptedBy_Id");
            DropColumn("dbo.Licenses", "AcceptedBy_Id");
        }
        
        public override void Down()
        {
            // AcceptedBy_Id comes back empty; its old values are not restored.
            AddColumn("dbo.Licenses", "AcceptedBy_Id", c => c.Int());
            AddColumn("dbo.DistributionDeals", "AcceptedBy_Id", c => c.Int());
            AddColumn("dbo.Invoices", "BillToEntity_Id", c => c.Int(nullable: true));
            Sql(@"
update i set BillToEntity_Id = s.Payer_Id
from Invoices i inner join Services s
on i.Service_Id = s.Id
");
            DropIndex("dbo.Services", new[] { "Payer_Id" });
            AlterColumn("dbo.Services", "Payer_Id", c => c.Int());
            CreateIndex("dbo.Licenses", "AcceptedBy_Id");
            CreateIndex("dbo.DistributionDeals", "AcceptedBy_Id");
            CreateIndex("dbo.Invoices", "BillToEntity_Id");
            CreateIndex("dbo.Services", "Payer_Id");
            AddForeignKey("dbo.Licenses", "AcceptedBy_Id", "dbo.Users", "Id");
            AddForeignKey("dbo.DistributionDeals", "AcceptedBy_Id", "dbo.Users", "Id");
            AddForeignKey("dbo.Invoices", "BillToEntity_Id", "dbo.Entities", "Id");
        }
    }
}
