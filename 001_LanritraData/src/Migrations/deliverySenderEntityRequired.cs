/*
 * Makes SenderEntity_Id on Services_DeliveryService required, and Down makes it optional again.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class deliverySenderEntityRequired : DbMigration
    {
        public override void Up()
        {
            // The index is dropped and rebuilt around AlterColumn because SQL Server will not
            // alter a column that an index depends on. Up fails if any row still has a null
            // SenderEntity_Id.
            DropIndex("dbo.Services_DeliveryService", new[] { "SenderEntity_Id" });
            AlterColumn("dbo.Services_DeliveryService", "SenderEntity_Id", c => c.Int(nullable: false));
            CreateIndex("dbo.Services_DeliveryService", "SenderEntity_Id");
        }
        
        public override void Down()
        {
            DropIndex("dbo.Services_DeliveryService", new[] { "SenderEntity_Id" });
            AlterColumn("dbo.Services_DeliveryService", "SenderEntity_Id", c => c.Int());
            CreateIndex("dbo.Services_DeliveryService", "SenderEntity_Id");        }
    }
}
