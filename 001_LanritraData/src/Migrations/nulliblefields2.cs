/*
 * Makes Currency_Code and Cause_Id on dbo.Entities_Project nullable when applied, keeping their
 * types, and required again when reverted. Each direction drops the indexes on both columns,
 * changes the columns, and then recreates the indexes.
 */
namespace Lanritra.Data.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    public sealed class nulliblefields2 : DbMigration, IMigrationMetadata {
        public override void Up() {
            // Both indexes come off before either column changes, because SQL Server will not
            // alter an indexed column. They are recreated once both changes are done.
            DropIndex("Entities_Project", new []{"Cause_Id"});
            DropIndex("Entities_Project", new []{"Currency_Code"});
            AlterColumn("dbo.Entities_Project", "Currency_Code", c => c.String(maxLength: 3, fixedLength: true, unicode: false));
            // Calling Int() with no nullable argument gives a nullable int column, so a project
            // row may then have no Cause_Id.
            AlterColumn("dbo.Entities_Project", "Cause_Id", c => c.Int());
            CreateIndex("dbo.Entities_Project", "Cause_Id");
            CreateIndex("dbo.Entities_Project", "Currency_Code");
        }
        
        public override void Down() {
            DropIndex("Entities_Project", new []{"Cause_Id"});
            DropIndex("Entities_Project", new []{"Currency_Code"});
            // Reverting fails while any project row has a null Cause_Id or Currency_Code.
            AlterColumn("dbo.Entities_Project", "Cause_Id", c => c.Int(nullable: false));
            AlterColumn("dbo.Entities_Project", "Currency_Code", c => c.String(nullable: false, maxLength: 3, fixedLength: true, unicode: false));
            CreateIndex("dbo.Entities_Project", "Cause_Id");
            CreateIndex("dbo.Entities_Project", "Currency_Code");
        }
        
        string IMigrationMetadata.Id {
            get { return "201302262137103_nulliblefields2"; }
        }
        
        string IMigrationMetadata.Source {
            get { return null; }
        }
        
        string IMigrationMetadata.Target {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(nulliblefields2));
    }
}
