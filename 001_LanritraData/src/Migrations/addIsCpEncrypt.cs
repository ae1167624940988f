/*
 * Adds the non-null bool column IsCpEncrypt to Permission, and drops it with its values on
 * rollback.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;

    public partial class addIsCpEncrypt : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Permission", "IsCpEncrypt", c => c.Boolean(nullable: false));
        }

        public override void Down()
        {
            DropColumn("dbo.Permission", "IsCpEncrypt");
        }
    }
}
