/*
 * Schema migration that keeps the existing country code values under the new column name Code2 and
 * adds an empty Code3 column beside it. Down undoes both steps in reverse order.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class CountryCodes : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CountryCodes));

        public override void Up()
        {
            RenameColumn("dbo.AddressCountries", "Code", "Code2");
            // Nullable because existing country rows have no three-letter value yet; fixedLength
            // maps it to a fixed-width column of exactly three characters.
            AddColumn("dbo.AddressCountries", "Code3", c => c.String(maxLength: 3, fixedLength: true));
        }
        
        public override void Down()
        {
            DropColumn("dbo.AddressCountries", "Code3");
            RenameColumn("dbo.AddressCountries", "Code2", "Code");
        }

        string IMigrationMetadata.Id
        {
            get { return "201306190119187_CountryCodes"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
