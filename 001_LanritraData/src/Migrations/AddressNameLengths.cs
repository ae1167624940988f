namespace Lanritra.Data.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed class AddressNameLengths : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddressNameLengths));

        public override void Up()
        {
            AlterColumn("dbo.AddressCities", "Name", c => c.String(maxLength: 75));
            AlterColumn("dbo.AddressCountries", "Name", c => c.String(maxLength: 75));
            AlterColumn("dbo.AddressContinents", "Name", c => c.String(maxLength: 30));
            AlterColumn("dbo.AddressStates", "Name", c => c.String(maxLength: 75));
            CreateIndex("dbo.AddressContinents", "Code");
            CreateIndex("dbo.AddressCountries", "Code2");
            CreateIndex("dbo.AddressStates", "Code");
            CreateIndex("dbo.AddressCities", "Name");
        }
        
        public override void Down()
        {
            DropIndex("dbo.AddressContinents", new[] { "Code" });
            DropIndex("dbo.AddressCountries", new[] { "Code2" });
            DropIndex("dbo.AddressStates", new[] { "Code" });
            DropIndex("dbo.AddressCities", new[] { "Name" });
            AlterColumn("dbo.AddressStates", "Name", c => c.String());
            AlterColumn("dbo.AddressContinents", "Name", c => c.String());
            AlterColumn("dbo.AddressCountries", "Name", c => c.String());
            AlterColumn("dbo.AddressCities", "Name", c => c.String());
        }

        string IMigrationMetadata.Id
        {
            get { return "201409172156376_AddressNameLengths"; }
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
