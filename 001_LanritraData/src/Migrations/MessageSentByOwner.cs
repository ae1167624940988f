/*
 * Adds a required Boolean SentByOwner column to dbo.Messages; Down drops it, losing its values.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class MessageSentByOwner : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Messages", "SentByOwner", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Messages", "SentByOwner");
        }
    }
}
