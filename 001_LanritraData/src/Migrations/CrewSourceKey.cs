/*
 * Makes a crew position's department optional and adds a source key of up to 10 characters;
 * rollback gives every department-less position a department before making the link required
 * again.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CrewSourceKey : DbMigration
    {
        public override void Up()
        {
            // The foreign key and index are dropped before AlterColumn and rebuilt after it, so
            // the column is never changed while they refer to it.
            DropForeignKey("dbo.CrewPositions", "Department_Id", "dbo.CrewDepartments");
            DropIndex("dbo.CrewPositions", new[] { "Department_Id" });
            AddColumn("dbo.CrewPositions", "SourceKey", c => c.String(maxLength: 10));
            AlterColumn("dbo.CrewPositions", "Department_Id", c => c.Int());
            CreateIndex("dbo.CrewPositions", "Department_Id");
            AddForeignKey("dbo.CrewPositions", "Department_Id", "dbo.CrewDepartments", "Id");
        }
        
        public override void Down()
        {
            // Takes the first department, creating one when the table is empty, and assigns it to
            // every position with a NULL Department_Id, so the NOT NULL change below cannot meet
            // such rows.
            Sql(@"
DECLARE @dep int = (SELECT TOP 1 id from CrewDepartments)

IF @dep IS NULL
BEGIN
	INSERT INTO CrewDepartments VALUES ('crew')
	SELECT @dep = SCOPE_IDENTITY()
END

select @dep

UPDATE CrewPositions SET Department_Id = @dep WHERE Department_Id IS NULL
");
            DropForeignKey("dbo.CrewPositions", "Department_Id", "dbo.CrewDepartments");
            DropIndex("dbo.CrewPositions", new[] { "Department_Id" });
            AlterColumn("dbo.CrewPositions", "Department_Id", c => c.Int(nullable: false));
            DropColumn("dbo.CrewPositions", "SourceKey");
            CreateIndex("dbo.CrewPositions", "Department_Id");
            AddForeignKey("dbo.CrewPositions", "Department_Id", "dbo.CrewDepartments", "Id");
        }
    }
}
