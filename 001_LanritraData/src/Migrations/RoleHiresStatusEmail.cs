namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class RoleHiresStatusEmail : DbMigration
    {
        /// <summary>
        /// Replaces the IsHired flag with Status and InviteeEmail, and sets every existing hire to
        /// status 2.
        /// </summary>
        public override void Up()
        {
            // Status is added as nullable first, so existing rows can be filled before NOT NULL is
            // enforced.
            AddColumn("dbo.RoleHires", "Status", c => c.Int());
            AddColumn("dbo.RoleHires", "InviteeEmail", c => c.String());
            DropColumn("dbo.RoleHires", "IsHired");
			Sql(@"
				UPDATE dbo.RoleHires SET Status = 2
			");

			AlterColumn("dbo.RoleHires", "Status", c => c.Int(nullable: false));
			// This is necessary to fix up the older database records after a change that switched
			// admins from Role Hires to Entity Admins
			Sql(@"
				UPDATE dbo.EntityAdmins SET Status = 2 WHERE User_Id is Not NULL
			");
		}

		/// <summary>
		/// Existing hires come back with IsHired = 1, whatever their status was.
		/// </summary>
		public override void Down()
        {
            DropColumn("dbo.RoleHires", "InviteeEmail");
            DropColumn("dbo.RoleHires", "Status");
            AddColumn("dbo.RoleHires", "IsHired", c => c.Boolean());
			Sql(@"
				UPDATE dbo.RoleHires SET IsHired = 1
			");
            AlterColumn("dbo.RoleHires", "IsHired", c => c.Boolean(nullable: false));
		}
    }
}
