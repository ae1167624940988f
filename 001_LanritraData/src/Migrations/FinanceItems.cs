/*
 * Adds a FinanceItems table in which each row holds a description, an amount with two decimal
 * places and an optional integer type, and belongs to one row of dbo.Entities_Project; Down
 * removes the table again.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class FinanceItems : DbMigration
    {
        public override void Up()
        {
            // Project_Id is required and indexed, so every item must point at a project.
            CreateTable(
                "dbo.FinanceItems",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Description = c.String(nullable: false),
                        Amount = c.Decimal(nullable: false, precision: 18, scale: 2),
                        Type = c.Int(),
                        Project_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Entities_Project", t => t.Project_Id)
                .Index(t => t.Project_Id);
            
        }
        
        public override void Down()
        {
            // The foreign key is dropped first, then its index, so the table can be dropped
            // without constraint errors.
            DropForeignKey("dbo.FinanceItems", "Project_Id", "dbo.Entities_Project");
            DropIndex("dbo.FinanceItems", new[] { "Project_Id" });
            DropTable("dbo.FinanceItems");
        }
    }
}
