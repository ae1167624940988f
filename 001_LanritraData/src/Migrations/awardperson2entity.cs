/*
 * Re-targets dbo.AwardResults from people to entities in general. The PersonId column and its link
 * to dbo.Entities_Person are replaced by EntityId, which links to dbo.Entities and becomes part of
 * the composite primary key. When a dbo.tmpAwardCompany table exists, the ids listed in it are
 * moved from the person table to the institution table along the way. Down reverses this and drops
 * award rows whose id no longer names a person.
 */
using System.Data.Entity.Migrations;
namespace Lanritra.Data.Migrations
{
    public partial class awardperson2entity : DbMigration
    {
        public override void Up()
        {
            DropForeignKey("dbo.AwardResults", "Person_Id", "dbo.Entities_Person");
            DropIndex("dbo.AwardResults", "IX_Person_Id");
            // The new column is non-null with no default, so it starts as 0 on existing rows. The
            // following UPDATE relies on that 0 to find the rows it still has to copy.
            AddColumn("dbo.AwardResults", "EntityId", c => c.Int(nullable: false));
            // The key is dropped here and rebuilt further down once EntityId is filled, because
            // EntityId becomes one of its columns.
            DropPrimaryKey("dbo.AwardResults");
            Sql(@"
UPDATE [dbo].[AwardResults]
SET EntityId = PersonId
WHERE EntityId = 0
");
            // Runs only if dbo.tmpAwardCompany exists. Rows for its ids are copied into
            // Entities_Institution without duplicates, and their Entities.Type is switched from 0
            // to 2. Rows referencing them in RoleHires, InstitutionMemberships and SocialMediums
            // are deleted and Users links are cleared, before their Entities_Person rows are
            // removed.
            Sql(@"
IF (EXISTS (SELECT * 
                 FROM INFORMATION_SCHEMA.TABLES 
                 WHERE TABLE_SCHEMA = 'dbo' 
                 AND  TABLE_NAME = 'tmpAwardCompany'))
BEGIN
	/*insert data from temp to Institution*/
	INSERT INTO [dbo].[Entities_Institution] ([Id], [Phone], [Address], [ZipCode])
	SELECT DISTINCT [Id], [Phone], [Address], [ZipCode]
	 FROM [dbo].[tmpAwardCompany] t
	 WHERE
	  NOT EXISTS (SELECT * FROM [dbo].[Entities_Institution] i
					WHERE t.Id = i.Id)

	/*set rows in Entities as Institution type*/
	Update [dbo].[Entities]
	set [dbo].[Entities].[Type] = 2
	FROM [dbo].[Entities]
	inner join [dbo].[tmpAwardCompany]
	on [dbo].[Entities].Id = [dbo].[tmpAwardCompany].Id
	where [dbo].[Entities].[Type] = 0

	/*delete from dependent tables*/
	delete
	from [dbo].[RoleHires]
	where [Person_Id] in (
		select [id]
		from [dbo].[tmpAwardCompany]
	)

	delete
	from InstitutionMemberships
	where PersonId in (
		select id
		from tmpAwardCompany
	)

	delete
	from SocialMediums
	where Person_Id in (
		select id
		from tmpAwardCompany
	)

	update Users
	set Person_Id = null
	where Person_Id in (
		select id
		from tmpAwardCompany
	)

	/*delete from people table*/
	DELETE
	 FROM [dbo].[Entities_Person]
	 where Id in (select Id from [dbo].[tmpAwardCompany])
END
");
            AddPrimaryKey("dbo.AwardResults", new[] { "ProjectId", "CategoryId", "EntityId", "Year" });
            CreateIndex("dbo.AwardResults", "EntityId");
            AddForeignKey("dbo.AwardResults", "EntityId", "dbo.Entities", "Id");
            DropColumn("dbo.AwardResults", "PersonId");
        }
        
        public override void Down()
        {
            // As in Up, existing rows get 0, so the copy below fills only rows that have not been
            // set.
            AddColumn("dbo.AwardResults", "PersonId", c => c.Int(nullable: false));
            DropForeignKey("dbo.AwardResults", "EntityId", "dbo.Entities");
            DropIndex("dbo.AwardResults", new[] { "EntityId" });
            DropPrimaryKey("dbo.AwardResults");
            Sql(@"
UPDATE [dbo].[AwardResults]
SET PersonId = EntityId
WHERE PersonId = 0
");
            Sql(@"
IF (EXISTS (SELECT * 
                 FROM INFORMATION_SCHEMA.TABLES 
                 WHERE TABLE_SCHEMA = 'dbo' 
                 AND  TABLE_NAME = 'tmpAwardCompany'))
BEGIN
	/*insert data from temp back to People*/
	INSERT INTO [dbo].[Entities_Person] 
	SELECT DISTINCT *
	 FROM [dbo].[tmpAwardCompany] t
	 WHERE
	  NOT EXISTS (SELECT * FROM [dbo].[Entities_Person] i
					WHERE t.Id = i.Id)

	/*set rows in Entities back to Person type*/
	Update [dbo].[Entities]
	set [dbo].[Entities].[Type] = 0
	FROM [dbo].[Entities]
	inner join [dbo].[tmpAwardCompany]
	on [dbo].[Entities].Id = [dbo].[tmpAwardCompany].Id
	where [dbo].[Entities].[Type] = 2

	/*delete from institution table*/
	DELETE
	 FROM [dbo].[Entities_Institution]
	 where Id in (select Id from [dbo].[tmpAwardCompany])
END
");
            AddPrimaryKey("dbo.AwardResults", new[] { "ProjectId", "CategoryId", "PersonId", "Year" });
            DropColumn("dbo.AwardResults", "EntityId");
            CreateIndex("dbo.AwardResults", "PersonId", name: "IX_Person_Id");

            // remove rows without a matching person before creating foreign key constraint
            Sql(@"DELETE from dbo.AwardResults where PersonId not in (select id from dbo.entities_person)");

            AddForeignKey("dbo.AwardResults", "PersonId", "dbo.Entities_Person", "Id", name: "FK_dbo.AwardResults_dbo.Entities_Person_Person_Id");
        }
    }
}
