/*
 * Adds a required boolean IsGlobalAdmin column to dbo.Users and drops it again on rollback,
 * together with the metadata Entity Framework uses to identify this migration and compare models.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Lanritra.Data.Migrations
{
    public sealed class globaladmin : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(globaladmin));

        string IMigrationMetadata.Id
        {
            get { return "201310092219296_globaladmin"; }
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
            AddColumn("dbo.Users", "IsGlobalAdmin", c => c.Boolean(nullable: false));
        }

        public override void Down()
        {
            // Rolling back discards every stored IsGlobalAdmin value, and running Up again does
            // not bring them back.
            DropColumn("dbo.Users", "IsGlobalAdmin");
        }
    }
}
