/*
 * Makes each non-null CinandoId in dbo.Entities unique; rollback drops the index.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class AddCinandoIdUniqueIndex : DbMigration
    {
        public override void Up()
        {
            // The WHERE filter exempts nulls, so any number of rows may leave CinandoId empty.
            Sql(@"
CREATE UNIQUE NONCLUSTERED INDEX IX_CinandoId
ON dbo.Entities(CinandoId)
WHERE CinandoId IS NOT NULL
");
        }
        
        public override void Down()
        {
            DropIndex("dbo.Entities", "IX_CinandoId");
        }
    }
}
