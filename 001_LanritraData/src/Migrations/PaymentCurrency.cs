/*
 * Adds a required three-character currency code to every payment, sets existing rows to 'USD', and
 * links the code to dbo.Currencies.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PaymentCurrency : DbMigration
    {
        public override void Up()
        {
            // The column starts nullable so existing rows can take it, and it is made required
            // only after the backfill.
            AddColumn("dbo.Payments", "Currency_Id", c => c.String(nullable: true, maxLength: 3, fixedLength: true, unicode: false));

            Sql(@"
                UPDATE [dbo].[Payments] SET Currency_Id = 'USD'
");

            AlterColumn("dbo.Payments", "Currency_Id", c => c.String(nullable: false, maxLength: 3, fixedLength: true, unicode: false));

            CreateIndex("dbo.Payments", "Currency_Id");
            // The foreign key needs a Currencies row with Id 'USD', because every payment row now
            // holds that code.
            AddForeignKey("dbo.Payments", "Currency_Id", "dbo.Currencies", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.Payments", "Currency_Id", "dbo.Currencies");
            DropIndex("dbo.Payments", new[] { "Currency_Id" });
            DropColumn("dbo.Payments", "Currency_Id");
        }
    }
}
