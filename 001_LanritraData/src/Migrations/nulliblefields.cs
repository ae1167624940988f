/*
 * Loosens the schema by letting many project, person and institution columns hold NULL, and adds
 * an Email column to dbo.Users. Up makes the changes and Down undoes them in reverse order,
 * restoring NOT NULL on every column it relaxed and dropping Email. The migrations runner calls
 * these methods; the paired designer half gives the migration its Id and model snapshot.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class nulliblefields : DbMigration
    {
        /// <summary>
        /// Each AlterColumn here passes no nullable argument, so the column is redefined as
        /// nullable while keeping its type; existing values are untouched.
        /// </summary>
        public override void Up()
        {
            // Email is the only column added, and unlike the others it is declared NOT NULL, so
            // every row in dbo.Users must end up holding a value.
            AddColumn("dbo.Users", "Email", c => c.String(nullable: false));
            AlterColumn("dbo.Entities_Project", "MovieName", c => c.String());
            AlterColumn("dbo.Entities_Project", "Tagline", c => c.String());
            AlterColumn("dbo.Entities_Project", "Genre", c => c.Int());
            AlterColumn("dbo.Entities_Project", "Duration_Min", c => c.Short());
            AlterColumn("dbo.Entities_Project", "Synopsis", c => c.String());
            AlterColumn("dbo.Entities_Project", "StoryDesc_Detail", c => c.String());
            AlterColumn("dbo.Entities_Project", "SimplifiedScript", c => c.String());
            AlterColumn("dbo.Entities_Project", "Plot", c => c.String());
            AlterColumn("dbo.Entities_Project", "FullScript", c => c.String());
            AlterColumn("dbo.Entities_Project", "ExpCompletionDate", c => c.DateTime());
            AlterColumn("dbo.Entities_Project", "ExpTheatreReleaseDate", c => c.DateTime());
            AlterColumn("dbo.Entities_Project", "ExpVODReleaseDate", c => c.DateTime());
            // Precision 18 and scale 2 are restated because AlterColumn redefines the whole
            // column; only nullability changes, so a value such as 1234.56 keeps its form.
            AlterColumn("dbo.Entities_Project", "Amount", c => c.Decimal(precision: 18, scale: 2));
            AlterColumn("dbo.Entities_Person", "Height_Cm", c => c.Double());
            AlterColumn("dbo.Entities_Person", "EyeColor", c => c.Int());
            AlterColumn("dbo.Entities_Person", "BodyType", c => c.Int());
            AlterColumn("dbo.Entities_Person", "Gender", c => c.Int());
            AlterColumn("dbo.Entities_Person", "DateOfBirth", c => c.DateTime());
            AlterColumn("dbo.Entities_Person", "Ethnicity", c => c.Int());
            AlterColumn("dbo.Entities_Person", "AgeRange", c => c.Int());
            AlterColumn("dbo.Entities_Institution", "Tagline", c => c.String());
            AlterColumn("dbo.Entities_Institution", "Phone", c => c.String());
            AlterColumn("dbo.Entities_Institution", "Address", c => c.String());
        }
        
        /// <summary>
        /// Runs the Up steps backwards: first the altered columns are tightened, then the added
        /// Email column is removed.
        /// </summary>
        public override void Down()
        {
            // Setting NOT NULL fails at the database if any row holds NULL in that column, so rows
            // saved after Up with empty fields block this rollback.
            AlterColumn("dbo.Entities_Institution", "Address", c => c.String(nullable: false));
            AlterColumn("dbo.Entities_Institution", "Phone", c => c.String(nullable: false));
            AlterColumn("dbo.Entities_Institution", "Tagline", c => c.String(nullable: false));
            AlterColumn("dbo.Entities_Person", "AgeRange", c => c.Int(nullable: false));
            AlterColumn("dbo.Entities_Person", "Ethnicity", c => c.Int(nullable: false));
            AlterColumn("dbo.Entities_Person", "DateOfBirth", c => c.DateTime(nullable: false));
            AlterColumn("dbo.Entities_Person", "Gender", c => c.Int(nullable: false));
            AlterColumn("dbo.Entities_Person", "BodyType", c => c.Int(nullable: false));
            AlterColumn("dbo.Entities_Person", "EyeColor", c => c.Int(nullable: false));
            AlterColumn("dbo.Entities_Person", "Height_Cm", c => c.Double(nullable: false));
            // The same precision and scale as in Up keep the column's shape identical in both
            // directions.
            AlterColumn("dbo.Entities_Project", "Amount", c => c.Decimal(nullable: false, precision: 18, scale: 2));
            AlterColumn("dbo.Entities_Project", "ExpVODReleaseDate", c => c.DateTime(nullable: false));
            AlterColumn("dbo.Entities_Project", "ExpTheatreReleaseDate", c => c.DateTime(nullable: false));
            AlterColumn("dbo.Entities_Project", "ExpCompletionDate", c => c.DateTime(nullable: false));
            AlterColumn("dbo.Entities_Project", "FullScript", c => c.String(nullable: false));
            AlterColumn("dbo.Entities_Project", "Plot", c => c.String(nullable: false));
            AlterColumn("dbo.Entities_Project", "SimplifiedScript", c => c.String(nullable: false));
            AlterColumn("dbo.Entities_Project", "StoryDesc_Detail", c => c.String(nullable: false));
            AlterColumn("dbo.Entities_Project", "Synopsis", c => c.String(nullable: false));
            AlterColumn("dbo.Entities_Project", "Duration_Min", c => c.Short(nullable: false));
            AlterColumn("dbo.Entities_Project", "Genre", c => c.Int(nullable: false));
            AlterColumn("dbo.Entities_Project", "Tagline", c => c.String(nullable: false));
            AlterColumn("dbo.Entities_Project", "MovieName", c => c.String(nullable: false));
            // Dropping Email discards every stored address, so running Down and then Up again does
            // not bring the old values back.
            DropColumn("dbo.Users", "Email");
        }
    }
}
