/*
 * Makes a set of required columns in three tables nullable, and Down makes them required again.
 * Entity Framework calls Up when moving the database forward past this migration and Down when
 * rolling back; the other half of this partial class supplies the migration's identifier and
 * stored target model. Both directions handle the two indexed columns on Entities_Project the same
 * way: drop the index, alter the column, then recreate the index.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class fix1 : DbMigration
    {
        /// <summary>
        /// Types, lengths and precision match the Down definitions, so only nullability changes and
        /// existing rows keep their values.
        /// </summary>
        public override void Up()
        {
            // The indexes are dropped first because an indexed column generally cannot be altered
            // while its index exists; they are recreated only after both indexed columns have
            // their new definitions.
            DropIndex("dbo.Entities_Project", new[] { "Cause_Id" });
            DropIndex("dbo.Entities_Project", new[] { "Currency_Code" });
            // A fixed length of three non-Unicode characters pads shorter values to three
            // characters; only nullability differs from Down.
            AlterColumn("dbo.Entities_Project", "Currency_Code", c => c.String(maxLength: 3, fixedLength: true, unicode: false));
            AlterColumn("dbo.Entities_Project", "Cause_Id", c => c.Int());
            CreateIndex("dbo.Entities_Project", "Cause_Id");
            CreateIndex("dbo.Entities_Project", "Currency_Code");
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
            // Precision and scale are restated because AlterColumn takes the whole column
            // definition; with scale 2, a value of 1234.5 is stored as 1234.50.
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
        /// Rollback requires that none of these columns holds NULL; any row saved without one of
        /// these values after Up makes its ALTER fail and stops the rollback there.
        /// </summary>
        public override void Down()
        {
            // Uses the same order as Up: drop both indexes, alter the columns, and rebuild the
            // indexes last.
            DropIndex("dbo.Entities_Project", new[] { "Cause_Id" });
            DropIndex("dbo.Entities_Project", new[] { "Currency_Code" });
            // Columns are restored in exactly the reverse order of Up, so each line here undoes
            // one line there.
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
            AlterColumn("dbo.Entities_Project", "Cause_Id", c => c.Int(nullable: false));
            AlterColumn("dbo.Entities_Project", "Currency_Code", c => c.String(nullable: false, maxLength: 3, fixedLength: true, unicode: false));
            CreateIndex("dbo.Entities_Project", "Cause_Id");
            CreateIndex("dbo.Entities_Project", "Currency_Code");
        }
    }
}
