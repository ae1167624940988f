/*
 * Adds the provider's user id and user name to dbo.OAuthExtraDatas, plus an optional link to
 * dbo.Entities, and removes them again on rollback.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Lanritra.Data.Migrations
{
    public sealed class oauthextradata2 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(oauthextradata2));

        string IMigrationMetadata.Id
        {
            get { return "201310030107512_oauthextradata2"; }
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
            AddColumn("dbo.OAuthExtraDatas", "ProviderUserId", c => c.String(nullable: false));
            AddColumn("dbo.OAuthExtraDatas", "ProviderUserName", c => c.String(nullable: false));
            // Entity_Id is nullable, so existing rows stay valid without an entity; the foreign
            // key and index are added only after the column exists.
            AddColumn("dbo.OAuthExtraDatas", "Entity_Id", c => c.Int());
            AddForeignKey("dbo.OAuthExtraDatas", "Entity_Id", "dbo.Entities", "Id");
            CreateIndex("dbo.OAuthExtraDatas", "Entity_Id");
        }

        public override void Down()
        {
            // The index and foreign key are dropped first so that nothing still refers to
            // Entity_Id when it is dropped. DropForeignKey repeats Up's table and column names so
            // that it targets the same constraint.
            DropIndex("dbo.OAuthExtraDatas", new[] {"Entity_Id"});
            DropForeignKey("dbo.OAuthExtraDatas", "Entity_Id", "dbo.Entities");
            DropColumn("dbo.OAuthExtraDatas", "Entity_Id");
            DropColumn("dbo.OAuthExtraDatas", "ProviderUserName");
            DropColumn("dbo.OAuthExtraDatas", "ProviderUserId");
        }
    }
}
