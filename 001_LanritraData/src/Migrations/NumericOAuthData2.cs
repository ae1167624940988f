/*
 * Replaces nValue with a persisted computed column that is derived from Value.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class NumericOAuthData2 : DbMigration
    {
        public override void Up()
        {
            DropColumn("dbo.OAuthExtraDatas", "nValue");
            // Numeric text such as '42' gives 42; other text, or a number too large for bigint,
            // gives NULL.
            Sql("ALTER TABLE dbo.OAuthExtraDatas ADD nValue AS (case when isnumeric([Value])=1 then TRY_CONVERT(bigint,[Value]) end) PERSISTED");
        }
        
        public override void Down()
        {
        }
    }
}
