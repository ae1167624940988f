/*
 * Up creates a table of hit counts per storage service and date. It then moves the Name column
 * from the bank-account, receiving-account and card tables onto the shared PaymentMethods table.
 * Down undoes both changes in reverse order, copying names back before it drops the shared column.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class StorageServiceUsage : DbMigration
    {
        public override void Up()
        {
            // The composite key allows at most one row per storage service for each Date value.
            // The extra index gives the foreign-key column an index of its own.
            CreateTable(
                "dbo.StorageServiceUsages",
                c => new
                    {
                        StorageServiceId = c.Int(nullable: false),
                        Date = c.DateTime(nullable: false),
                        Hits = c.Long(nullable: false),
                    })
                .PrimaryKey(t => new { t.StorageServiceId, t.Date })
                .ForeignKey("dbo.Services_StorageService", t => t.StorageServiceId)
                .Index(t => t.StorageServiceId);
            
            // The column starts nullable so existing rows can accept it before names are copied
            // in.
            AddColumn("dbo.PaymentMethods", "Name", c => c.String());
            // Each update matches shared and subtype rows by Id. If an Id appeared in several
            // subtype tables, the last update run would win.
            Sql("update pm set name = d.name from PaymentMethods pm, PaymentMethods_BankAccount d where pm.id = d.id");
            Sql("update pm set name = d.name from PaymentMethods pm, PaymentMethods_ReceivingAccount d where pm.id = d.id");
            Sql("update pm set name = d.name from PaymentMethods pm, PaymentMethods_Card d where pm.id = d.id");
            // A PaymentMethods row with no matching subtype row ends up with '' here, so the
            // non-null change succeeds.
            Sql("update PaymentMethods set Name = '' where Name is NULL");
            AlterColumn("dbo.PaymentMethods", "Name", c => c.String(nullable: false));
            // The subtype columns are dropped only after every copy above has run.
            DropColumn("dbo.PaymentMethods_BankAccount", "Name");
            DropColumn("dbo.PaymentMethods_ReceivingAccount", "Name");
            DropColumn("dbo.PaymentMethods_Card", "Name");
        }
        
        public override void Down()
        {
            // The restored columns are nullable, and names are copied back before the shared
            // column is dropped. A name set to '' during Up comes back as '' rather than NULL.
            AddColumn("dbo.PaymentMethods_Card", "Name", c => c.String());
            AddColumn("dbo.PaymentMethods_ReceivingAccount", "Name", c => c.String());
            AddColumn("dbo.PaymentMethods_BankAccount", "Name", c => c.String());
            Sql("update d set name = pm.name from PaymentMethods pm, PaymentMethods_BankAccount d where pm.id = d.id");
            Sql("update d set name = pm.name from PaymentMethods pm, PaymentMethods_ReceivingAccount d where pm.id = d.id");
            Sql("update d set name = pm.name from PaymentMethods pm, PaymentMethods_Card d where pm.id = d.id");
            DropColumn("dbo.PaymentMethods", "Name");
            // The foreign key and index are removed before the table itself, reversing the order
            // Up created them in.
            DropForeignKey("dbo.StorageServiceUsages", "StorageServiceId", "dbo.Services_StorageService");
            DropIndex("dbo.StorageServiceUsages", new[] { "StorageServiceId" });
            DropTable("dbo.StorageServiceUsages");
        }
    }
}
