/*
 * Replaces the single integer Genre column on dbo.Entities_Project with a many-to-many link. It
 * creates dbo.Genres and the dbo.GenreProjects join table, seeds the genre list, copies each
 * project's old value into the join table, and then drops the column. Down restores the column
 * from the join table before dropping both tables, so each direction keeps existing genre data as
 * far as one value per project allows.
 */
using System.Data.Entity.Migrations;
    
namespace Lanritra.Data.Migrations
{
    public partial class MultiGenre : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                "dbo.Genres",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // The composite key stops a project from being linked to the same genre twice. Cascade
            // delete removes link rows when either the genre or the project is deleted.
            CreateTable(
                "dbo.GenreProjects",
                c => new
                    {
                        Genre_Id = c.Int(nullable: false),
                        Project_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Genre_Id, t.Project_Id })
                .ForeignKey("dbo.Genres", t => t.Genre_Id, cascadeDelete: true)
                .ForeignKey("dbo.Entities_Project", t => t.Project_Id, cascadeDelete: true)
                .Index(t => t.Genre_Id)
                .Index(t => t.Project_Id);

            // Genres is a new table with an identity column, so the names receive Ids 1, 2, 3 and
            // so on in insert order. The old Genre value n therefore maps to Id n + 1: 0 becomes
            // Action (Id 1) and 4 becomes Comedy (Id 5). Projects with a null Genre get no link
            // row.
            Sql(@"
INSERT INTO [dbo].[Genres] (Name) values ('Action');
INSERT INTO [dbo].[Genres] (Name) values ('Animation');
INSERT INTO [dbo].[Genres] (Name) values ('Adventure');
INSERT INTO [dbo].[Genres] (Name) values ('Biography');
INSERT INTO [dbo].[Genres] (Name) values ('Comedy');
INSERT INTO [dbo].[Genres] (Name) values ('Crime');
INSERT INTO [dbo].[Genres] (Name) values ('Documentary');
INSERT INTO [dbo].[Genres] (Name) values ('Drama');
INSERT INTO [dbo].[Genres] (Name) values ('Family');
INSERT INTO [dbo].[Genres] (Name) values ('Fantasy');
INSERT INTO [dbo].[Genres] (Name) values ('Film Noir');
INSERT INTO [dbo].[Genres] (Name) values ('History');
INSERT INTO [dbo].[Genres] (Name) values ('Horror');
INSERT INTO [dbo].[Genres] (Name) values ('Music');
INSERT INTO [dbo].[Genres] (Name) values ('Musical');
INSERT INTO [dbo].[Genres] (Name) values ('Mystery');
INSERT INTO [dbo].[Genres] (Name) values ('Romance');
INSERT INTO [dbo].[Genres] (Name) values ('Science Fiction');
INSERT INTO [dbo].[Genres] (Name) values ('Sport');
INSERT INTO [dbo].[Genres] (Name) values ('Thriller');
INSERT INTO [dbo].[Genres] (Name) values ('War');
INSERT INTO [dbo].[Genres] (Name) values ('Western');
INSERT INTO [dbo].[Genres] (Name) values ('True Story');

INSERT INTO [dbo].[GenreProjects] 
           ([Project_Id]
           ,[Genre_Id])
     SELECT Id, Genre + 1
	 FROM [dbo].[Entities_Project] p
	 WHERE Genre is not null
	 AND NOT EXISTS (SELECT * FROM [dbo].[GenreProjects] gp WHERE gp.Project_Id = p.Id AND gp.Genre_Id = p.Genre)
		"); 
            DropColumn("dbo.Entities_Project", "Genre");
        }
        
        public override void Down()
        {
            AddColumn("dbo.Entities_Project", "Genre", c => c.Int());

            // Reverses the n + 1 mapping. A project linked to several genres keeps only one of
            // them, since the column holds a single value.
            Sql(@"
UPDATE p
	SET p.Genre = gp.Genre_Id - 1
	FROM [dbo].[Entities_Project] p INNER JOIN [dbo].[GenreProjects] gp
	on p.Id = gp.Project_Id
	WHERE p.Genre IS NULL
"
            );

            DropForeignKey("dbo.GenreProjects", "Project_Id", "dbo.Entities_Project");
            DropForeignKey("dbo.GenreProjects", "Genre_Id", "dbo.Genres");
            DropIndex("dbo.GenreProjects", new[] { "Project_Id" });
            DropIndex("dbo.GenreProjects", new[] { "Genre_Id" });
            DropTable("dbo.GenreProjects");
            DropTable("dbo.Genres");
        }
    }
}
