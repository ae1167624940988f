/*
 * Renames two indexes and re-creates two foreign keys on each of dbo.AwardResults and
 * dbo.CollectionEntities so that their names follow the underscore-free column names. For example,
 * IX_Category_Id becomes IX_CategoryId. No data or columns change; only the names of indexes and
 * constraints do. Down undoes every step in the same table order.
 */
using System.Data.Entity.Migrations;
    
namespace Lanritra.Data.Migrations
{
    public partial class FixFKIdxNames : DbMigration
    {
        public override void Up()
        {
            RenameIndex(table: "dbo.AwardResults", name: "IX_Category_Id", newName: "IX_CategoryId");
            RenameIndex(table: "dbo.AwardResults", name: "IX_Project_Id", newName: "IX_ProjectId");
            // DropForeignKey works out the constraint name from the table, column and principal,
            // so passing the old column name Category_Id targets the constraint named
            // FK_dbo.AwardResults_dbo.AwardCategories_Category_Id. The AddForeignKey that follows
            // builds one named from CategoryId.
            DropForeignKey("dbo.AwardResults", "Category_Id", "dbo.AwardCategories");
            AddForeignKey("dbo.AwardResults", "CategoryId", "dbo.AwardCategories", "Id");
            DropForeignKey("dbo.AwardResults", "Project_Id", "dbo.Entities_Project");
            AddForeignKey("dbo.AwardResults", "ProjectId", "dbo.Entities_Project", "Id");
            // The same rename and drop-and-re-add pattern for the link table, aimed at the
            // constraints named after Entity_Id and Collection_Id.
            RenameIndex(table: "dbo.CollectionEntities", name: "IX_Entity_Id", newName: "IX_EntityId");
            RenameIndex(table: "dbo.CollectionEntities", name: "IX_Collection_Id", newName: "IX_CollectionId");
            DropForeignKey("dbo.CollectionEntities", "Entity_Id", "dbo.Entities");
            AddForeignKey("dbo.CollectionEntities", "EntityId", "dbo.Entities", "Id");
            DropForeignKey("dbo.CollectionEntities", "Collection_Id", "dbo.Collections");
            AddForeignKey("dbo.CollectionEntities", "CollectionId", "dbo.Collections", "Id");
        }
        
        public override void Down()
        {
            RenameIndex(table: "dbo.AwardResults", name: "IX_ProjectId", newName: "IX_Project_Id");
            RenameIndex(table: "dbo.AwardResults", name: "IX_CategoryId", newName: "IX_Category_Id");
            // Here the new-style constraint is dropped and re-added with an explicit name. The
            // column stays CategoryId, so the default name would not match the one Up dropped.
            DropForeignKey("dbo.AwardResults", "CategoryId", "dbo.AwardCategories");
            AddForeignKey("dbo.AwardResults", "CategoryId", "dbo.AwardCategories", "Id", name: "FK_dbo.AwardResults_dbo.AwardCategories_Category_Id");
            DropForeignKey("dbo.AwardResults", "ProjectId", "dbo.Entities_Project");
            AddForeignKey("dbo.AwardResults", "ProjectId", "dbo.Entities_Project", "Id", name: "FK_dbo.AwardResults_dbo.Entities_Project_Project_Id");
            RenameIndex(table: "dbo.CollectionEntities", name: "IX_EntityId", newName: "IX_Entity_Id");
            RenameIndex(table: "dbo.CollectionEntities", name: "IX_CollectionId", newName: "IX_Collection_Id");
            DropForeignKey("dbo.CollectionEntities", "EntityId", "dbo.Entities");
            AddForeignKey("dbo.CollectionEntities", "EntityId", "dbo.Entities", "Id", name: "FK_dbo.CollectionEntities_dbo.Entities_Entity_Id");
            DropForeignKey("dbo.CollectionEntities", "CollectionId", "dbo.Collections");
            AddForeignKey("dbo.CollectionEntities", "CollectionId", "dbo.Collections", "Id", name: "FK_dbo.CollectionEntities_dbo.Collections_Collection_Id");
        }
    }
}
