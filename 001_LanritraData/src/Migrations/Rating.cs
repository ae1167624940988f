/*
 * Adds the rating schema: rating systems tied to an institution and a country, the ratings each
 * system defines, and a link table recording which ratings apply to which projects. Up creates the
 * tables in dependency order so every foreign key points at a table that already exists. Down
 * drops constraints and indexes before the tables, then removes the tables from most dependent to
 * least.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Rating : DbMigration
    {
        public override void Up()
        {
            // Both Country_Id and Institution_Id are required, so a rating system cannot be saved
            // without both parent rows.
            CreateTable(
                "dbo.RatingSystems",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false),
                        Country_Id = c.Int(nullable: false),
                        Institution_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AddressCountries", t => t.Country_Id)
                .ForeignKey("dbo.Entities_Institution", t => t.Institution_Id)
                .Index(t => t.Country_Id)
                .Index(t => t.Institution_Id);
            
            // Created after RatingSystems because RatingSystem_Id references it. StartDate and
            // EndDate are nullable, so a rating may have an open or missing validity range, while
            // Value is a required integer.
            CreateTable(
                "dbo.Ratings",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false),
                        RatingSystem_Id = c.Int(nullable: false),
                        StartDate = c.DateTimeOffset(precision: 7),
                        EndDate = c.DateTimeOffset(precision: 7),
                        Value = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.RatingSystems", t => t.RatingSystem_Id)
                .Index(t => t.RatingSystem_Id);
            
            // The composite key (ProjectId, RatingId) lets a project hold a given rating only
            // once, so inserting (5, 12) twice fails on the second row. RatedAt is a nullable
            // free-text string.
            CreateTable(
                "dbo.ProjectRatings",
                c => new
                    {
                        ProjectId = c.Int(nullable: false),
                        RatingId = c.Int(nullable: false),
                        RatedAt = c.String(),
                    })
                .PrimaryKey(t => new { t.ProjectId, t.RatingId })
                .ForeignKey("dbo.Ratings", t => t.RatingId)
                .ForeignKey("dbo.Entities_Project", t => t.ProjectId)
                .Index(t => t.ProjectId)
                .Index(t => t.RatingId);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.ProjectRatings", "ProjectId", "dbo.Entities_Project");
            DropForeignKey("dbo.RatingSystems", "Institution_Id", "dbo.Entities_Institution");
            DropForeignKey("dbo.RatingSystems", "Country_Id", "dbo.AddressCountries");
            DropForeignKey("dbo.Ratings", "RatingSystem_Id", "dbo.RatingSystems");
            DropForeignKey("dbo.ProjectRatings", "RatingId", "dbo.Ratings");
            DropIndex("dbo.ProjectRatings", new[] { "RatingId" });
            DropIndex("dbo.ProjectRatings", new[] { "ProjectId" });
            DropIndex("dbo.Ratings", new[] { "RatingSystem_Id" });
            DropIndex("dbo.RatingSystems", new[] { "Institution_Id" });
            DropIndex("dbo.RatingSystems", new[] { "Country_Id" });
            // ProjectRatings goes first and RatingSystems last, reversing the creation order.
            DropTable("dbo.ProjectRatings");
            DropTable("dbo.Ratings");
            DropTable("dbo.RatingSystems");
        }
    }
}
