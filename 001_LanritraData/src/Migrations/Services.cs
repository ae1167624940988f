/*
 * Defines a schema migration that adds a base services table and two extension tables for delivery
 * and storage services, plus a storage link column on collections. Up builds the base table first
 * because both extension tables use its Id as their own primary key and as a foreign key back to
 * it, so each extension row shares one Id with one base row. Down undoes the same steps in reverse
 * order so that no table is dropped while another still references it.
 */
using System;
using System.Data.Entity.Migrations;
using Utils;
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class Services : DbMigration
    {
        public override void Up()
        {
            // Id is the only identity column here; the extension tables take their Id values from
            // this one. CancelledDateTimeUtc is the only nullable date.
            CreateTable(
                "dbo.Services",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        DateCreated = c.DateTimeOffset(nullable: false, precision: 7),
                        CancelledDateTimeUtc = c.DateTimeOffset(precision: 7),
                        DatePaid = c.DateTimeOffset(nullable: false, precision: 7),
                        Entity_Id = c.Int(nullable: false),
                        Creator_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Entities", t => t.Entity_Id)
                .ForeignKey("dbo.Users", t => t.Creator_Id)
                .Index(t => t.Entity_Id)
                .Index(t => t.Creator_Id);
            
            // Every column in this table is required, so a delivery row must name a collection, a
            // recipient entity and a status.
            CreateTable(
                "dbo.Services_DeliveryService",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        Collection_Id = c.Int(nullable: false),
                        Recipient_Id = c.Int(nullable: false),
                        Status = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Services", t => t.Id)
                .ForeignKey("dbo.Collections", t => t.Collection_Id)
                .ForeignKey("dbo.Entities", t => t.Recipient_Id)
                .Index(t => t.Id)
                .Index(t => t.Collection_Id)
                .Index(t => t.Recipient_Id);
            
            // Unlike delivery, the collection and owner links are nullable, so a storage row can
            // exist without either.
            CreateTable(
                "dbo.Services_StorageService",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        Collection_Id = c.Int(),
                        Owner_Id = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Services", t => t.Id)
                .ForeignKey("dbo.Collections", t => t.Collection_Id)
                .ForeignKey("dbo.Entities", t => t.Owner_Id)
                .Index(t => t.Id)
                .Index(t => t.Collection_Id)
                .Index(t => t.Owner_Id);
            
            // This column is added as a required int and is not given a foreign key or index in
            // this migration.
            AddColumn("dbo.Collections", "StorageServiceId", c => c.Int(nullable: false));
            // The default is set after the table exists, so inserts that omit DateCreated get the
            // database server's UTC time.
            AlterColumn("dbo.Services", "DateCreated", c => c.DateTimeOffset(nullable: false, precision: 7, defaultValueSql: "GETUTCDATE()"));
        }
        
        public override void Down()
        {
            // The default is removed first, reversing the last step of Up.
            AlterColumn("dbo.Services", "DateCreated", c => c.DateTimeOffset(nullable: false, precision: 7));
            // Foreign keys go before indexes and tables, because a table cannot be dropped while a
            // key still points at it.
            DropForeignKey("dbo.Services_StorageService", "Owner_Id", "dbo.Entities");
            DropForeignKey("dbo.Services_StorageService", "Collection_Id", "dbo.Collections");
            DropForeignKey("dbo.Services_StorageService", "Id", "dbo.Services");
            DropForeignKey("dbo.Services_DeliveryService", "Recipient_Id", "dbo.Entities");
            DropForeignKey("dbo.Services_DeliveryService", "Collection_Id", "dbo.Collections");
            DropForeignKey("dbo.Services_DeliveryService", "Id", "dbo.Services");
            DropForeignKey("dbo.Services", "Creator_Id", "dbo.Users");
            DropForeignKey("dbo.Services", "Entity_Id", "dbo.Entities");
            DropIndex("dbo.Services_StorageService", new[] { "Owner_Id" });
            DropIndex("dbo.Services_StorageService", new[] { "Collection_Id" });
            DropIndex("dbo.Services_StorageService", new[] { "Id" });
            DropIndex("dbo.Services_DeliveryService", new[] { "Recipient_Id" });
            DropIndex("dbo.Services_DeliveryService", new[] { "Collection_Id" });
            DropIndex("dbo.Services_DeliveryService", new[] { "Id" });
            DropIndex("dbo.Services", new[] { "Creator_Id" });
            DropIndex("dbo.Services", new[] { "Entity_Id" });
            DropColumn("dbo.Collections", "StorageServiceId");
            // The extension tables are dropped before the base table, since their Id keys
            // reference it.
            DropTable("dbo.Services_StorageService");
            DropTable("dbo.Services_DeliveryService");
            DropTable("dbo.Services");
        }
    }
}
