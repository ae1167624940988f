/*
 * Entity Framework migration that puts an AwardEvents table between award categories and
 * institutions. Up links each category to an event instead of an institution, and Down restores
 * the direct institution link. Steps run in the listed order, so each key and index is dropped
 * before its column or table.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class awardevent : DbMigration
    {
        public override void Up()
        {
            // Key and index go first so Institution_Id can be dropped at the end of Up.
            DropForeignKey("dbo.AwardCategories", "Institution_Id", "dbo.Entities_Institution");
            DropIndex("dbo.AwardCategories", new[] { "Institution_Id" });
            CreateTable(
                "dbo.AwardEvents",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false),
                        Institution_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Entities_Institution", t => t.Institution_Id, cascadeDelete: false)
                .Index(t => t.Institution_Id);
            
            // Non-nullable, so the foreign key added next needs every existing category's value to
            // match an AwardEvents Id.
            AddColumn("dbo.AwardCategories", "AwardEvent_Id", c => c.Int(nullable: false));
            AddForeignKey("dbo.AwardCategories", "AwardEvent_Id", "dbo.AwardEvents", "Id");
            CreateIndex("dbo.AwardCategories", "AwardEvent_Id");
            DropColumn("dbo.AwardCategories", "Institution_Id");
        }
        
        public override void Down()
        {
            AddColumn("dbo.AwardCategories", "Institution_Id", c => c.Int(nullable: false));
            DropIndex("dbo.AwardEvents", new[] { "Institution_Id" });
            DropIndex("dbo.AwardCategories", new[] { "AwardEvent_Id" });
            // Both keys into AwardEvents are removed before DropTable, which would otherwise fail
            // on the references.
            DropForeignKey("dbo.AwardEvents", "Institution_Id", "dbo.Entities_Institution");
            DropForeignKey("dbo.AwardCategories", "AwardEvent_Id", "dbo.AwardEvents");
            DropColumn("dbo.AwardCategories", "AwardEvent_Id");
            DropTable("dbo.AwardEvents");
            // Recreates the index and key on the re-added Institution_Id, reversing the first two
            // steps of Up.
            CreateIndex("dbo.AwardCategories", "Institution_Id");
            AddForeignKey("dbo.AwardCategories", "Institution_Id", "dbo.Entities_Institution", "Id");
        }
    }
}
