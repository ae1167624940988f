/*
 * Lets access control list entries exist without an entity and replaces the single ExpirationDate
 * with separate access and invite expiry dates plus an invitee email. Up sets Status to 2 on every
 * row. Down deletes entity-less rows, restores the old columns and resets Status to 0.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class diff : DbMigration
    {
        public override void Up()
        {
            // The index on Entity_Id is dropped and recreated around the column change, since SQL
            // Server will not alter a column that an index depends on.
            DropIndex("dbo.AccessControlListEntries", new[] { "Entity_Id" });
            AlterColumn("dbo.AccessControlListEntries", "Entity_Id", c => c.Int());
            CreateIndex("dbo.AccessControlListEntries", "Entity_Id");
            AddColumn("dbo.AccessControlListEntries", "DateAccessExpires", c => c.DateTimeOffset(precision: 7));
            AddColumn("dbo.AccessControlListEntries", "InviteeEmail", c => c.String());
            AddColumn("dbo.AccessControlListEntries", "DateInviteExpires", c => c.DateTimeOffset(precision: 7));
            // Values in ExpirationDate are not copied into the new date columns before the drop.
            DropColumn("dbo.AccessControlListEntries", "ExpirationDate");
			Sql(@"
				UPDATE dbo.AccessControlListEntries SET Status = 2
			");
		}
        
        public override void Down()
        {
			// Rows with no entity are removed first, or making Entity_Id non-nullable further down
			// would fail.
			Sql("DELETE dbo.AccessControlListEntries WHERE Entity_Id IS NULL");
            AddColumn("dbo.AccessControlListEntries", "ExpirationDate", c => c.DateTimeOffset(precision: 7));
            DropColumn("dbo.AccessControlListEntries", "DateInviteExpires");
            DropColumn("dbo.AccessControlListEntries", "InviteeEmail");
            DropColumn("dbo.AccessControlListEntries", "DateAccessExpires");
            // The same drop and recreate order as in Up is needed here around the nullability
            // change.
            DropIndex("dbo.AccessControlListEntries", new[] { "Entity_Id" });
            AlterColumn("dbo.AccessControlListEntries", "Entity_Id", c => c.Int(nullable: false));
            CreateIndex("dbo.AccessControlListEntries", "Entity_Id");
			Sql(@"
				UPDATE dbo.AccessControlListEntries SET Status = 0
			");
		}
	}
}
