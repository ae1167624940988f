namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class EntityFullTextSearch : DbMigration
    {
		public override void Up()
		{
			Sql(@"
					CREATE FULLTEXT CATALOG [LanritraCatalog] WITH ACCENT_SENSITIVITY = OFF
					CREATE FULLTEXT INDEX ON [dbo].[Entities] (
						[Name] LANGUAGE [English],
						[Description] LANGUAGE [English]
					)
					KEY INDEX [PK_dbo.Entities] ON [LanritraCatalog]
					ALTER FULLTEXT INDEX ON [dbo].[Entities] ENABLE
				", true);

			Sql(@"
				CREATE FUNCTION [dbo].[spSearchEntities] 
					(      
						   @query nvarchar(4000)
					)
					RETURNS TABLE 
					AS
					RETURN 
					(
						SELECT *
						--FROM FREETEXTTABLE(dbo.Entities, *, @query)
						FROM CONTAINSTABLE(dbo.Entities, *, @query)
					)
				", true);
		}

        public override void Down()
        {
			Sql(@"
				DROP FUNCTION [dbo].[spSearchEntities]", true);

			Sql(@"
				DROP FULLTEXT INDEX ON [dbo].[Entities]", true);

			Sql(@"
				DROP FULLTEXT CATALOG [LanritraCatalog]", true);
		}
    }
}
