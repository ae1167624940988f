/*
 * Turns award results and collection entries from rows with their own Id into link rows keyed by
 * the ids they join. Up renames the underscore-style link columns. It then replaces each table's
 * Id primary key with a composite key over the renamed columns, and drops the Id columns last.
 * Down rebuilds the identity Id columns and their keys, then renames the columns back.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class initial2 : DbMigration
    {
        public override void Up()
        {
            // The renames run first because the composite keys added below refer to the new column
            // names.
            RenameColumn(table: "dbo.AwardResults", name: "Person_Id", newName: "PersonId");
            RenameColumn(table: "dbo.AwardResults", name: "Project_Id", newName: "ProjectId");
            RenameColumn(table: "dbo.AwardResults", name: "Category_Id", newName: "CategoryId");
            RenameColumn(table: "dbo.CollectionEntities", name: "Entity_Id", newName: "EntityId");
            RenameColumn(table: "dbo.CollectionEntities", name: "Collection_Id", newName: "CollectionId");
            AddColumn("dbo.AwardResults", "Won", c => c.Boolean(nullable: false));
            // Dropping and re-adding Year discards stored values, and the new non-null column is
            // given no default here.
            DropColumn("dbo.AwardResults", "Year");
            AddColumn("dbo.AwardResults", "Year", c => c.DateTimeOffset(nullable: false));
            // Id can only be dropped once it is no longer the primary key, so the column drops
            // come last. The new key allows each project, category and person combination only
            // once.
            DropPrimaryKey("dbo.AwardResults", new[] { "Id" });
            AddPrimaryKey("dbo.AwardResults", new[] { "ProjectId", "CategoryId", "PersonId" });
            DropPrimaryKey("dbo.CollectionEntities", new[] { "Id" });
            AddPrimaryKey("dbo.CollectionEntities", new[] { "CollectionId", "EntityId" });
            DropColumn("dbo.AwardResults", "Id");
            DropColumn("dbo.AwardResults", "Result");
            DropColumn("dbo.CollectionEntities", "Id");
        }
        
        public override void Down()
        {
            // The identity columns are added before the keys are switched back to them, and the
            // renames come last because the keys being dropped use the new names.
            AddColumn("dbo.CollectionEntities", "Id", c => c.Int(nullable: false, identity: true));
            AddColumn("dbo.AwardResults", "Result", c => c.Short(nullable: false));
            AddColumn("dbo.AwardResults", "Id", c => c.Int(nullable: false, identity: true));
            DropPrimaryKey("dbo.CollectionEntities", new[] { "CollectionId", "EntityId" });
            AddPrimaryKey("dbo.CollectionEntities", "Id");
            DropPrimaryKey("dbo.AwardResults", new[] { "ProjectId", "CategoryId", "PersonId" });
            AddPrimaryKey("dbo.AwardResults", "Id");
            DropColumn("dbo.AwardResults", "Year");
            AddColumn("dbo.AwardResults", "Year", c => c.Short(nullable: false));
            DropColumn("dbo.AwardResults", "Won");
            RenameColumn(table: "dbo.CollectionEntities", name: "CollectionId", newName: "Collection_Id");
            RenameColumn(table: "dbo.CollectionEntities", name: "EntityId", newName: "Entity_Id");
            RenameColumn(table: "dbo.AwardResults", name: "CategoryId", newName: "Category_Id");
            RenameColumn(table: "dbo.AwardResults", name: "ProjectId", newName: "Project_Id");
            RenameColumn(table: "dbo.AwardResults", name: "PersonId", newName: "Person_Id");
        }
    }
}
