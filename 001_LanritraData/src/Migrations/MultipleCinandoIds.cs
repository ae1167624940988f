/*
 * Moves the single CinandoId column of dbo.Entities into its own EntityCinandoIds table, so that
 * an entity can carry several ids. Up creates and fills the new table, then drops the old column;
 * Down puts the column back and drops the table.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class MultipleCinandoIds : DbMigration
    {
        public override void Up()
        {
            // The composite key allows several CinandoIds per entity, and cascade delete removes
            // them along with their entity.
            CreateTable(
                "dbo.EntityCinandoIds",
                c => new
                    {
                        CinandoId = c.Int(nullable: false),
                        EntityId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.CinandoId, t.EntityId })
                .ForeignKey("dbo.Entities", t => t.EntityId, cascadeDelete: true)
                .Index(t => t.EntityId);
            
            // This copy must run before the column is dropped; entities whose CinandoId is NULL
            // get no row.
            Sql(@"
INSERT INTO dbo.EntityCinandoIds
SELECT CinandoId, Id
FROM dbo.Entities
WHERE CinandoId is not NULL
");

            DropIndex("dbo.Entities", new[] { "CinandoId" });
            DropColumn("dbo.Entities", "CinandoId");
        }
        
        public override void Down()
        {
            AddColumn("dbo.Entities", "CinandoId", c => c.Int());
            // The filtered unique index allows many NULLs but keeps every non-null value unique.
            Sql(@"
CREATE UNIQUE NONCLUSTERED INDEX IX_CinandoId
ON dbo.Entities(CinandoId)
WHERE CinandoId IS NOT NULL
");
            
            DropForeignKey("dbo.EntityCinandoIds", "EntityId", "dbo.Entities");
            DropIndex("dbo.EntityCinandoIds", new[] { "EntityId" });
            DropTable("dbo.EntityCinandoIds");
        }
    }
}
