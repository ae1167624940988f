/*
 * Replaces the project-only keyword and cause schema with a general keyword table and an
 * entity-to-keyword link table. Up first drops the foreign keys and indexes that point into the
 * old tables and columns. It then creates the new tables, and only after that drops the old
 * columns and tables. Down runs the same steps in reverse. Data held in dropped tables and columns
 * is not carried across in either direction.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class keyword : DbMigration
    {
        public override void Up()
        {
            // Constraints and indexes on these columns go first, because the columns and tables
            // they cover are dropped at the end of Up.
            DropForeignKey("dbo.ProjectKeywordProjects", "ProjectKeyword_Id", "dbo.ProjectKeywords");
            DropForeignKey("dbo.ProjectKeywordProjects", "Project_Id", "dbo.Entities_Project");
            DropForeignKey("dbo.Entities_Project", "Cause_Id", "dbo.Causes");
            DropIndex("dbo.ProjectKeywordProjects", new[] { "ProjectKeyword_Id" });
            DropIndex("dbo.ProjectKeywordProjects", new[] { "Project_Id" });
            DropIndex("dbo.Entities_Project", new[] { "Cause_Id" });
            // The key spans all three columns, so an entity can link to the same keyword once per
            // Type value, for example entity 5 with keyword 2 under both Type 0 and Type 1.
            CreateTable(
                "dbo.EntityKeywords",
                c => new
                    {
                        EntityId = c.Int(nullable: false),
                        KeywordId = c.Int(nullable: false),
                        Type = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.EntityId, t.KeywordId, t.Type })
                .ForeignKey("dbo.Keywords", t => t.KeywordId)
                .ForeignKey("dbo.Entities", t => t.EntityId)
                .Index(t => t.KeywordId)
                .Index(t => t.EntityId);
            
            CreateTable(
                "dbo.Keywords",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Description = c.String(nullable: false),
                        Name = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Dropping these columns discards each project's cause link and tagline.
            DropColumn("dbo.Entities_Project", "Cause_Id");
            DropColumn("dbo.Entities_Project", "Tagline");
            DropTable("dbo.ProjectKeywords");
            DropTable("dbo.Causes");
            DropTable("dbo.ProjectKeywordProjects");
        }
        
        /// <summary>
        /// Rebuilds the old tables bare first, so their indexes and foreign keys can be restored at
        /// the end once both ends exist.
        /// </summary>
        public override void Down()
        {
            CreateTable(
                "dbo.ProjectKeywordProjects",
                c => new
                    {
                        ProjectKeyword_Id = c.Int(nullable: false),
                        Project_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.ProjectKeyword_Id, t.Project_Id });
            
            CreateTable(
                "dbo.Causes",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Description = c.String(nullable: false),
                        Name = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.ProjectKeywords",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Both columns come back nullable, so existing project rows simply get nulls.
            AddColumn("dbo.Entities_Project", "Tagline", c => c.String());
            AddColumn("dbo.Entities_Project", "Cause_Id", c => c.Int());
            // Indexes and keys are removed before the table drops, so neither table is still
            // referenced when it goes.
            DropIndex("dbo.EntityKeywords", new[] { "EntityId" });
            DropIndex("dbo.EntityKeywords", new[] { "KeywordId" });
            DropForeignKey("dbo.EntityKeywords", "EntityId", "dbo.Entities");
            DropForeignKey("dbo.EntityKeywords", "KeywordId", "dbo.Keywords");
            DropTable("dbo.Keywords");
            DropTable("dbo.EntityKeywords");
            CreateIndex("dbo.Entities_Project", "Cause_Id");
            CreateIndex("dbo.ProjectKeywordProjects", "Project_Id");
            CreateIndex("dbo.ProjectKeywordProjects", "ProjectKeyword_Id");
            AddForeignKey("dbo.Entities_Project", "Cause_Id", "dbo.Causes", "Id");
            // These two keys cascade deletes, so removing a project or a keyword also removes its
            // link rows.
            AddForeignKey("dbo.ProjectKeywordProjects", "Project_Id", "dbo.Entities_Project", "Id", cascadeDelete: true);
            AddForeignKey("dbo.ProjectKeywordProjects", "ProjectKeyword_Id", "dbo.ProjectKeywords", "Id", cascadeDelete: true);
        }
    }
}
