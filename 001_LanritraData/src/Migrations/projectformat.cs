/*
 * Adds a nullable integer Format column to dbo.Entities_Project, and Down drops it again.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class projectformat : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(projectformat));

        public override void Up()
        {
            // Nullable, so existing projects get NULL and no value has to be supplied.
            AddColumn("dbo.Entities_Project", "Format", c => c.Int());
        }
        
        public override void Down()
        {
            DropIndex("dbo.Entities_Project", "IX_Entities_Project_Format");
            DropColumn("dbo.Entities_Project", "Format");
        }

        string IMigrationMetadata.Id
        {
            get { return "201306242154569_projectformat"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            // Reads the model snapshot stored under the name Target in the resources named after
            // this class.
            get { return Resources.GetString("Target"); }
        }
    }
}
