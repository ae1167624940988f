/*
 * Adds required Name and Description text columns to the PledgeLevels table on Up, and Down drops
 * both again in reverse order, losing whatever values they held.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class pledge : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.PledgeLevels", "Name", c => c.String(nullable: false));
            AddColumn("dbo.PledgeLevels", "Description", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.PledgeLevels", "Description");
            DropColumn("dbo.PledgeLevels", "Name");
        }
    }
}
