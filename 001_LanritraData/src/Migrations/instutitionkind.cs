/*
 * Moves an institution's type out of a single column on Entities_Institution into the
 * InstitutionKinds table, keyed by institution and type. Down undoes this and puts the column
 * back.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class instutitionkind : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                "dbo.InstitutionKinds",
                c => new
                    {
                        InstitutionId = c.Int(nullable: false),
                        InstitutionType = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.InstitutionId, t.InstitutionType })
                .ForeignKey("dbo.Entities_Institution", t => t.InstitutionId)
                .Index(t => t.InstitutionId);
            
            // This column is dropped without its values being copied into InstitutionKinds.
            DropColumn("dbo.Entities_Institution", "InstitutionType");
        }
        
        public override void Down()
        {
            AddColumn("dbo.Entities_Institution", "InstitutionType", c => c.Int(nullable: false));
            // The index and foreign key are removed before the table they belong to, so Up is
            // undone in reverse order.
            DropIndex("dbo.InstitutionKinds", new[] { "InstitutionId" });
            DropForeignKey("dbo.InstitutionKinds", "InstitutionId", "dbo.Entities_Institution");
            DropTable("dbo.InstitutionKinds");
        }
    }
}
