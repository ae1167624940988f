/*
 * Removes the ProviderUserName column, which the oauthextradata2 migration added to
 * dbo.OAuthExtraDatas, and puts it back on rollback.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Lanritra.Data.Migrations
{
    public sealed class oauthextradata3 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(oauthextradata3));

        string IMigrationMetadata.Id
        {
            get { return "201310041820319_oauthextradata3"; }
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
            // Dropping the column deletes every stored provider user name.
            DropColumn("dbo.OAuthExtraDatas", "ProviderUserName");
        }

        public override void Down()
        {
            // Rollback recreates the column as a required string but cannot recover the names that
            // Up discarded.
            AddColumn("dbo.OAuthExtraDatas", "ProviderUserName", c => c.String(nullable: false));
        }
    }
}
