/*
 * Moves four lookup tables (Currencies, AddressContinents, AddressCountries, AddressStates) from
 * integer Id primary keys to string Code primary keys, and rewrites every foreign key pointing at
 * them as a *_Code column. Up runs in dependency order: it drops the old constraints, indexes and
 * *_Id columns, adds the code columns, swaps the primary keys, then rebuilds foreign keys and
 * indexes before the old Id columns go. Down replays these steps in reverse to restore the integer
 * keys. The other half of this partial class implements IMigrationMetadata, supplying the
 * migration id and the target model read from the class's resources.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class countries : DbMigration
    {
        /// <summary>
        /// Entity Framework runs these operations in the order written, so the sequence itself
        /// carries the dependencies between them.
        /// </summary>
        public override void Up()
        {
            // Foreign keys go first because a column cannot be dropped while a constraint still
            // references it, and the Id keys they target are about to be replaced.
            DropForeignKey("dbo.Licenses", "Currency_Id", "dbo.Currencies");
            DropForeignKey("dbo.AddressCities", "State_Id", "dbo.AddressStates");
            DropForeignKey("dbo.AddressStates", "Country_Id", "dbo.AddressCountries");
            DropForeignKey("dbo.AddressCountries", "Continent_Id", "dbo.AddressContinents");
            DropForeignKey("dbo.AddressCountries", "Currency_Id", "dbo.Currencies");
            DropForeignKey("dbo.Entities_Project", "Currency_Id", "dbo.Currencies");
            // Indexes on the *_Id columns are removed before the columns themselves are dropped.
            DropIndex("dbo.Licenses", new[] { "Currency_Id" });
            DropIndex("dbo.AddressCities", new[] { "State_Id" });
            DropIndex("dbo.AddressStates", new[] { "Country_Id" });
            DropIndex("dbo.AddressCountries", new[] { "Continent_Id" });
            DropIndex("dbo.AddressCountries", new[] { "Currency_Id" });
            DropIndex("dbo.Entities_Project", new[] { "Currency_Id" });
            DropColumn("dbo.Licenses", "Currency_Id");
            DropColumn("dbo.AddressCountries", "Currency_Id");
            DropColumn("dbo.Entities_Project", "Currency_Id");
            DropColumn("dbo.AddressCities", "State_Id");
            DropColumn("dbo.AddressStates", "Country_Id");
            DropColumn("dbo.AddressCountries", "Continent_Id");
            // Each new reference column mirrors the width of the key it points to: currencies are
            // fixed at three characters, countries and continents at two, and states vary up to
            // six; unicode false maps them to non-Unicode strings.
            AddColumn("dbo.Licenses", "Currency_Code", c => c.String(nullable: false, fixedLength: true, unicode: false, maxLength: 3));
            AddColumn("dbo.AddressCountries", "Currency_Code", c => c.String(nullable: false, fixedLength: true, unicode: false, maxLength: 3));
            AddColumn("dbo.Entities_Project", "Currency_Code", c => c.String(nullable: false, fixedLength: true, unicode: false, maxLength: 3));
            AddColumn("dbo.AddressCities", "State_Code", c => c.String(nullable: false, unicode: false, maxLength: 6));
            AddColumn("dbo.AddressStates", "Country_Code", c => c.String(nullable: false, fixedLength: true, unicode: false, maxLength: 2));
            AddColumn("dbo.AddressCountries", "Continent_Code", c => c.String(nullable: false, fixedLength: true, unicode: false, maxLength: 2));
            // States gain a Code column here because, unlike the other three tables, they have
            // none to promote to a key.
            AddColumn("dbo.AddressStates", "Code", c => c.String(nullable: false, unicode: false, maxLength: 6));
            // Symbol is added alongside the key change but takes no part in it.
            AddColumn("dbo.Currencies", "Symbol", c => c.String(nullable: false));
            // Continent codes become non-Unicode so the key has the same type as the
            // Continent_Code column that will reference it.
            AlterColumn("dbo.AddressContinents", "Code", c => c.String(nullable: false, fixedLength: true, unicode: false, maxLength: 2));
            // Each table's key is swapped before any foreign key is added, since a foreign key may
            // only target a primary or unique key.
            DropPrimaryKey("dbo.AddressStates", new[] { "Id" });
            AddPrimaryKey("dbo.AddressStates", "Code");
            DropPrimaryKey("dbo.AddressCountries", new[] { "Id" });
            AddPrimaryKey("dbo.AddressCountries", "Code");
            DropPrimaryKey("dbo.AddressContinents", new[] { "Id" });
            AddPrimaryKey("dbo.AddressContinents", "Code");
            DropPrimaryKey("dbo.Currencies", new[] { "Id" });
            AddPrimaryKey("dbo.Currencies", "Code");
            // With the Code keys in place, each reference is recreated against Code, one for each
            // of the six constraints dropped at the top.
            AddForeignKey("dbo.Licenses", "Currency_Code", "dbo.Currencies", "Code");
            AddForeignKey("dbo.AddressCities", "State_Code", "dbo.AddressStates", "Code");
            AddForeignKey("dbo.AddressStates", "Country_Code", "dbo.AddressCountries", "Code");
            AddForeignKey("dbo.AddressCountries", "Continent_Code", "dbo.AddressContinents", "Code");
            AddForeignKey("dbo.AddressCountries", "Currency_Code", "dbo.Currencies", "Code");
            AddForeignKey("dbo.Entities_Project", "Currency_Code", "dbo.Currencies", "Code");
            // Indexes are rebuilt on the new reference columns, matching those removed earlier
            // from the *_Id columns.
            CreateIndex("dbo.Licenses", "Currency_Code");
            CreateIndex("dbo.AddressCities", "State_Code");
            CreateIndex("dbo.AddressStates", "Country_Code");
            CreateIndex("dbo.AddressCountries", "Continent_Code");
            CreateIndex("dbo.AddressCountries", "Currency_Code");
            CreateIndex("dbo.Entities_Project", "Currency_Code");
            // The old Id columns are dropped last, once they are no longer primary keys and
            // nothing references them.
            DropColumn("dbo.AddressStates", "Id");
            DropColumn("dbo.AddressCountries", "Id");
            DropColumn("dbo.AddressContinents", "Id");
            DropColumn("dbo.Currencies", "Id");
        }
        
        /// <summary>
        /// The Id columns are restored first so that they exist when they become primary keys
        /// again.
        /// </summary>
        public override void Down()
        {
            // Currencies.Id is restored without identity, while the three address tables get
            // identity columns.
            AddColumn("dbo.Currencies", "Id", c => c.Int(nullable: false));
            AddColumn("dbo.AddressContinents", "Id", c => c.Int(nullable: false, identity: true));
            AddColumn("dbo.AddressCountries", "Id", c => c.Int(nullable: false, identity: true));
            AddColumn("dbo.AddressStates", "Id", c => c.Int(nullable: false, identity: true));
            // Indexes and foreign keys on the code columns are removed before the Code primary
            // keys they depend on are dropped.
            DropIndex("dbo.Entities_Project", new[] { "Currency_Code" });
            DropIndex("dbo.AddressCountries", new[] { "Currency_Code" });
            DropIndex("dbo.AddressCountries", new[] { "Continent_Code" });
            DropIndex("dbo.AddressStates", new[] { "Country_Code" });
            DropIndex("dbo.AddressCities", new[] { "State_Code" });
            DropIndex("dbo.Licenses", new[] { "Currency_Code" });
            DropForeignKey("dbo.Entities_Project", "Currency_Code", "dbo.Currencies");
            DropForeignKey("dbo.AddressCountries", "Currency_Code", "dbo.Currencies");
            DropForeignKey("dbo.AddressCountries", "Continent_Code", "dbo.AddressContinents");
            DropForeignKey("dbo.AddressStates", "Country_Code", "dbo.AddressCountries");
            DropForeignKey("dbo.AddressCities", "State_Code", "dbo.AddressStates");
            DropForeignKey("dbo.Licenses", "Currency_Code", "dbo.Currencies");
            // Each key returns to Id, and the Code columns stay, except AddressStates.Code, which
            // Up created and which is dropped below.
            DropPrimaryKey("dbo.Currencies", new[] { "Code" });
            AddPrimaryKey("dbo.Currencies", "Id");
            DropPrimaryKey("dbo.AddressContinents", new[] { "Code" });
            AddPrimaryKey("dbo.AddressContinents", "Id");
            DropPrimaryKey("dbo.AddressCountries", new[] { "Code" });
            AddPrimaryKey("dbo.AddressCountries", "Id");
            DropPrimaryKey("dbo.AddressStates", new[] { "Code" });
            AddPrimaryKey("dbo.AddressStates", "Id");
            // The continent code is restored without unicode false, so it becomes a Unicode string
            // again.
            AlterColumn("dbo.AddressContinents", "Code", c => c.String(nullable: false, fixedLength: true, maxLength: 2));
            DropColumn("dbo.Currencies", "Symbol");
            DropColumn("dbo.AddressStates", "Code");
            DropColumn("dbo.Licenses", "Currency_Code");
            DropColumn("dbo.AddressCountries", "Currency_Code");
            DropColumn("dbo.Entities_Project", "Currency_Code");
            DropColumn("dbo.AddressCities", "State_Code");
            DropColumn("dbo.AddressStates", "Country_Code");
            DropColumn("dbo.AddressCountries", "Continent_Code");
            // The integer reference columns return as non-nullable and get their indexes before
            // their foreign keys are re-added against the restored Id keys.
            AddColumn("dbo.Licenses", "Currency_Id", c => c.Int(nullable: false));
            AddColumn("dbo.AddressCountries", "Currency_Id", c => c.Int(nullable: false));
            AddColumn("dbo.Entities_Project", "Currency_Id", c => c.Int(nullable: false));
            AddColumn("dbo.AddressCities", "State_Id", c => c.Int(nullable: false));
            AddColumn("dbo.AddressStates", "Country_Id", c => c.Int(nullable: false));
            AddColumn("dbo.AddressCountries", "Continent_Id", c => c.Int(nullable: false));
            CreateIndex("dbo.Entities_Project", "Currency_Id");
            CreateIndex("dbo.AddressCountries", "Currency_Id");
            CreateIndex("dbo.AddressCountries", "Continent_Id");
            CreateIndex("dbo.AddressStates", "Country_Id");
            CreateIndex("dbo.AddressCities", "State_Id");
            CreateIndex("dbo.Licenses", "Currency_Id");
            AddForeignKey("dbo.Entities_Project", "Currency_Id", "dbo.Currencies", "Id");
            AddForeignKey("dbo.AddressCountries", "Currency_Id", "dbo.Currencies", "Id");
            AddForeignKey("dbo.AddressCountries", "Continent_Id", "dbo.AddressContinents", "Id");
            AddForeignKey("dbo.AddressStates", "Country_Id", "dbo.AddressCountries", "Id");
            AddForeignKey("dbo.AddressCities", "State_Id", "dbo.AddressStates", "Id");
            AddForeignKey("dbo.Licenses", "Currency_Id", "dbo.Currencies", "Id");
        }
    }
}
