/*
 * Gives InstitutionMemberships a surrogate identity key in place of the InstitutionId, PersonId,
 * Type key, and makes the dates and description optional. Up switches placeholder values to NULL
 * after the columns allow it. Down restores the placeholders before the columns become not-null
 * again, since a not-null alter needs every row filled.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class institutionmembership : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(institutionmembership));

        public override void Up()
        {
            // Identity, so each existing row gets a generated value before it becomes the primary
            // key below.
            AddColumn("dbo.InstitutionMemberships", "Id", c => c.Int(nullable: false, identity: true));
            AlterColumn("dbo.InstitutionMemberships", "StartDate", c => c.DateTime());
            AlterColumn("dbo.InstitutionMemberships", "EndDate", c => c.DateTime());
            AlterColumn("dbo.InstitutionMemberships", "Description", c => c.String());
            DropPrimaryKey("dbo.InstitutionMemberships", new[] { "InstitutionId", "PersonId", "Type" });
            AddPrimaryKey("dbo.InstitutionMemberships", "Id");
            // Runs after the AlterColumn calls so that NULL is allowed here. Empty strings and the
            // 1901-01-01 date are treated as meaning no value.
            Sql("UPDATE dbo.InstitutionMemberships SET Description = NULL WHERE Description = ''");
            Sql("UPDATE dbo.InstitutionMemberships SET EndDate = NULL WHERE EndDate = '1901-01-01'");
            Sql("UPDATE dbo.InstitutionMemberships SET StartDate = NULL WHERE StartDate = '1901-01-01'");
        }
        
        public override void Down()
        {
            Sql("UPDATE dbo.InstitutionMemberships SET Description = '' WHERE Description IS NULL");
            Sql("UPDATE dbo.InstitutionMemberships SET EndDate = '1901-01-01' WHERE EndDate IS NULL");
            Sql("UPDATE dbo.InstitutionMemberships SET StartDate = '1901-01-01' WHERE StartDate IS NULL");
            DropPrimaryKey("dbo.InstitutionMemberships", new[] { "Id" });
            // Needs every InstitutionId, PersonId, Type triple to be unique again, since rows
            // added under the Id key may repeat one.
            AddPrimaryKey("dbo.InstitutionMemberships", new[] { "InstitutionId", "PersonId", "Type" });
            AlterColumn("dbo.InstitutionMemberships", "Description", c => c.String(nullable: false));
            AlterColumn("dbo.InstitutionMemberships", "EndDate", c => c.DateTime(nullable: false));
            AlterColumn("dbo.InstitutionMemberships", "StartDate", c => c.DateTime(nullable: false));
            // Dropped last, after the key no longer uses it.
            DropColumn("dbo.InstitutionMemberships", "Id");
        }

        string IMigrationMetadata.Id
        {
            get { return "201306242134335_institutionmembership"; }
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
