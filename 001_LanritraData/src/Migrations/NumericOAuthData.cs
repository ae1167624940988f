/*
 * Adds a nullable bigint nValue column to dbo.OAuthExtraDatas, and Down drops it again.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class NumericOAuthData : DbMigration
    {
        public override void Up()
        {
            // Existing rows start out with NULL.
            AddColumn("dbo.OAuthExtraDatas", "nValue", c => c.Long());
        }
        
        public override void Down()
        {
            DropColumn("dbo.OAuthExtraDatas", "nValue");
        }
    }
}
