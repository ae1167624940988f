/*
 * Removes the storage service column from collections; rolling back re-adds it as a required
 * integer.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class RemoveStorageServiceId : DbMigration
    {
        public override void Up()
        {
            DropColumn("dbo.Collections", "StorageServiceId");
        }
        
        /// <summary>
        /// Column values dropped by Up are not brought back.
        /// </summary>
        public override void Down()
        {
            AddColumn("dbo.Collections", "StorageServiceId", c => c.Int(nullable: false));
        }
    }
}
