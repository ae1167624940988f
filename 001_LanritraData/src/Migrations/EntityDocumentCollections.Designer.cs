namespace Lanritra.Data.Migrations {
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Builders;
    using System.Data.Entity.Migrations.Model;
    
    public sealed partial class EntityDocumentCollections : DbMigration {
        public override void Up() {
            AddColumn("dbo.Entities", "LegalDocumentCollection_Id", c => c.Int());
            AddColumn("dbo.Entities", "RoleHireDocumentCollection_Id", c => c.Int());
            AddColumn("dbo.Entities_Project", "StoryDocumentCollection_Id", c => c.Int());
            AddColumn("dbo.Entities_Project", "LicensingDocumentCollection_Id", c => c.Int());
            CreateIndex("dbo.Entities", "LegalDocumentCollection_Id");
            CreateIndex("dbo.Entities", "RoleHireDocumentCollection_Id");
            CreateIndex("dbo.Entities_Project", "StoryDocumentCollection_Id");
            CreateIndex("dbo.Entities_Project", "LicensingDocumentCollection_Id");
            AddForeignKey("dbo.Entities", "LegalDocumentCollection_Id", "dbo.Collections", "Id");
            AddForeignKey("dbo.Entities", "RoleHireDocumentCollection_Id", "dbo.Collections", "Id");
            AddForeignKey("dbo.Entities_Project", "StoryDocumentCollection_Id", "dbo.Collections", "Id");
            AddForeignKey("dbo.Entities_Project", "LicensingDocumentCollection_Id", "dbo.Collections", "Id");
        }
        
        public override void Down() {
            DropForeignKey("dbo.Entities_Project", "LicensingDocumentCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "StoryDocumentCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities", "RoleHireDocumentCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities", "LegalDocumentCollection_Id", "dbo.Collections");
            DropIndex("dbo.Entities_Project", new[] { "LicensingDocumentCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "StoryDocumentCollection_Id" });
            DropIndex("dbo.Entities", new[] { "RoleHireDocumentCollection_Id" });
            DropIndex("dbo.Entities", new[] { "LegalDocumentCollection_Id" });
            DropColumn("dbo.Entities_Project", "LicensingDocumentCollection_Id");
            DropColumn("dbo.Entities_Project", "StoryDocumentCollection_Id");
            DropColumn("dbo.Entities", "RoleHireDocumentCollection_Id");
            DropColumn("dbo.Entities", "LegalDocumentCollection_Id");
        }
    }
}
