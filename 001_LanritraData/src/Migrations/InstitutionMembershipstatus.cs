/*
 * Adds a membership status and an invitee email to institution memberships. Up gives every
 * existing row status 2 before making the column required, and Down drops both columns.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InstitutionMembershipstatus : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.InstitutionMemberships", "Status", c => c.Int());
            AddColumn("dbo.InstitutionMemberships", "InviteeEmail", c => c.String());
            // The column is created nullable, filled here, and only then made non-nullable,
            // because existing rows would otherwise block the change.
            Sql(@"
				UPDATE dbo.InstitutionMemberships SET Status = 2
			");
            // We don't use the default of Pending otherwise we can't distinguish
            // between accepted and deleted users.
            AlterColumn("dbo.InstitutionMemberships", "Status", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            // Dropping the columns discards the stored statuses and invitee emails.
            DropColumn("dbo.InstitutionMemberships", "InviteeEmail");
            DropColumn("dbo.InstitutionMemberships", "Status");
        }
    }
}
