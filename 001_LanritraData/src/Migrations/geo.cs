/*
 * Makes the Symbol column of dbo.Currencies nullable when applied and non-null again when
 * reverted. The migrations framework calls Up or Down, and reads the Id, Source and Target members
 * below to identify this migration.
 */
namespace Lanritra.Data.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    public sealed class geo : DbMigration, IMigrationMetadata {
        public override void Up() {
            AlterColumn("dbo.Currencies", "Symbol", c => c.String());
        }
        
        public override void Down() {
            // Rows whose Symbol became null after Up block this step, since a column cannot become
            // non-null while nulls remain.
            AlterColumn("dbo.Currencies", "Symbol", c => c.String(nullable: false));
        }
        
        string IMigrationMetadata.Id {
            get { return "201302270109385_geo"; }
        }
        
        string IMigrationMetadata.Source {
            get { return null; }
        }
        
        string IMigrationMetadata.Target {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(geo));
    }
}
