/*
 * Adds an optional SenderEntity_Id to Services_DeliveryService, indexed and referencing
 * Entities.Id; Down removes the key, index and column in reverse.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class deliverySenderEntity : DbMigration
    {
        public override void Up()
        {
            // The column is nullable here, so existing rows stay valid;
            // deliverySenderEntityRequired then makes it non-nullable.
            AddColumn("dbo.Services_DeliveryService", "SenderEntity_Id", c => c.Int());
            CreateIndex("dbo.Services_DeliveryService", "SenderEntity_Id");
            AddForeignKey("dbo.Services_DeliveryService", "SenderEntity_Id", "dbo.Entities", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.Services_DeliveryService", "SenderEntity_Id", "dbo.Entities");
            DropIndex("dbo.Services_DeliveryService", new[] { "SenderEntity_Id" });
            DropColumn("dbo.Services_DeliveryService", "SenderEntity_Id");
        }
    }
}
