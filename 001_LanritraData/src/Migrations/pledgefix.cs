/*
 * Extends dbo.Pledges with an amount, two required string columns and a required link to
 * dbo.PledgeDrives, and makes PledgeLevel_Id optional. Up adds the columns, then changes the level
 * column, then wires the drive key. Down undoes these steps, removing indexes and the key before
 * the columns they cover.
 */
namespace Lanritra.Data.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class pledgefix : DbMigration {
        public override void Up() {
            // Precision 18 with scale 2 keeps two decimal places, e.g. 1234.50.
            AddColumn("dbo.Pledges", "Amount", c => c.Decimal(nullable: false, precision: 18, scale: 2));
            AddColumn("dbo.Pledges", "BalancedDebitUri", c => c.String(nullable: false));
            AddColumn("dbo.Pledges", "BalancedTransactionNumber", c => c.String(nullable: false));
            AddColumn("dbo.Pledges", "PledgeDrive_Id", c => c.Int(nullable: false));
            // The index is dropped and rebuilt around the change to nullable so it does not block
            // the column alteration.
            DropIndex("dbo.Pledges", new[] { "PledgeLevel_Id" });
            AlterColumn("dbo.Pledges", "PledgeLevel_Id", c => c.Int());
            CreateIndex("dbo.Pledges", "PledgeLevel_Id");
            // Without cascade delete, deleting a drive that still has pledges is refused instead
            // of removing them.
            AddForeignKey("dbo.Pledges", "PledgeDrive_Id", "dbo.PledgeDrives", "Id", cascadeDelete: false);
            CreateIndex("dbo.Pledges", "PledgeDrive_Id");
        }
        
        public override void Down() {
            DropIndex("dbo.Pledges", new[] { "PledgeLevel_Id" });
            DropIndex("dbo.Pledges", new[] { "PledgeDrive_Id" });
            DropForeignKey("dbo.Pledges", "PledgeDrive_Id", "dbo.PledgeDrives");
            // Any pledge with a null level blocks this return to non-nullable.
            AlterColumn("dbo.Pledges", "PledgeLevel_Id", c => c.Int(nullable: false));
            DropColumn("dbo.Pledges", "PledgeDrive_Id");
            DropColumn("dbo.Pledges", "BalancedTransactionNumber");
            DropColumn("dbo.Pledges", "BalancedDebitUri");
            DropColumn("dbo.Pledges", "Amount");
            CreateIndex("dbo.Pledges", "PledgeLevel_Id");
        }
    }
}
