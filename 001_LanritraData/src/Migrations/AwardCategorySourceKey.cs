/*
 * Adds a nullable SourceKey text column of up to 255 characters to dbo.AwardCategories. Down drops
 * the column and its values.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AwardCategorySourceKey : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.AwardCategories", "SourceKey", c => c.String(maxLength: 255));
        }
        
        public override void Down()
        {
            DropColumn("dbo.AwardCategories", "SourceKey");
        }
    }
}
