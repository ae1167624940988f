/*
 * Adds a verification timestamp and a required creator reference to dbo.RoleHires. The creator
 * column is added nullable, filled in, then made non-nullable, and only then given its key and
 * index, so existing rows never break the constraint.
 */
namespace Lanritra.Data.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class rolehireverify : DbMigration {
        public override void Up() {
            AddColumn("dbo.RoleHires", "DateVerified", c => c.DateTimeOffset());
            AddColumn("dbo.RoleHires", "Creator_Id", c => c.Int(nullable: true));

            // Every existing row gets the same creator id, so the foreign key below holds only if
            // that user row exists.
            Sql("UPDATE dbo.RoleHires SET Creator_Id = 2");
            AlterColumn("dbo.RoleHires", "Creator_Id", c => c.Int(nullable: false));

            AddForeignKey("dbo.RoleHires", "Creator_Id", "dbo.Users", "Id", cascadeDelete: false);
            CreateIndex("dbo.RoleHires", "Creator_Id");
        }
        
        public override void Down() {
            DropIndex("dbo.RoleHires", new[] { "Creator_Id" });
            DropForeignKey("dbo.RoleHires", "Creator_Id", "dbo.Users");
            DropColumn("dbo.RoleHires", "Creator_Id");
            DropColumn("dbo.RoleHires", "DateVerified");
        }
    }
}
