/*
 * Moves the non-null DateModified column from Entities_Asset to Entities, copying values between
 * rows with the same Id, and moves it back on downgrade.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class EntityModificationDates : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Entities", "DateModified", c => c.DateTimeOffset(nullable: false, precision: 7));
            // Must run between adding and dropping, or the values are lost; Entities rows lacking
            // a matching Id in Entities_Asset keep the column's initial value.
            Sql("UPDATE dbo.Entities SET DateModified = q.DateModified FROM dbo.Entities_Asset q where dbo.Entities.Id = q.Id");
            DropColumn("dbo.Entities_Asset", "DateModified");
        }
        
        public override void Down()
        {
            DropIndex("dbo.Entities", "IX_DateDeleted");
            AddColumn("dbo.Entities_Asset", "DateModified", c => c.DateTimeOffset(nullable: false, precision: 7));
            Sql("UPDATE dbo.Entities_Asset SET DateModified = q.DateModified FROM dbo.Entities q where dbo.Entities_Asset.Id = q.Id");
            DropColumn("dbo.Entities", "DateModified");
        }
    }
}
