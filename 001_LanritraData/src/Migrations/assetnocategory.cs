/*
 * Removes the Category column from dbo.Entities_Asset, and puts it back as a non-nullable integer
 * on rollback.
 */
namespace Lanritra.Data.Migrations {
    using System.Data.Entity.Migrations;
    
    public partial class assetnocategory : DbMigration {
        public override void Up() {
            DropColumn("dbo.Entities_Asset", "Category");
        }
        
        /// <summary>
        /// Rollback recreates only the column; the dropped category values are not restored.
        /// </summary>
        public override void Down() {
            AddColumn("dbo.Entities_Asset", "Category", c => c.Int(nullable: false));
        }
    }
}
