/*
 * Makes a delivery service's recipient and email optional, and stores a missing email as NULL
 * instead of an empty string; rolling back reverses this.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class deliveryservice : DbMigration
    {
        public override void Up()
        {
            // SQL Server will not alter a column that an index covers, so the index is dropped
            // first and recreated afterwards.
            DropIndex("dbo.Services_DeliveryService", new[] { "Recipient_Id" });
            AlterColumn("dbo.Services_DeliveryService", "Recipient_Id", c => c.Int());
            AlterColumn("dbo.Services_DeliveryService", "Email", c => c.String());
            Sql("UPDATE dbo.Services_DeliveryService SET Email = NULL WHERE EMail = ''");
            CreateIndex("dbo.Services_DeliveryService", "Recipient_Id");
        }
        
        public override void Down()
        {
            DropIndex("dbo.Services_DeliveryService", new[] { "Recipient_Id" });
            // NULL emails become empty strings and rows with no recipient are deleted, because
            // both columns turn NOT NULL below, which would fail while such values remain.
            Sql("UPDATE dbo.Services_DeliveryService SET Email = '' WHERE EMail IS NULL");
            Sql("DELETE dbo.Services_DeliveryService WHERE Recipient_Id IS NULL");
            AlterColumn("dbo.Services_DeliveryService", "Email", c => c.String(nullable: false));
            AlterColumn("dbo.Services_DeliveryService", "Recipient_Id", c => c.Int(nullable: false));
            CreateIndex("dbo.Services_DeliveryService", "Recipient_Id");
        }
    }
}
