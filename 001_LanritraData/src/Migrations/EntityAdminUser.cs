/*
 * Makes dbo.EntityAdmins.User_Id nullable; Down makes it required again, which fails while any row
 * holds a null there.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class EntityAdminUser : DbMigration
    {
        public override void Up()
        {
            // The index is dropped before the change and rebuilt after it because SQL Server
            // refuses to alter a column that an index uses.
            DropIndex("dbo.EntityAdmins", new[] { "User_Id" });
            AlterColumn("dbo.EntityAdmins", "User_Id", c => c.Int());
            CreateIndex("dbo.EntityAdmins", "User_Id");
        }
        
        public override void Down()
        {
            DropIndex("dbo.EntityAdmins", new[] { "User_Id" });
            AlterColumn("dbo.EntityAdmins", "User_Id", c => c.Int(nullable: false));
            CreateIndex("dbo.EntityAdmins", "User_Id");
        }
    }
}
