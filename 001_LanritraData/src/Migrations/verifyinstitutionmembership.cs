/*
 * Adds creation, verification and creator columns to InstitutionMemberships. Creator_Id is
 * backfilled before it is made required and linked to Users.
 */
using System;
using System.Data.Entity.Migrations;

namespace Lanritra.Data.Migrations
{
    public partial class verifyinstitutionmembership : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.InstitutionMemberships", "DateCreated", c => c.DateTimeOffset(nullable: false, precision: 7));
            AddColumn("dbo.InstitutionMemberships", "DateVerified", c => c.DateTimeOffset(precision: 7));
            AddColumn("dbo.InstitutionMemberships", "Creator_Id", c => c.Int(nullable: true));
            // Creator_Id starts nullable so existing rows can be filled from the user named
            // 'admin'. If no such user exists, rows stay NULL and the later NOT NULL change fails.
            // If more than one matches, the subquery raises an error.
            Sql(@"
UPDATE [dbo].[InstitutionMemberships]
SET Creator_Id = (
	SELECT Id
	FROM Users
	WHERE name = 'admin'
)
WHERE Creator_Id IS NULL");
            AlterColumn("dbo.InstitutionMemberships", "Creator_Id", c => c.Int(nullable: false));
            CreateIndex("dbo.InstitutionMemberships", "Creator_Id");
            AddForeignKey("dbo.InstitutionMemberships", "Creator_Id", "dbo.Users", "Id");
        }
        
        public override void Down()
        {
            // The foreign key and index are dropped first, because SQL Server will not drop a
            // column that they still reference.
            DropForeignKey("dbo.InstitutionMemberships", "Creator_Id", "dbo.Users");
            DropIndex("dbo.InstitutionMemberships", new[] { "Creator_Id" });
            DropColumn("dbo.InstitutionMemberships", "Creator_Id");
            DropColumn("dbo.InstitutionMemberships", "DateVerified");
            DropColumn("dbo.InstitutionMemberships", "DateCreated");
        }
    }
}
