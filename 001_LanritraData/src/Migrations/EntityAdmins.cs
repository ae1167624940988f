/*
 * Replaces the dbo.EntityUsers link table, keyed by the pair (Entity_Id, User_Id), with
 * dbo.EntityAdmins, which carries its own identity Id. Up builds the new table, copies every pair
 * across, and only then drops the old table; Down reverses this, copying pairs back before
 * dropping dbo.EntityAdmins.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class EntityAdmins : DbMigration
    {
        public override void Up()
        {
            // Both foreign keys are created without cascade delete, so deleting an entity or user
            // that still has admin rows is refused.
            CreateTable(
                "dbo.EntityAdmins",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Entity_Id = c.Int(nullable: false),
                        User_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Entities", t => t.Entity_Id, cascadeDelete: false)
                .ForeignKey("dbo.Users", t => t.User_Id, cascadeDelete: false)
                .Index(t => t.Entity_Id)
                .Index(t => t.User_Id);

            // Each pair, such as (5, 9), becomes one row whose Id the identity column assigns.
            Sql(@"
INSERT INTO dbo.EntityAdmins (Entity_Id, User_Id)
SELECT Entity_Id, User_Id
FROM dbo.EntityUsers
");
            DropForeignKey("dbo.EntityUsers", "Entity_Id", "dbo.Entities");
            DropForeignKey("dbo.EntityUsers", "User_Id", "dbo.Users");
            DropIndex("dbo.EntityUsers", new[] { "Entity_Id" });
            DropIndex("dbo.EntityUsers", new[] { "User_Id" });
            DropTable("dbo.EntityUsers");
        }
        
        public override void Down()
        {
            CreateTable(
                "dbo.EntityUsers",
                c => new
                    {
                        Entity_Id = c.Int(nullable: false),
                        User_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Entity_Id, t.User_Id });

            // Rows in dbo.EntityAdmins that share the same pair break the composite key here and
            // make the copy fail.
            Sql(@"
INSERT INTO dbo.EntityUsers (Entity_Id, User_Id)
SELECT Entity_Id, User_Id
FROM dbo.EntityAdmins
");
            DropForeignKey("dbo.EntityAdmins", "User_Id", "dbo.Users");
            DropForeignKey("dbo.EntityAdmins", "Entity_Id", "dbo.Entities");
            DropIndex("dbo.EntityAdmins", new[] { "User_Id" });
            DropIndex("dbo.EntityAdmins", new[] { "Entity_Id" });
            DropTable("dbo.EntityAdmins");
            // The old indexes and cascading foreign keys are put back only after the copy and the
            // drop.
            CreateIndex("dbo.EntityUsers", "User_Id");
            CreateIndex("dbo.EntityUsers", "Entity_Id");
            AddForeignKey("dbo.EntityUsers", "User_Id", "dbo.Users", "Id", cascadeDelete: true);
            AddForeignKey("dbo.EntityUsers", "Entity_Id", "dbo.Entities", "Id", cascadeDelete: true);
        }
    }
}
