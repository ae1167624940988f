/*
 * Migration whose Up and Down are both empty, so applying or reverting it changes no schema.
 */
using System.Data.Entity.Migrations;

namespace Lanritra.Data.Migrations
{
    public sealed partial class Merge : DbMigration
    {
        public override void Up()
        {
        }
        
        public override void Down()
        {
        }
    }
}
