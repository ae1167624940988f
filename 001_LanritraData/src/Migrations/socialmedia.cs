/*
 * Makes a social media entry's person reference optional, so an entry need not belong to a person.
 * Down makes it required again.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class socialmedia : DbMigration
    {
        public override void Up()
        {
            // The foreign key and index are dropped before the column is altered and rebuilt
            // afterwards with the same definition.
            DropForeignKey("dbo.SocialMediums", "Person_Id", "dbo.Entities_Person");
            DropIndex("dbo.SocialMediums", new[] { "Person_Id" });
            AlterColumn("dbo.SocialMediums", "Person_Id", c => c.Int());
            CreateIndex("dbo.SocialMediums", "Person_Id");
            AddForeignKey("dbo.SocialMediums", "Person_Id", "dbo.Entities_Person", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.SocialMediums", "Person_Id", "dbo.Entities_Person");
            DropIndex("dbo.SocialMediums", new[] { "Person_Id" });
            // Requiring Person_Id again fails while any entry has no person.
            AlterColumn("dbo.SocialMediums", "Person_Id", c => c.Int(nullable: false));
            CreateIndex("dbo.SocialMediums", "Person_Id");
            AddForeignKey("dbo.SocialMediums", "Person_Id", "dbo.Entities_Person", "Id");
        }
    }
}
