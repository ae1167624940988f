/*
 * Replaces the per-type owner columns, SenderEntity_Id on delivery services and Owner_Id on
 * storage services, with one Payer_Id on the shared Services table. Up copies each value onto the
 * Services row with the same id before dropping the old columns, and Down copies Payer_Id back the
 * same way before removing it.
 */
using System.Data.Entity.Infrastructure.Annotations;
using System.Data.Entity.Migrations;

namespace Lanritra.Data.Migrations
{
    public sealed partial class UnifyServiceOwner : DbMigration
    {
        public override void Up()
        {
            DropForeignKey("dbo.Services_DeliveryService", "SenderEntity_Id", "dbo.Entities");
            DropForeignKey("dbo.Services_StorageService", "Owner_Id", "dbo.Entities");
            DropIndex("dbo.Services_DeliveryService", new[] { "SenderEntity_Id" });
            DropIndex("dbo.Services_StorageService", new[] { "Owner_Id" });
            // Nullable, since rows for other service types get no value from the copies below.
            AddColumn("dbo.Services", "Payer_Id", c => c.Int(nullable: true));
            Sql(@"
update s set Payer_Id = ds.SenderEntity_Id
from Services s, Services_DeliveryService ds
where s.id = ds.id
");
            Sql(@"
update s set Payer_Id = ds.Owner_Id
from Services s, Services_StorageService ds
where s.id = ds.id
");
            // The index and key are added after the copies, so the key is checked against the
            // copied values.
            CreateIndex("dbo.Services", "Payer_Id");
            AddForeignKey("dbo.Services", "Payer_Id", "dbo.Entities", "Id");
            DropColumn("dbo.Services_DeliveryService", "SenderEntity_Id");
            DropColumn("dbo.Services_StorageService", "Owner_Id");
        }
        
        public override void Down()
        {
            AddColumn("dbo.Services_StorageService", "Owner_Id", c => c.Int());
            AddColumn("dbo.Services_DeliveryService", "SenderEntity_Id", c => c.Int(nullable: false));
            // The copies run while Payer_Id still exists, before it is dropped further down.
            Sql(@"
update ds set ds.SenderEntity_Id = s.Payer_Id
from Services s, Services_DeliveryService ds
where s.id = ds.id
");
            Sql(@"
update ds set ds.Owner_Id = s.Payer_Id
from Services s, Services_StorageService ds
where s.id = ds.id
");

            // The key and index must go before Payer_Id itself can be dropped.
            DropForeignKey("dbo.Services", "Payer_Id", "dbo.Entities");
            DropIndex("dbo.Services", new[] { "Payer_Id" });
            DropColumn("dbo.Services", "Payer_Id");
            CreateIndex("dbo.Services_StorageService", "Owner_Id");
            CreateIndex("dbo.Services_DeliveryService", "SenderEntity_Id");
            AddForeignKey("dbo.Services_StorageService", "Owner_Id", "dbo.Entities", "Id");
            AddForeignKey("dbo.Services_DeliveryService", "SenderEntity_Id", "dbo.Entities", "Id");
        }
    }
}
