/*
 * Relaxes three columns to accept NULL: country names, continent names and an institution's city
 * reference. Down restores the NOT NULL constraints. Entity Framework runs Up when migrating
 * forward past this step and Down when rolling back. The metadata half of this partial class
 * supplies the step's Id and model snapshot.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class address : DbMigration
    {
        /// <summary>
        /// String() and Int() without a nullable argument give nullable columns, so existing rows
        /// keep their values and new rows may leave them empty.
        /// </summary>
        public override void Up()
        {
            AlterColumn("dbo.AddressCountries", "Name", c => c.String());
            AlterColumn("dbo.AddressContinents", "Name", c => c.String());
            AlterColumn("dbo.Entities_Institution", "City_Id", c => c.Int());
        }
        
        public override void Down()
        {
            // Institution's primary key is dropped and rebuilt below, which the database refuses
            // while other tables reference it. All eight foreign keys pointing at it therefore go
            // first and return last.
            DropForeignKey("dbo.DistributionDeals", "Distributor_Id", "dbo.Entities_Institution");
            DropForeignKey("dbo.AwardCategories", "Institution_Id", "dbo.Entities_Institution");
            DropForeignKey("dbo.InterestInstitutions", "Institution_Id", "dbo.Entities_Institution");
            DropForeignKey("dbo.InstitutionMemberships", "InstitutionId", "dbo.Entities_Institution");
            DropForeignKey("dbo.InstitutionForms", "Institution_Id", "dbo.Entities_Institution");
            DropForeignKey("dbo.SocialMediums", "Institution_Id", "dbo.Entities_Institution");
            DropForeignKey("dbo.Loans", "Lender_Id", "dbo.Entities_Institution");
            DropForeignKey("dbo.Licenses", "Institution_Id", "dbo.Entities_Institution");
            // The index on City_Id is removed before that column is altered and is recreated
            // afterwards.
            DropIndex("dbo.Entities_Institution", new[] { "City_Id" });
            DropPrimaryKey("dbo.Entities_Institution", new[] { "Id" });
            // Setting nullable to false fails if any row still holds NULL in that column, so such
            // rows must be filled in before rolling back.
            AlterColumn("dbo.Entities_Institution", "City_Id", c => c.Int(nullable: false));
            AlterColumn("dbo.AddressContinents", "Name", c => c.String(nullable: false));
            AlterColumn("dbo.AddressCountries", "Name", c => c.String(nullable: false));
            AddPrimaryKey("dbo.Entities_Institution", "Id");
            CreateIndex("dbo.Entities_Institution", "City_Id");
            AddForeignKey("dbo.DistributionDeals", "Distributor_Id", "dbo.Entities_Institution");
            AddForeignKey("dbo.AwardCategories", "Institution_Id", "dbo.Entities_Institution");
            AddForeignKey("dbo.InterestInstitutions", "Institution_Id", "dbo.Entities_Institution");
            AddForeignKey("dbo.InstitutionMemberships", "InstitutionId", "dbo.Entities_Institution");
            AddForeignKey("dbo.InstitutionForms", "Institution_Id", "dbo.Entities_Institution");
            AddForeignKey("dbo.SocialMediums", "Institution_Id", "dbo.Entities_Institution");
            AddForeignKey("dbo.Loans", "Lender_Id", "dbo.Entities_Institution");
            AddForeignKey("dbo.Licenses", "Institution_Id", "dbo.Entities_Institution");
        }
    }
}
