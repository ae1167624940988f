/*
 * Creates the FAQs table, where each question and answer row belongs to one pledge drive through a
 * required PledgeDrive_Id foreign key into dbo.PledgeDrives.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class faq : DbMigration
    {
        public override void Up()
        {
            // Id is an identity primary key, and PledgeDrive_Id gets its own index.
            CreateTable(
                "dbo.FAQs",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Question = c.String(nullable: false),
                        Answer = c.String(nullable: false),
                        PledgeDrive_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.PledgeDrives", t => t.PledgeDrive_Id)
                .Index(t => t.PledgeDrive_Id);
        }
        
        public override void Down()
        {
            // Down runs in reverse of Up: the index and foreign key go before the table is
            // dropped.
            DropIndex("dbo.FAQs", new[] { "PledgeDrive_Id" });
            DropForeignKey("dbo.FAQs", "PledgeDrive_Id", "dbo.PledgeDrives");
            DropTable("dbo.FAQs");
        }
    }
}
