namespace Lanritra.Data.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Builders;
    using System.Data.Entity.Migrations.Model;
    
    public sealed partial class EnlargeSourceKey1 : DbMigration {
        public override void Up() {
            AlterColumn("dbo.Entities", "SourceKey", c => c.String(maxLength: 255));
        }
        
        public override void Down() {
            Sql("UPDATE dbo.Entities SET SourceKey = LEFT(SourceKey,14)");
            AlterColumn("dbo.Entities", "SourceKey", c => c.String(maxLength: 14));
        }
    }
}
