/*
 * Moves a payment-method status onto the shared PaymentMethods table. Up fills it from the
 * bank-account and receiving-account tables that share each row's Id, then drops the bank-account
 * copy. Down restores that copy from the shared column.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class PaymentMethodStatus : DbMigration
    {
        public override void Up()
        {
            // The column starts nullable so existing rows can accept it before any values are
            // copied in.
            AddColumn("dbo.PaymentMethods", "Status", c => c.Int());
            Sql("UPDATE pm SET Status = b.Status FROM PaymentMethods pm INNER JOIN PaymentMethods_BankAccount b ON pm.Id = b.Id");
            // Receiving accounts hold the value under BankStatus, not Status.
            Sql("UPDATE pm SET Status = b.BankStatus FROM PaymentMethods pm INNER JOIN PaymentMethods_ReceivingAccount b ON pm.Id = b.Id");
            // Rows matched by neither join get 1, so the next step's NOT NULL change does not
            // fail.
            Sql("UPDATE PaymentMethods SET Status = 1 WHERE Status IS NULL");
            AlterColumn("dbo.PaymentMethods", "Status", c => c.Int(nullable: false));
            DropColumn("dbo.PaymentMethods_BankAccount", "Status");
        }
        
        public override void Down()
        {
            // The restored column is filled from the shared values before they are dropped.
            AddColumn("dbo.PaymentMethods_BankAccount", "Status", c => c.Int(nullable: false));
            // Each bank-account row takes the value of the shared row with the same Id.
            Sql("UPDATE b SET Status = pm.Status FROM PaymentMethods_BankAccount b INNER JOIN PaymentMethods pm ON pm.Id = b.Id");
            DropColumn("dbo.PaymentMethods", "Status");
        }
    }
}
