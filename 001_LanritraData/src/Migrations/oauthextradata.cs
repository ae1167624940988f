/*
 * Creates the dbo.OAuthExtraDatas table and drops it on rollback. Each row holds a provider, a
 * first and last name and a GenderLastChecked timestamp, and is tied to a row in dbo.Users. Up
 * builds the table with an identity key, a required foreign key to dbo.Users and an index on that
 * key. Down removes those pieces in reverse order.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Lanritra.Data.Migrations
{
    public sealed class oauthextradata : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(oauthextradata));

        string IMigrationMetadata.Id
        {
            get { return "201309301934124_oauthextradata"; }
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
            // User_Id is required and its index is not unique, so every row needs a user, but one
            // user may own several rows.
            CreateTable(
                "dbo.OAuthExtraDatas",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Provider = c.String(nullable: false),
                        FirstName = c.String(nullable: false),
                        LastName = c.String(nullable: false),
                        GenderLastChecked = c.DateTimeOffset(nullable: false),
                        User_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Users", t => t.User_Id)
                .Index(t => t.User_Id);
        }
        
        public override void Down()
        {
            DropIndex("dbo.OAuthExtraDatas", new[] { "User_Id" });
            DropForeignKey("dbo.OAuthExtraDatas", "User_Id", "dbo.Users");
            DropTable("dbo.OAuthExtraDatas");
        }
    }
}
