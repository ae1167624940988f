/*
 * Adds a required integer Type column to Roles. Down removes the column and its values.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class roletype : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Roles", "Type", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Roles", "Type");
        }
    }
}
