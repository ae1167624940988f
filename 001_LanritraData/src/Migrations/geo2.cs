/*
 * Widens the language code from two to three fixed non-Unicode characters in both
 * dbo.Languages.Code and the referencing dbo.LanguagePersons.Language_Code, and Down narrows them
 * back. The column is a primary key, part of a composite key and a foreign-key target, so both
 * directions first tear down each object that depends on it. They then change the types and
 * rebuild those objects in reverse order.
 */
namespace Lanritra.Data.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    public sealed class geo2 : DbMigration, IMigrationMetadata {
        public override void Up() {
            // Teardown runs from the outside in: the index, then the foreign key, then the join
            // table's composite key, and only then the key on Languages that the foreign key
            // referenced.
            DropIndex("dbo.LanguagePersons", new []{"Language_Code"});
            DropForeignKey("dbo.LanguagePersons", "Language_Code", "dbo.Languages");
            DropPrimaryKey("dbo.LanguagePersons", new[] { "Language_Code", "Person_Id" });
            DropPrimaryKey("dbo.Languages", new[] { "Code" });
            AlterColumn("dbo.Languages", "Code", c => c.String(nullable: false, maxLength: 3, fixedLength: true, unicode: false));
            AlterColumn("dbo.LanguagePersons", "Language_Code", c => c.String(nullable: false, maxLength: 3, fixedLength: true, unicode: false));
            // Both keys are restored before the foreign key, because the foreign key needs
            // Languages.Code to be a primary key it can reference.
            AddPrimaryKey("dbo.Languages", new[] { "Code" });
            AddPrimaryKey("dbo.LanguagePersons", new[] { "Language_Code", "Person_Id" });
            AddForeignKey("dbo.LanguagePersons", "Language_Code", "dbo.Languages", "Code");
            CreateIndex("dbo.LanguagePersons", "Language_Code");
        }
        
        public override void Down() {
            DropIndex("dbo.LanguagePersons", new []{"Language_Code"});
            DropForeignKey("dbo.LanguagePersons", "Language_Code", "dbo.Languages");
            DropPrimaryKey("dbo.LanguagePersons", new[] { "Language_Code", "Person_Id" });
            DropPrimaryKey("dbo.Languages", new[] { "Code" });
            // Down only succeeds while every stored code still fits in two characters.
            AlterColumn("dbo.LanguagePersons", "Language_Code", c => c.String(nullable: false, maxLength: 2, fixedLength: true, unicode: false));
            AlterColumn("dbo.Languages", "Code", c => c.String(nullable: false, maxLength: 2, fixedLength: true, unicode: false));
            AddPrimaryKey("dbo.Languages", new[] { "Code" });
            AddPrimaryKey("dbo.LanguagePersons", new[] { "Language_Code", "Person_Id" });
            AddForeignKey("dbo.LanguagePersons", "Language_Code", "dbo.Languages", "Code");
            CreateIndex("dbo.LanguagePersons", "Language_Code");
        }
        
        string IMigrationMetadata.Id {
            get { return "201302271942159_geo2"; }
        }
        
        string IMigrationMetadata.Source {
            get { return null; }
        }
        
        string IMigrationMetadata.Target {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(geo2));
    }
}
