/*
 * Reworks the institution membership table so that its links run through the InstitutionId and
 * PersonId columns. Up removes the foreign keys and indexes on Employer_Id, Person_Id and
 * Person_Id1. It also makes Type a byte and part of the primary key, links PersonId to persons and
 * drops the three old columns. Down adds the columns back, copies InstitutionId into Employer_Id,
 * and restores the two-column key and the old links.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class initial3 : DbMigration
    {
        public override void Up()
        {
            // Foreign keys go before their indexes, and both go before the columns are dropped at
            // the end of Up.
            DropForeignKey("dbo.InstitutionMemberships", "Employer_Id", "dbo.Entities_Institution");
            DropForeignKey("dbo.InstitutionMemberships", "Person_Id", "dbo.Entities_Person");
            DropForeignKey("dbo.InstitutionMemberships", "Person_Id1", "dbo.Entities_Person");
            DropIndex("dbo.InstitutionMemberships", new[] { "Employer_Id" });
            DropIndex("dbo.InstitutionMemberships", new[] { "Person_Id" });
            DropIndex("dbo.InstitutionMemberships", new[] { "Person_Id1" });
            // Type is narrowed before the key is rebuilt so that the three-column key uses the
            // byte column; with Type in the key, one person can hold several membership types at
            // the same institution.
            AlterColumn("dbo.InstitutionMemberships", "Type", c => c.Byte(nullable: false));
            DropPrimaryKey("dbo.InstitutionMemberships", new[] { "InstitutionId", "PersonId" });
            AddPrimaryKey("dbo.InstitutionMemberships", new[] { "InstitutionId", "PersonId", "Type" });
            AddForeignKey("dbo.InstitutionMemberships", "PersonId", "dbo.Entities_Person", "Id");
            CreateIndex("dbo.InstitutionMemberships", "PersonId");
            DropColumn("dbo.InstitutionMemberships", "Employer_Id");
            DropColumn("dbo.InstitutionMemberships", "Person_Id");
            DropColumn("dbo.InstitutionMemberships", "Person_Id1");
        }
        
        public override void Down()
        {
            AddColumn("dbo.InstitutionMemberships", "Person_Id1", c => c.Int());
            AddColumn("dbo.InstitutionMemberships", "Person_Id", c => c.Int());
            AddColumn("dbo.InstitutionMemberships", "Employer_Id", c => c.Int(nullable: false));
            // Employer_Id is filled from InstitutionId before its foreign key to institutions is
            // added at the end, so each restored row points at the institution it already names.
            Sql("UPDATE dbo.InstitutionMemberships SET Employer_Id = InstitutionId");
            DropIndex("dbo.InstitutionMemberships", new[] { "PersonId" });
            DropForeignKey("dbo.InstitutionMemberships", "PersonId", "dbo.Entities_Person");
            DropPrimaryKey("dbo.InstitutionMemberships", new[] { "InstitutionId", "PersonId", "Type" });
            AddPrimaryKey("dbo.InstitutionMemberships", new[] { "InstitutionId", "PersonId" });
            // Type goes back to a string only after it has left the primary key.
            AlterColumn("dbo.InstitutionMemberships", "Type", c => c.String(nullable: false));
            CreateIndex("dbo.InstitutionMemberships", "Person_Id1");
            CreateIndex("dbo.InstitutionMemberships", "Person_Id");
            CreateIndex("dbo.InstitutionMemberships", "Employer_Id");
            AddForeignKey("dbo.InstitutionMemberships", "Person_Id1", "dbo.Entities_Person", "Id");
            AddForeignKey("dbo.InstitutionMemberships", "Person_Id", "dbo.Entities_Person", "Id");
            AddForeignKey("dbo.InstitutionMemberships", "Employer_Id", "dbo.Entities_Institution", "Id");
        }
    }
}
