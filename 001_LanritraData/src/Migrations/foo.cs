namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class foo : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(foo));
        
        string IMigrationMetadata.Id
        {
            get { return "201609272234176_foo"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            AddColumn("dbo.Collections", "ComplexProperty1_StreetAddress", c => c.String());
            AddColumn("dbo.Collections", "ComplexProperty1_Suite", c => c.String());
            AddColumn("dbo.Collections", "ComplexProperty1_PostalCode", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.Collections", "ComplexProperty1_PostalCode");
            DropColumn("dbo.Collections", "ComplexProperty1_Suite");
            DropColumn("dbo.Collections", "ComplexProperty1_StreetAddress");
        }
    }
}
