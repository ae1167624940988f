/*
 * Links each row of dbo.Users to an optional row in dbo.Entities_Person through a new Person_Id
 * column, with a foreign key and an index, and undoes all three on rollback.
 */
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Lanritra.Data.Migrations
{
    public sealed class userpserson : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(userpserson));

        string IMigrationMetadata.Id
        {
            get { return "201310140747059_userpserson"; }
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
            // Person_Id is nullable, so existing users need no person when the column is added.
            AddColumn("dbo.Users", "Person_Id", c => c.Int());
            AddForeignKey("dbo.Users", "Person_Id", "dbo.Entities_Person", "Id");
            CreateIndex("dbo.Users", "Person_Id");
        }

        public override void Down()
        {
            // The index and foreign key go first so that Person_Id is no longer referenced when it
            // is dropped.
            DropIndex("dbo.Users", new[] {"Person_Id"});
            DropForeignKey("dbo.Users", "Person_Id", "dbo.Entities_Person");
            DropColumn("dbo.Users", "Person_Id");
        }
    }
}
