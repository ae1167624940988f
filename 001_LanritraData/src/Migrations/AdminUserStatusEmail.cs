/*
 * Adds a required integer Status and an optional string InviteeEmail to dbo.EntityAdmins; Down
 * drops both in the reverse order of adding.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AdminUserStatusEmail : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.EntityAdmins", "Status", c => c.Int(nullable: false));
            AddColumn("dbo.EntityAdmins", "InviteeEmail", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.EntityAdmins", "InviteeEmail");
            DropColumn("dbo.EntityAdmins", "Status");
        }
    }
}
