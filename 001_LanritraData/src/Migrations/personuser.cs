/*
 * Adds a back-reference from each person to its user, beside the existing Users.Person_Id link,
 * and fills it from current data.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class personuser : DbMigration
    {
        public override void Up()
        {
            // The index and foreign key on Users.Person_Id are dropped here and recreated
            // unchanged below.
            DropForeignKey("dbo.Users", "Person_Id", "dbo.Entities_Person");
            DropIndex("dbo.Users", new[] { "Person_Id" });
            AddColumn("dbo.Entities_Person", "User_Id", c => c.Int());
            CreateIndex("dbo.Users", "Person_Id");
            CreateIndex("dbo.Entities_Person", "User_Id");
            AddForeignKey("dbo.Users", "Person_Id", "dbo.Entities_Person", "Id");
            AddForeignKey("dbo.Entities_Person", "User_Id", "dbo.Users", "Id");
            // Back-fills User_Id after the column exists: each person referenced by a user's
            // Person_Id gets that user's Id.
            Sql(@"
UPDATE [dbo].[Entities_Person]
SET User_Id = [dbo].[Users].Id
FROM [dbo].[Entities_Person]
INNER JOIN [dbo].[Users]
ON [dbo].[Entities_Person].Id = [dbo].[Users].Person_Id
WHERE Person_Id is not null
");
        }
        
        public override void Down()
        {
            // Both foreign keys and both indexes go before the column is dropped, then the
            // original Users.Person_Id index and key are restored.
            DropForeignKey("dbo.Entities_Person", "User_Id", "dbo.Users");
            DropForeignKey("dbo.Users", "Person_Id", "dbo.Entities_Person");
            DropIndex("dbo.Entities_Person", new[] { "User_Id" });
            DropIndex("dbo.Users", new[] { "Person_Id" });
            DropColumn("dbo.Entities_Person", "User_Id");
            CreateIndex("dbo.Users", "Person_Id");
            AddForeignKey("dbo.Users", "Person_Id", "dbo.Entities_Person", "Id");
        }
    }
}
