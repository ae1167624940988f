/*
 * Turns AwardResults.Year into a non-null short that is part of the primary key, and reverses that
 * in Down.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class IntegralAwardResultYear : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(IntegralAwardResultYear));

        public override void Up()
        {
            DropColumn("dbo.AwardResults", "Year");
            AddColumn("dbo.AwardResults", "Year", c => c.Short(nullable: false));
            DropPrimaryKey("dbo.AwardResults", new[] { "ProjectId", "CategoryId", "PersonId" });
            // Year joins the key, so one person can hold a result for the same project and
            // category in several years.
            AddPrimaryKey("dbo.AwardResults", new[] { "ProjectId", "CategoryId", "PersonId", "Year" });
        }
        
        public override void Down()
        {
            // Keeps only the highest-Year row for each ProjectId, CategoryId, PersonId triple by
            // deleting any row that has a later one. Without this, the three-column key below
            // would meet duplicates. Example: years 2011 and 2012 for one triple leave only 2012.
            Sql(@"
DELETE aw2
from AwardResults aw1, AwardResults aw2
where aw1.ProjectId = aw2.ProjectId
and aw1.CategoryId = aw2.CategoryId
and aw1.PersonId = aw2.PersonId
AND aw1.Year > aw2.Year
");
            DropPrimaryKey("dbo.AwardResults", new[] { "ProjectId", "CategoryId", "PersonId", "Year" });
            AddPrimaryKey("dbo.AwardResults", new[] { "ProjectId", "CategoryId", "PersonId" });
            DropColumn("dbo.AwardResults", "Year");
            AddColumn("dbo.AwardResults", "Year", c => c.DateTimeOffset(nullable: false));
        }

        string IMigrationMetadata.Id
        {
            get { return "201306251915340_IntegralAwardResultYear"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
