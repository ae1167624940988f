/*
 * Removes the Description column from Keywords on upgrade; Down adds it back as a required string
 * without restoring earlier values.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class keyword1 : DbMigration
    {
        public override void Up()
        {
            DropColumn("dbo.Keywords", "Description");
        }
        
        public override void Down()
        {
            AddColumn("dbo.Keywords", "Description", c => c.String(nullable: false));
        }
    }
}
