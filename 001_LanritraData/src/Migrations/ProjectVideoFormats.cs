/*
 * Creates a VideoFormats table that can point to itself and a ProjectVideoFormats join table
 * linking projects to video formats, and limits Genres.Name to 100 characters. Down undoes these
 * steps in dependency order: foreign keys first, then indexes, the Genres column, and finally the
 * tables, with the join table dropped before VideoFormats.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ProjectVideoFormats : DbMigration
    {
        public override void Up()
        {
            // Parent_Id is a nullable key into this same table, so formats can nest under one
            // another and rows without a parent are roots. DateCreated is filled by the server in
            // UTC when an insert omits it.
            CreateTable(
                "dbo.VideoFormats",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 100),
                        DateCreated = c.DateTimeOffset(nullable: false, precision: 7, defaultValueSql: "GETUTCDATE()"),
                        DateUpdated = c.DateTimeOffset(precision: 7),
                        Icon = c.String(),
                        Parent_Id = c.Int(),
                        Width = c.Int(),
                        Ppi = c.Single(),
                        Premium = c.Boolean(),
                        Status = c.String(maxLength: 100),
                        Position = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.VideoFormats", t => t.Parent_Id)
                .Index(t => t.Parent_Id);
            
            // The composite primary key lets each project and format pair appear only once. The
            // separate index on each key column supports lookups from either side.
            CreateTable(
                "dbo.ProjectVideoFormats",
                c => new
                    {
                        Project_Id = c.Int(nullable: false),
                        VideoFormat_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Project_Id, t.VideoFormat_Id })
                .ForeignKey("dbo.Entities_Project", t => t.Project_Id)
                .ForeignKey("dbo.VideoFormats", t => t.VideoFormat_Id)
                .Index(t => t.Project_Id)
                .Index(t => t.VideoFormat_Id);
            
            // Shrinking the column to 100 characters fails at the database if any existing genre
            // name is longer.
            AlterColumn("dbo.Genres", "Name", c => c.String(nullable: false, maxLength: 100));
        }
        
        public override void Down()
        {
            // Foreign keys go before their indexes and tables, because SQL Server will not drop a
            // table that a constraint still references.
            DropForeignKey("dbo.ProjectVideoFormats", "VideoFormat_Id", "dbo.VideoFormats");
            DropForeignKey("dbo.ProjectVideoFormats", "Project_Id", "dbo.Entities_Project");
            DropForeignKey("dbo.VideoFormats", "Parent_Id", "dbo.VideoFormats");
            DropIndex("dbo.ProjectVideoFormats", new[] { "VideoFormat_Id" });
            DropIndex("dbo.ProjectVideoFormats", new[] { "Project_Id" });
            DropIndex("dbo.VideoFormats", new[] { "Parent_Id" });
            AlterColumn("dbo.Genres", "Name", c => c.String(nullable: false));
            DropTable("dbo.ProjectVideoFormats");
            DropTable("dbo.VideoFormats");
        }
    }
}
