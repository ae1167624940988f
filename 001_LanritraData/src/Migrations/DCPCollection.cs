/*
 * Replaces the many-to-many join table between theater delivery services and DCP entities with one
 * required Deliverables_Id column on Services_TheaterDeliveryService that references
 * dbo.Collections. Down undoes each step of Up in reverse order.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class DCPCollection : DbMigration
    {
        public override void Up()
        {
            // The join table's foreign keys and indexes go first, so only the bare table is left
            // for the final DropTable.
            DropForeignKey("dbo.TheaterDeliveryServiceDCPs", "TheaterDeliveryService_Id", "dbo.Services_TheaterDeliveryService");
            DropForeignKey("dbo.TheaterDeliveryServiceDCPs", "DCP_Id", "dbo.Entities_DCP");
            DropIndex("dbo.TheaterDeliveryServiceDCPs", new[] { "TheaterDeliveryService_Id" });
            DropIndex("dbo.TheaterDeliveryServiceDCPs", new[] { "DCP_Id" });
            // The column must exist before the index and foreign key that refer to it are created.
            AddColumn("dbo.Services_TheaterDeliveryService", "Deliverables_Id", c => c.Int(nullable: false));
            CreateIndex("dbo.Services_TheaterDeliveryService", "Deliverables_Id");
            AddForeignKey("dbo.Services_TheaterDeliveryService", "Deliverables_Id", "dbo.Collections", "Id");
            DropTable("dbo.TheaterDeliveryServiceDCPs");
        }
        
        public override void Down()
        {
            // The join table is recreated empty before its indexes and foreign keys, which need it
            // to exist; rows removed by Up are not restored.
            CreateTable(
                "dbo.TheaterDeliveryServiceDCPs",
                c => new
                    {
                        TheaterDeliveryService_Id = c.Int(nullable: false),
                        DCP_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.TheaterDeliveryService_Id, t.DCP_Id });
            
            DropForeignKey("dbo.Services_TheaterDeliveryService", "Deliverables_Id", "dbo.Collections");
            DropIndex("dbo.Services_TheaterDeliveryService", new[] { "Deliverables_Id" });
            DropColumn("dbo.Services_TheaterDeliveryService", "Deliverables_Id");
            CreateIndex("dbo.TheaterDeliveryServiceDCPs", "DCP_Id");
            CreateIndex("dbo.TheaterDeliveryServiceDCPs", "TheaterDeliveryService_Id");
            AddForeignKey("dbo.TheaterDeliveryServiceDCPs", "DCP_Id", "dbo.Entities_DCP", "Id");
            AddForeignKey("dbo.TheaterDeliveryServiceDCPs", "TheaterDeliveryService_Id", "dbo.Services_TheaterDeliveryService", "Id");
        }
    }
}
