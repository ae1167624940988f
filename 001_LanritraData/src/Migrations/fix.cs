/*
 * Widens language codes from two to three fixed characters and gives person-language links a
 * composite key of language and person. It also lets countries omit a currency and currencies omit
 * a symbol. Down reverses each change.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class fix : DbMigration
    {
        public override void Up()
        {
            // The foreign key depends on the Languages key, and the indexes and keys depend on the
            // altered columns. Each is dropped before the columns change and rebuilt afterwards in
            // reverse order.
            DropForeignKey("dbo.LanguagePersons", "Language_Code", "dbo.Languages");
            DropIndex("dbo.AddressCountries", new[] { "Currency_Code" });
            DropIndex("dbo.LanguagePersons", new[] { "Language_Code" });
            DropPrimaryKey("dbo.LanguagePersons", new[] { "Language_Code" });
            DropPrimaryKey("dbo.Languages", new[] { "Code" });
            AlterColumn("dbo.AddressCountries", "Currency_Code", c => c.String(maxLength: 3, fixedLength: true));
            AlterColumn("dbo.Currencies", "Symbol", c => c.String());
            // fixedLength makes these nchar columns padded with spaces, so a two-letter code such
            // as "en" is stored as "en " at the three-character width.
            AlterColumn("dbo.Languages", "Code", c => c.String(nullable: false, maxLength: 3, fixedLength: true));
            AlterColumn("dbo.LanguagePersons", "Language_Code", c => c.String(nullable: false, maxLength: 3, fixedLength: true));
            AddPrimaryKey("dbo.Languages", "Code");
            // With both columns in the key, one language may link to many persons, while each
            // language-person pair may still appear only once.
            AddPrimaryKey("dbo.LanguagePersons", new[] { "Language_Code", "Person_Id" });
            CreateIndex("dbo.LanguagePersons", "Language_Code");
            CreateIndex("dbo.AddressCountries", "Currency_Code");
            AddForeignKey("dbo.LanguagePersons", "Language_Code", "dbo.Languages", "Code");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.LanguagePersons", "Language_Code", "dbo.Languages");
            DropIndex("dbo.AddressCountries", new[] { "Currency_Code" });
            DropIndex("dbo.LanguagePersons", new[] { "Language_Code" });
            DropPrimaryKey("dbo.LanguagePersons", new[] { "Language_Code" });
            DropPrimaryKey("dbo.Languages", new[] { "Code" });
            // Two characters cannot hold three-letter codes, and the single-column key restored
            // below rejects a language linked to more than one person. Such rows block the
            // rollback.
            AlterColumn("dbo.LanguagePersons", "Language_Code", c => c.String(nullable: false, maxLength: 2, fixedLength: true));
            AlterColumn("dbo.Languages", "Code", c => c.String(nullable: false, maxLength: 2, fixedLength: true));
            AlterColumn("dbo.Currencies", "Symbol", c => c.String(nullable: false));
            AlterColumn("dbo.AddressCountries", "Currency_Code", c => c.String(nullable: false, maxLength: 3, fixedLength: true));
            AddPrimaryKey("dbo.Languages", "Code");
            AddPrimaryKey("dbo.LanguagePersons", "Language_Code");
            CreateIndex("dbo.LanguagePersons", "Language_Code");
            CreateIndex("dbo.AddressCountries", "Currency_Code");
            AddForeignKey("dbo.LanguagePersons", "Language_Code", "dbo.Languages", "Code");
        }
    }
}
