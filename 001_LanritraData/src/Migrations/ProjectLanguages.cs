/*
 * An Entity Framework 6 code-based migration that moves the primary keys of Languages and
 * Currencies from a column named Code to one named Id, renames the referencing foreign-key columns
 * and their IX_ indexes to match, creates the Dubs, Subtitles and LanguageProjects tables, and
 * adds the WebSite and Code2 columns. Up applies these changes and Down undoes them in roughly
 * reverse order. The designer half of this partial class supplies the migration Id and reads the
 * target model snapshot from the class's resources.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ProjectLanguages : DbMigration
    {
        public override void Up()
        {
            // SQL Server refuses to drop a primary key that a foreign key still references, so
            // every foreign key pointing at Languages.Code or Currencies.Code is removed before
            // the keys are dropped.
            DropForeignKey("dbo.AddressCountries", "Currency_Code", "dbo.Currencies");
            DropForeignKey("dbo.Licenses", "Currency_Code", "dbo.Currencies");
            DropForeignKey("dbo.Entities_Project", "Currency_Code", "dbo.Currencies");
            DropForeignKey("dbo.Dubs", "Language_Code", "dbo.Languages");
            DropForeignKey("dbo.LanguagePersons", "Language_Code", "dbo.Languages");
            DropForeignKey("dbo.LanguageProjects", "Language_Code", "dbo.Languages");
            DropForeignKey("dbo.Subtitles", "Language_Code", "dbo.Languages");
            // Renaming rather than dropping and adding columns keeps the existing code values, so
            // rows in the referencing tables still match their parent rows after the rename.
            RenameColumn(table: "dbo.Languages", name: "Code", newName: "Id");
            RenameColumn(table: "dbo.Currencies", name: "Code", newName: "Id");
            RenameColumn(table: "dbo.Entities_Project", name: "Currency_Code", newName: "Currency_Id");
            RenameColumn(table: "dbo.AddressCountries", name: "Currency_Code", newName: "Currency_Id");
            RenameColumn(table: "dbo.Licenses", name: "Currency_Code", newName: "Currency_Id");
            RenameColumn(table: "dbo.LanguagePersons", name: "Language_Code", newName: "Language_Id");
            // The index names follow the IX_<column> convention, so they are renamed together with
            // their columns to keep that convention after the rename.
            RenameIndex(table: "dbo.Licenses", name: "IX_Currency_Code", newName: "IX_Currency_Id");
            RenameIndex(table: "dbo.AddressCountries", name: "IX_Currency_Code", newName: "IX_Currency_Id");
            RenameIndex(table: "dbo.LanguagePersons", name: "IX_Language_Code", newName: "IX_Language_Id");
            RenameIndex(table: "dbo.Entities_Project", name: "IX_Currency_Code", newName: "IX_Currency_Id");
            // From here until the keys are re-added on Id, Currencies and Languages have no
            // primary key.
            DropPrimaryKey("dbo.Currencies");
            DropPrimaryKey("dbo.Languages");
            // Created is filled by the server with GETUTCDATE() when an insert omits it.
            // Language_Id is a fixed-length three-character non-Unicode column, so SQL Server pads
            // a two-letter value such as "en" with one trailing space. Neither foreign key
            // cascades, so a language or project that still has dubs cannot be deleted.
            CreateTable(
                "dbo.Dubs",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Created = c.DateTimeOffset(nullable: false, precision: 7, defaultValueSql: "GETUTCDATE()"),
                        Language_Id = c.String(nullable: false, maxLength: 3, fixedLength: true, unicode: false),
                        Project_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Languages", t => t.Language_Id)
                .ForeignKey("dbo.Entities_Project", t => t.Project_Id)
                .Index(t => t.Language_Id)
                .Index(t => t.Project_Id);
            
            // Subtitles has exactly the same shape and constraints as Dubs.
            CreateTable(
                "dbo.Subtitles",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Created = c.DateTimeOffset(nullable: false, precision: 7, defaultValueSql: "GETUTCDATE()"),
                        Language_Id = c.String(nullable: false, maxLength: 3, fixedLength: true, unicode: false),
                        Project_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Languages", t => t.Language_Id)
                .ForeignKey("dbo.Entities_Project", t => t.Project_Id)
                .Index(t => t.Language_Id)
                .Index(t => t.Project_Id);
            
            // The composite key allows each language-project pair only once. Both foreign keys
            // cascade, so deleting a language or a project also deletes its link rows.
            CreateTable(
                "dbo.LanguageProjects",
                c => new
                    {
                        Language_Id = c.String(nullable: false, maxLength: 3, fixedLength: true, unicode: false),
                        Project_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Language_Id, t.Project_Id })
                .ForeignKey("dbo.Languages", t => t.Language_Id, cascadeDelete: true)
                .ForeignKey("dbo.Entities_Project", t => t.Project_Id, cascadeDelete: true)
                .Index(t => t.Language_Id)
                .Index(t => t.Project_Id);
            
            // WebSite is nullable with at most 256 characters. Code2 is a nullable fixed
            // two-character column with no unicode flag, so its type follows the provider's
            // default.
            AddColumn("dbo.Entities", "WebSite", c => c.String(maxLength: 256));
            AddColumn("dbo.Languages", "Code2", c => c.String(maxLength: 2, fixedLength: true));
            // The primary keys must be in place before the foreign keys below can reference the Id
            // columns.
            AddPrimaryKey("dbo.Currencies", "Id");
            AddPrimaryKey("dbo.Languages", "Id");
            // Only the LanguagePersons key cascades. Deleting a language removes its
            // LanguagePersons rows, while deleting a currency that is still referenced fails.
            AddForeignKey("dbo.AddressCountries", "Currency_Id", "dbo.Currencies", "Id");
            AddForeignKey("dbo.Licenses", "Currency_Id", "dbo.Currencies", "Id");
            AddForeignKey("dbo.Entities_Project", "Currency_Id", "dbo.Currencies", "Id");
            AddForeignKey("dbo.LanguagePersons", "Language_Id", "dbo.Languages", "Id", cascadeDelete: true);
        }
        
        /// <summary>
        /// Down removes every foreign key first, then the indexes and primary keys, then the new
        /// columns and tables, and finally renames Id back to Code.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.LanguagePersons", "Language_Id", "dbo.Languages");
            DropForeignKey("dbo.Entities_Project", "Currency_Id", "dbo.Currencies");
            DropForeignKey("dbo.Licenses", "Currency_Id", "dbo.Currencies");
            DropForeignKey("dbo.AddressCountries", "Currency_Id", "dbo.Currencies");
            DropForeignKey("dbo.Subtitles", "Project_Id", "dbo.Entities_Project");
            DropForeignKey("dbo.Dubs", "Project_Id", "dbo.Entities_Project");
            DropForeignKey("dbo.Subtitles", "Language_Id", "dbo.Languages");
            DropForeignKey("dbo.LanguageProjects", "Project_Id", "dbo.Entities_Project");
            DropForeignKey("dbo.LanguageProjects", "Language_Id", "dbo.Languages");
            DropForeignKey("dbo.Dubs", "Language_Id", "dbo.Languages");
            DropIndex("dbo.LanguageProjects", new[] { "Project_Id" });
            DropIndex("dbo.LanguageProjects", new[] { "Language_Id" });
            DropIndex("dbo.Subtitles", new[] { "Project_Id" });
            DropIndex("dbo.Subtitles", new[] { "Language_Id" });
            DropIndex("dbo.Dubs", new[] { "Project_Id" });
            DropIndex("dbo.Dubs", new[] { "Language_Id" });
            DropPrimaryKey("dbo.Languages");
            DropPrimaryKey("dbo.Currencies");
            // Down is lossy: any WebSite and Code2 values, and every dub, subtitle and
            // language-project link row, are discarded.
            DropColumn("dbo.Languages", "Code2");
            DropColumn("dbo.Entities", "WebSite");
            DropTable("dbo.LanguageProjects");
            DropTable("dbo.Subtitles");
            DropTable("dbo.Dubs");
            // The columns are renamed back before the primary keys are added, so each key is
            // created on Code.
            RenameColumn(table: "dbo.Languages", name: "Id", newName: "Code");
            RenameColumn(table: "dbo.Currencies", name: "Id", newName: "Code");
            AddPrimaryKey("dbo.Languages", "Code");
            AddPrimaryKey("dbo.Currencies", "Code");
            // These index renames restore the IX_..._Code names that the earlier schema used.
            RenameIndex(table: "dbo.Entities_Project", name: "IX_Currency_Id", newName: "IX_Currency_Code");
            RenameIndex(table: "dbo.LanguagePersons", name: "IX_Language_Id", newName: "IX_Language_Code");
            RenameIndex(table: "dbo.AddressCountries", name: "IX_Currency_Id", newName: "IX_Currency_Code");
            RenameIndex(table: "dbo.Licenses", name: "IX_Currency_Id", newName: "IX_Currency_Code");
            RenameColumn(table: "dbo.LanguagePersons", name: "Language_Id", newName: "Language_Code");
            RenameColumn(table: "dbo.Licenses", name: "Currency_Id", newName: "Currency_Code");
            RenameColumn(table: "dbo.AddressCountries", name: "Currency_Id", newName: "Currency_Code");
            RenameColumn(table: "dbo.Entities_Project", name: "Currency_Id", newName: "Currency_Code");
            // The restored foreign keys reference the Code columns, again with cascade only on
            // LanguagePersons.
            AddForeignKey("dbo.LanguagePersons", "Language_Code", "dbo.Languages", "Code", cascadeDelete: true);
            AddForeignKey("dbo.Entities_Project", "Currency_Code", "dbo.Currencies", "Code");
            AddForeignKey("dbo.Licenses", "Currency_Code", "dbo.Currencies", "Code");
            AddForeignKey("dbo.AddressCountries", "Currency_Code", "dbo.Currencies", "Code");
        }
    }
}
