namespace Lanritra.Data.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Builders;
    using System.Data.Entity.Migrations.Model;
    
    public sealed partial class AccessControlList : DbMigration {
        public override void Up() {
            CreateTable(
                "dbo.AccessControlListEntries",
                c => new
                    {
                        AccessControlListId = c.Int(nullable: false),
                        ActionTypeId = c.Int(nullable: false),
                        EntityId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.EntityId, t.AccessControlListId })
                .ForeignKey("dbo.AccessControlLists", t => t.AccessControlListId)
                .ForeignKey("dbo.Entities", t => t.EntityId)
                .Index(t => t.EntityId)
                .Index(t => t.AccessControlListId);
            
            CreateTable(
                "dbo.AccessControlLists",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ActionTypeId = c.Int(nullable: false),
                        OwnerEntity_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Entities", t => t.OwnerEntity_Id)
                .Index(t => t.OwnerEntity_Id);
            
            AddColumn("dbo.Collections", "Permissions_Id", c => c.Int());
            CreateIndex("dbo.Collections", "Permissions_Id");
            AddForeignKey("dbo.Collections", "Permissions_Id", "dbo.AccessControlLists", "Id");
        }
        
        public override void Down() {
            DropForeignKey("dbo.Collections", "Permissions_Id", "dbo.AccessControlLists");
            DropForeignKey("dbo.AccessControlLists", "OwnerEntity_Id", "dbo.Entities");
            DropForeignKey("dbo.AccessControlListEntries", "EntityId", "dbo.Entities");
            DropForeignKey("dbo.AccessControlListEntries", "AccessControlListId", "dbo.AccessControlLists");
            DropIndex("dbo.Collections", new[] { "Permissions_Id" });
            DropIndex("dbo.AccessControlLists", new[] { "OwnerEntity_Id" });
            DropIndex("dbo.AccessControlListEntries", new[] { "AccessControlListId" });
            DropIndex("dbo.AccessControlListEntries", new[] { "EntityId" });
            DropColumn("dbo.Collections", "Permissions_Id");
            DropTable("dbo.AccessControlLists");
            DropTable("dbo.AccessControlListEntries");
        }
    }
}
