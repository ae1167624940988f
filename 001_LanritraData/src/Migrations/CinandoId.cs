/*
 * Adds a nullable integer CinandoId column to dbo.Entities, and drops it again on rollback.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class CinandoId : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Entities", "CinandoId", c => c.Int());
        }
        
        public override void Down()
        {
            DropColumn("dbo.Entities", "CinandoId");
        }
    }
}
