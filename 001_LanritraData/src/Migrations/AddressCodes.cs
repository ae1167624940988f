/*
 * Switches the address hierarchy of continents, countries, states and cities between string Code
 * keys and integer identity Id keys. Up drops the foreign keys, indexes and code-based primary
 * keys, then adds Id columns as the new keys. It copies each code link into a matching integer
 * link by joining on the parent Code, drops the code links, and rebuilds indexes and foreign keys
 * on the Id links. Down runs the same path in reverse, filling the code links by joining on Id
 * before the Id columns go; both paths also drop and recreate the unchanged Entities asset foreign
 * keys.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddressCodes : DbMigration
    {
        /// <summary>
        /// Order matters here: foreign keys come off before the primary keys they reference, and
        /// the new keys and link columns must exist and be filled before the old code columns are
        /// dropped.
        /// </summary>
        public override void Up()
        {
            // The Entities asset keys are recreated below with the same columns and targets, so
            // for them only the foreign key and index objects are rebuilt.
            DropForeignKey("dbo.Entities", "ProfileAsset_Id", "dbo.Entities_Asset");
            DropForeignKey("dbo.Entities", "BackgroundAsset_Id", "dbo.Entities_Asset");
            DropForeignKey("dbo.AddressCities", "State_Code", "dbo.AddressStates");
            DropForeignKey("dbo.AddressStates", "Country_Code", "dbo.AddressCountries");
            DropForeignKey("dbo.AddressCountries", "Continent_Code", "dbo.AddressContinents");
            DropIndex("dbo.Entities", new[] { "ProfileAsset_Id" });
            DropIndex("dbo.Entities", new[] { "BackgroundAsset_Id" });
            DropIndex("dbo.AddressCities", new[] { "State_Code" });
            DropIndex("dbo.AddressStates", new[] { "Country_Code" });
            DropIndex("dbo.AddressCountries", new[] { "Continent_Code" });
            DropPrimaryKey("dbo.AddressStates", new[] { "Code" });
            DropPrimaryKey("dbo.AddressCountries", new[] { "Code" });
            DropPrimaryKey("dbo.AddressContinents", new[] { "Code" });
            // SQL Server numbers existing rows when an identity column is added, so every old row
            // already has an Id when the joins below read it.
            AddColumn("dbo.AddressStates", "Id", c => c.Int(nullable: false, identity: true));
            AddColumn("dbo.AddressCountries", "Id", c => c.Int(nullable: false, identity: true));
            AddColumn("dbo.AddressContinents", "Id", c => c.Int(nullable: false, identity: true));
            AddPrimaryKey("dbo.AddressStates", "Id");
            AddPrimaryKey("dbo.AddressCountries", "Id");
            AddPrimaryKey("dbo.AddressContinents", "Id");
            // These link columns are non-nullable; their values are copied from the old code
            // columns through the parent Code, so existing rows keep their link to their parent row.
            AddColumn("dbo.AddressCities", "State_Id", c => c.Int(nullable: false));
            AddColumn("dbo.AddressStates", "Country_Id", c => c.Int(nullable: false));
            AddColumn("dbo.AddressCountries", "Continent_Id", c => c.Int(nullable: false));
            // Each join matches a child's old code to its parent's Code; for example, a city with
            // State_Code 'AB' whose state got Id 7 gets State_Id 7. A child whose code matches no
            // parent row is left untouched by the inner join.
            Sql(@"UPDATE c SET c.State_Id = s.Id FROM dbo.AddressCities c INNER JOIN dbo.AddressStates s ON s.Code = c.State_Code");
            Sql(@"UPDATE s SET s.Country_Id = p.Id FROM dbo.AddressStates s INNER JOIN dbo.AddressCountries p ON p.Code = s.Country_Code");
            Sql(@"UPDATE p SET p.Continent_Id = k.Id FROM dbo.AddressCountries p INNER JOIN dbo.AddressContinents k ON k.Code = p.Continent_Code");
            // The old code links are dropped only after the new Id columns have been filled from
            // them.
            DropColumn("dbo.AddressCities", "State_Code");
            DropColumn("dbo.AddressStates", "Country_Code");
            DropColumn("dbo.AddressCountries", "Continent_Code");
            // Indexes and foreign keys are rebuilt only after the link columns hold their final
            // values.
            CreateIndex("dbo.AddressStates", "Country_Id");
            CreateIndex("dbo.AddressCountries", "Continent_Id");
            CreateIndex("dbo.Entities", "ProfileAsset_Id");
            CreateIndex("dbo.Entities", "BackgroundAsset_Id");
            CreateIndex("dbo.AddressCities", "State_Id");
            AddForeignKey("dbo.AddressStates", "Country_Id", "dbo.AddressCountries", "Id");
            AddForeignKey("dbo.AddressCountries", "Continent_Id", "dbo.AddressContinents", "Id");
            AddForeignKey("dbo.Entities", "ProfileAsset_Id", "dbo.Entities_Asset", "Id");
            AddForeignKey("dbo.Entities", "BackgroundAsset_Id", "dbo.Entities_Asset", "Id");
            AddForeignKey("dbo.AddressCities", "State_Id", "dbo.AddressStates", "Id");
            // These new city columns are nullable, so existing rows get NULL; Down drops them
            // before anything else structural.
            AddColumn("dbo.AddressCities", "Population", c => c.Long());
            AddColumn("dbo.AddressCities", "Latitude", c => c.Double());
            AddColumn("dbo.AddressCities", "Longitude", c => c.Double());
            // Now that Code is no longer a key, these redefinitions leave out nullable: false, so
            // Code becomes nullable while keeping its length, fixed-length and non-Unicode
            // settings.
            AlterColumn("dbo.AddressStates", "Code", c => c.String(maxLength: 12, unicode: false));
            AlterColumn("dbo.AddressCountries", "Code", c => c.String(maxLength: 2, fixedLength: true, unicode: false));
            AlterColumn("dbo.AddressContinents", "Code", c => c.String(maxLength: 2, fixedLength: true, unicode: false));
            // Looks up the name of whatever default constraint Currency_Code currently has and
            // drops it if one exists, so the named constraint on the next line can be added
            // without clashing with it.
            Sql("\r\nDECLARE @var1 nvarchar(128)\r\nSELECT @var1 = name\r\nFROM sys.default_constraints\r\nWHERE parent_object_id = object_id(N'dbo.AddressCountries')\r\nAND col_name(parent_object_id, parent_column_id) = 'Currency_Code';\r\nIF @var1 IS NOT NULL\r\n    EXECUTE('ALTER TABLE [dbo].[AddressCountries] DROP CONSTRAINT ' + @var1)\r\n");
            Sql("ALTER TABLE [dbo].[AddressCountries] ADD CONSTRAINT DF_Currency_Code DEFAULT NULL FOR [Currency_Code]");
            // Empty codes become NULL now that Code is nullable; Down turns NULL back into ''
            // before the column is made non-nullable again.
            Sql(@"UPDATE dbo.AddressStates SET Code = NULL WHERE Code = ''");
            Sql(@"UPDATE dbo.AddressCountries SET Code = NULL WHERE Code = ''");
            Sql(@"UPDATE dbo.AddressContinents SET Code = NULL WHERE Code = ''");
        }
        
        /// <summary>
        /// Reverses Up: Code becomes the primary key again and the links move back to codes, with
        /// each code link filled from the Id links before any Id column is dropped.
        /// </summary>
        public override void Down()
        {
            // Same lookup-and-drop as in Up, after which the default on Currency_Code goes back to
            // an empty string instead of NULL.
            Sql("\r\nDECLARE @var1 nvarchar(128)\r\nSELECT @var1 = name\r\nFROM sys.default_constraints\r\nWHERE parent_object_id = object_id(N'dbo.AddressCountries')\r\nAND col_name(parent_object_id, parent_column_id) = 'Currency_Code';\r\nIF @var1 IS NOT NULL\r\n    EXECUTE('ALTER TABLE [dbo].[AddressCountries] DROP CONSTRAINT ' + @var1)\r\n");
            Sql("ALTER TABLE [dbo].[AddressCountries] ADD CONSTRAINT DF_Currency_Code DEFAULT '' FOR [Currency_Code]");
            DropColumn("dbo.AddressCities", "Longitude");
            DropColumn("dbo.AddressCities", "Latitude");
            DropColumn("dbo.AddressCities", "Population");
            DropForeignKey("dbo.AddressCities", "State_Id", "dbo.AddressStates");
            DropForeignKey("dbo.Entities", "BackgroundAsset_Id", "dbo.Entities_Asset");
            DropForeignKey("dbo.Entities", "ProfileAsset_Id", "dbo.Entities_Asset");
            DropForeignKey("dbo.AddressCountries", "Continent_Id", "dbo.AddressContinents");
            DropForeignKey("dbo.AddressStates", "Country_Id", "dbo.AddressCountries");
            DropIndex("dbo.AddressCities", new[] { "State_Id" });
            DropIndex("dbo.Entities", new[] { "BackgroundAsset_Id" });
            DropIndex("dbo.Entities", new[] { "ProfileAsset_Id" });
            DropIndex("dbo.AddressCountries", new[] { "Continent_Id" });
            DropIndex("dbo.AddressStates", new[] { "Country_Id" });
            DropPrimaryKey("dbo.AddressContinents", new[] { "Id" });
            DropPrimaryKey("dbo.AddressCountries", new[] { "Id" });
            DropPrimaryKey("dbo.AddressStates", new[] { "Id" });
            // Codes must be non-null before they can become non-nullable key columns, and the
            // primary keys added below also need each Code to be distinct within its table.
            Sql(@"UPDATE dbo.AddressStates SET Code = '' WHERE Code IS NULL");
            Sql(@"UPDATE dbo.AddressCountries SET Code = '' WHERE Code IS NULL");
            Sql(@"UPDATE dbo.AddressContinents SET Code = '' WHERE Code IS NULL");
            AlterColumn("dbo.AddressStates", "Code", c => c.String(nullable: false, maxLength: 12, unicode: false));
            AlterColumn("dbo.AddressCountries", "Code", c => c.String(nullable: false, maxLength: 2, fixedLength: true, unicode: false));
            AlterColumn("dbo.AddressContinents", "Code", c => c.String(nullable: false, maxLength: 2, fixedLength: true, unicode: false));
            AddPrimaryKey("dbo.AddressContinents", "Code");
            AddPrimaryKey("dbo.AddressCountries", "Code");
            AddPrimaryKey("dbo.AddressStates", "Code");
            // The recreated code links are filled from the Id columns while those still exist, so
            // existing relationships between cities, states, countries and continents are kept.
            AddColumn("dbo.AddressCities", "State_Code", c => c.String(maxLength: 12, unicode: false));
            AddColumn("dbo.AddressStates", "Country_Code", c => c.String(nullable: false, maxLength: 2, fixedLength: true, unicode: false));
            AddColumn("dbo.AddressCountries", "Continent_Code", c => c.String(nullable: false, maxLength: 2, fixedLength: true, unicode: false));
            Sql(@"UPDATE c SET c.State_Code = s.Code FROM dbo.AddressCities c INNER JOIN dbo.AddressStates s ON s.Id = c.State_Id");
            Sql(@"UPDATE s SET s.Country_Code = p.Code FROM dbo.AddressStates s INNER JOIN dbo.AddressCountries p ON p.Id = s.Country_Id");
            Sql(@"UPDATE p SET p.Continent_Code = k.Code FROM dbo.AddressCountries p INNER JOIN dbo.AddressContinents k ON k.Id = p.Continent_Id");
            // The Id columns and Id links are dropped only after the joins above have read them.
            DropColumn("dbo.AddressContinents", "Id");
            DropColumn("dbo.AddressCountries", "Id");
            DropColumn("dbo.AddressStates", "Id");
            DropColumn("dbo.AddressCities", "State_Id");
            DropColumn("dbo.AddressStates", "Country_Id");
            DropColumn("dbo.AddressCountries", "Continent_Id");
            // Indexes and foreign keys on the code links are rebuilt last, once the codes are keys
            // again and the links hold their values.
            CreateIndex("dbo.AddressCountries", "Continent_Code");
            CreateIndex("dbo.AddressStates", "Country_Code");
            CreateIndex("dbo.AddressCities", "State_Code");
            CreateIndex("dbo.Entities", "BackgroundAsset_Id");
            CreateIndex("dbo.Entities", "ProfileAsset_Id");
            AddForeignKey("dbo.AddressCountries", "Continent_Code", "dbo.AddressContinents", "Code");
            AddForeignKey("dbo.AddressStates", "Country_Code", "dbo.AddressCountries", "Code");
            AddForeignKey("dbo.AddressCities", "State_Code", "dbo.AddressStates", "Code");
            AddForeignKey("dbo.Entities", "BackgroundAsset_Id", "dbo.Entities_Asset", "Id");
            AddForeignKey("dbo.Entities", "ProfileAsset_Id", "dbo.Entities_Asset", "Id");
        }
    }
}
