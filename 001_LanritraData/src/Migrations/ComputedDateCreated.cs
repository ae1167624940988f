/*
 * Gives eight DateCreated columns a database default of GETUTCDATE(), so SQL Server fills in the
 * current UTC time when an insert leaves the column out. Both steps keep every column
 * non-nullable. Down restores the same types without the default.
 */
using System;
using System.Data.Entity.Migrations;

namespace Lanritra.Data.Migrations
{
    public partial class ComputedDateCreated : DbMigration
    {
        public override void Up()
        {
            // PledgeDrives and Users keep plain DateTime. The other six are DateTimeOffset(7), and
            // SQL Server converts the datetime from GETUTCDATE() into them with a +00:00 offset.
            AlterColumn("dbo.PledgeDrives", "DateCreated", c => c.DateTime(nullable: false, defaultValueSql: "GETUTCDATE()"));
            AlterColumn("dbo.Users", "DateCreated", c => c.DateTime(nullable: false, defaultValueSql: "GETUTCDATE()"));
            AlterColumn("dbo.Entities", "DateCreated", c => c.DateTimeOffset(nullable: false, precision: 7, defaultValueSql: "GETUTCDATE()"));
            AlterColumn("dbo.Collections", "DateCreated", c => c.DateTimeOffset(nullable: false, precision: 7, defaultValueSql: "GETUTCDATE()"));
            AlterColumn("dbo.OAuthExtraDatas", "DateCreated", c => c.DateTimeOffset(nullable: false, precision: 7, defaultValueSql: "GETUTCDATE()"));
            AlterColumn("dbo.RoleHires", "DateCreated", c => c.DateTimeOffset(nullable: false, precision: 7, defaultValueSql: "GETUTCDATE()"));
            AlterColumn("dbo.InstitutionMemberships", "DateCreated", c => c.DateTimeOffset(nullable: false, precision: 7, defaultValueSql: "GETUTCDATE()"));
            AlterColumn("dbo.Polls", "DateCreated", c => c.DateTimeOffset(nullable: false, precision: 7, defaultValueSql: "GETUTCDATE()"));
        }
        
        /// <summary>
        /// Re-declaring each column without defaultValueSql removes the default. Rows already
        /// stored keep their values.
        /// </summary>
        public override void Down()
        {
            AlterColumn("dbo.Polls", "DateCreated", c => c.DateTimeOffset(nullable: false, precision: 7));
            AlterColumn("dbo.InstitutionMemberships", "DateCreated", c => c.DateTimeOffset(nullable: false, precision: 7));
            AlterColumn("dbo.RoleHires", "DateCreated", c => c.DateTimeOffset(nullable: false, precision: 7));
            AlterColumn("dbo.OAuthExtraDatas", "DateCreated", c => c.DateTimeOffset(nullable: false, precision: 7));
            AlterColumn("dbo.Collections", "DateCreated", c => c.DateTimeOffset(nullable: false, precision: 7));
            AlterColumn("dbo.Entities", "DateCreated", c => c.DateTimeOffset(nullable: false, precision: 7));
            AlterColumn("dbo.Users", "DateCreated", c => c.DateTime(nullable: false));
            AlterColumn("dbo.PledgeDrives", "DateCreated", c => c.DateTime(nullable: false));
        }
    }
}
