/*
 * Makes dbo.AddressCountries.Currency_Code nullable when applied, keeping it a fixed
 * three-character non-Unicode string, and required again when reverted. Each direction wraps the
 * column change in dropping and recreating that column's index.
 */
namespace Lanritra.Data.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    public sealed class geo1 : DbMigration, IMigrationMetadata {
        public override void Up() {
            // The index on Currency_Code comes off first, because SQL Server will not alter a
            // column that an index depends on. It is rebuilt right after the change.
            DropIndex("dbo.AddressCountries", new []{"Currency_Code"});
            AlterColumn("dbo.AddressCountries", "Currency_Code", c => c.String(maxLength: 3, fixedLength: true, unicode: false));
            CreateIndex("dbo.AddressCountries", "Currency_Code");
        }
        
        public override void Down() {
            DropIndex("dbo.AddressCountries", new []{"Currency_Code"});
            // Reverting fails while any country row still holds a null Currency_Code.
            AlterColumn("dbo.AddressCountries", "Currency_Code", c => c.String(nullable: false, maxLength: 3, fixedLength: true, unicode: false));
            CreateIndex("dbo.AddressCountries", "Currency_Code");
        }
        
        string IMigrationMetadata.Id {
            get { return "201302271921569_geo1"; }
        }
        
        string IMigrationMetadata.Source {
            get { return null; }
        }
        
        string IMigrationMetadata.Target {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(geo1));
    }
}
