/*
 * Entity Framework 6 code-first migration whose Up builds the billing schema (billing packages,
 * invoices, payments, their link table and a storage-package extension table) and then attaches
 * dbo.Services to it through a backfilled Type column and two required foreign keys. Down undoes
 * each step in reverse: it drops constraints and indexes first, then the added columns, then the
 * tables. Up relies on dbo.Services, dbo.Services_StorageService, dbo.Services_DeliveryService and
 * dbo.PaymentMethods already existing, since it reads or references them.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class BillingPackage : DbMigration
    {
        public override void Up()
        {
            // LastUpdatedOn gets GETUTCDATE() as its SQL Server default, so an insert that omits
            // it stores the server's UTC time. The two *ServicePackage_Id columns are nullable and
            // have no foreign key or index in this migration.
            CreateTable(
                "dbo.BillingPackages",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false),
                        LastUpdatedOn = c.DateTimeOffset(nullable: false, precision: 7, defaultValueSql: "GETUTCDATE()"),
                        ExpiresOn = c.DateTimeOffset(precision: 7),
                        StartsOn = c.DateTimeOffset(nullable: false, precision: 7),
                        ServicesCost = c.String(),
                        StorageQuota = c.Decimal(nullable: false, precision: 18, scale: 2),
                        StorageServicePackage_Id = c.Int(),
                        DeliveryServicePackage_Id = c.Int(),
                        Type = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Each invoice must point at both a service and a billing package. Because
            // cascadeDelete is false, deleting a referenced service or package is rejected while
            // invoices still use it.
            CreateTable(
                "dbo.Invoices",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        LastUpdatedOn = c.DateTimeOffset(nullable: false, precision: 7, defaultValueSql: "GETUTCDATE()"),
                        DueDate = c.DateTimeOffset(precision: 7),
                        TotalAmount = c.Decimal(nullable: false, precision: 18, scale: 2),
                        Note = c.String(),
                        IsDispute = c.Boolean(nullable: false),
                        Service_Id = c.Int(nullable: false),
                        BillingPackage_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Services", t => t.Service_Id, cascadeDelete: false)
                .ForeignKey("dbo.BillingPackages", t => t.BillingPackage_Id, cascadeDelete: false)
                .Index(t => t.Service_Id)
                .Index(t => t.BillingPackage_Id);
            
            // Every payment needs a payment method. Status is stored as an int and Type as free
            // text, so the two use different encodings.
            CreateTable(
                "dbo.Payments",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        LastUpdatedOn = c.DateTimeOffset(nullable: false, precision: 7, defaultValueSql: "GETUTCDATE()"),
                        Amount = c.Decimal(nullable: false, precision: 18, scale: 2),
                        Status = c.Int(nullable: false),
                        Type = c.String(),
                        TransactionId = c.String(),
                        Note = c.String(),
                        PaymentMethod_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.PaymentMethods", t => t.PaymentMethod_Id, cascadeDelete: false)
                .Index(t => t.PaymentMethod_Id);
            
            // Many-to-many link between invoices and payments. The composite key stops the same
            // invoice and payment pair from being stored twice.
            CreateTable(
                "dbo.InvoicePayments",
                c => new
                    {
                        Invoice_Id = c.Int(nullable: false),
                        Payment_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Invoice_Id, t.Payment_Id })
                .ForeignKey("dbo.Invoices", t => t.Invoice_Id, cascadeDelete: false)
                .ForeignKey("dbo.Payments", t => t.Payment_Id, cascadeDelete: false)
                .Index(t => t.Invoice_Id)
                .Index(t => t.Payment_Id);
            
            // Shared-primary-key extension table: Id is both the key and a foreign key to
            // BillingPackages, so each row adds storage pricing to the BillingPackages row with
            // the same Id.
            CreateTable(
                "dbo.BillingPackages_StoragePackage",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        StorageAllocationSpace = c.Decimal(nullable: false, precision: 18, scale: 2),
                        MinCost = c.Decimal(nullable: false, precision: 18, scale: 2),
                        SpaceCostPerUnit = c.Decimal(nullable: false, precision: 18, scale: 2),
                        TransactionCost = c.Decimal(nullable: false, precision: 18, scale: 2),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingPackages", t => t.Id, cascadeDelete: false)
                .Index(t => t.Id);
            
            // Type is added as nullable first so existing rows can be filled in before the NOT
            // NULL constraint at the AlterColumn step is applied.
            AddColumn("dbo.Services", "Type", c => c.Int());
            // Services with a matching row in Services_StorageService get Type 0.
            Sql(@"
UPDATE s
SET s.Type = 0
FROM dbo.Services s
INNER JOIN dbo.Services_StorageService ss
ON s.Id = ss.Id
");
            // Services with a matching row in Services_DeliveryService get Type 1. A service found
            // in both tables ends as 1 because this update runs second. A service in neither stays
            // NULL, and the following AlterColumn then fails.
            Sql(@"
UPDATE s
SET s.Type = 1
FROM dbo.Services s
INNER JOIN dbo.Services_DeliveryService d
ON s.Id = d.Id
");
            AlterColumn("dbo.Services", "Type", c => c.Int(nullable: false));
            AddColumn("dbo.Services", "PaymentMethod_Id", c => c.Int(nullable: false));
            AddColumn("dbo.Services", "BillingPackage_Id", c => c.Int(nullable: false));
            // Each index is created before the foreign key on the same column.
            CreateIndex("dbo.Services", "PaymentMethod_Id");
            CreateIndex("dbo.Services", "BillingPackage_Id");
            AddForeignKey("dbo.Services", "PaymentMethod_Id", "dbo.PaymentMethods", "Id", cascadeDelete: false);
            AddForeignKey("dbo.Services", "BillingPackage_Id", "dbo.BillingPackages", "Id", cascadeDelete: false);
        }
        
        public override void Down()
        {
            // Foreign keys are dropped first, because SQL Server refuses to drop a table while a
            // constraint still references it.
            DropForeignKey("dbo.BillingPackages_StoragePackage", "Id", "dbo.BillingPackages");
            DropForeignKey("dbo.Services", "BillingPackage_Id", "dbo.BillingPackages");
            DropForeignKey("dbo.Invoices", "BillingPackage_Id", "dbo.BillingPackages");
            DropForeignKey("dbo.InvoicePayments", "Payment_Id", "dbo.Payments");
            DropForeignKey("dbo.InvoicePayments", "Invoice_Id", "dbo.Invoices");
            DropForeignKey("dbo.Services", "PaymentMethod_Id", "dbo.PaymentMethods");
            DropForeignKey("dbo.Invoices", "Service_Id", "dbo.Services");
            DropForeignKey("dbo.Payments", "PaymentMethod_Id", "dbo.PaymentMethods");
            DropIndex("dbo.BillingPackages_StoragePackage", new[] { "Id" });
            DropIndex("dbo.InvoicePayments", new[] { "Payment_Id" });
            DropIndex("dbo.InvoicePayments", new[] { "Invoice_Id" });
            DropIndex("dbo.Payments", new[] { "PaymentMethod_Id" });
            DropIndex("dbo.Invoices", new[] { "BillingPackage_Id" });
            DropIndex("dbo.Invoices", new[] { "Service_Id" });
            DropIndex("dbo.Services", new[] { "BillingPackage_Id" });
            DropIndex("dbo.Services", new[] { "PaymentMethod_Id" });
            // These columns are dropped only after their indexes and foreign keys are gone.
            // Dropping Type discards the backfilled values, and a later Up recomputes them from
            // the subtype tables.
            DropColumn("dbo.Services", "BillingPackage_Id");
            DropColumn("dbo.Services", "PaymentMethod_Id");
            DropColumn("dbo.Services", "Type");
            // Tables are dropped from dependent to referenced. BillingPackages goes last because
            // the extension table, Invoices and Services all pointed at it.
            DropTable("dbo.BillingPackages_StoragePackage");
            DropTable("dbo.InvoicePayments");
            DropTable("dbo.Payments");
            DropTable("dbo.Invoices");
            DropTable("dbo.BillingPackages");
        }
    }
}
