/*
 * Adds the table holding investment-specific data for applications. Each row is keyed one-to-one
 * on a row in dbo.Applications and can link to up to three document collections. Up builds the
 * table with its keys and indexes, and Down removes them in reverse so the schema returns to its
 * prior state.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InvestmentApplication : DbMigration
    {
        public override void Up()
        {
            // Id has no identity, so each row takes its key from an existing dbo.Applications row,
            // and that row must exist first. The three collection columns are nullable, so any of
            // them may be left unset.
            CreateTable(
                "dbo.Applications_InvestmentApplication",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        DistributionContractCollection_Id = c.Int(),
                        ShootingScheduleCollection_Id = c.Int(),
                        IncDocsCollection_Id = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Applications", t => t.Id)
                .ForeignKey("dbo.Collections", t => t.DistributionContractCollection_Id)
                .ForeignKey("dbo.Collections", t => t.ShootingScheduleCollection_Id)
                .ForeignKey("dbo.Collections", t => t.IncDocsCollection_Id)
                .Index(t => t.Id)
                .Index(t => t.DistributionContractCollection_Id)
                .Index(t => t.ShootingScheduleCollection_Id)
                .Index(t => t.IncDocsCollection_Id);
            
        }
        
        public override void Down()
        {
            // Foreign keys go first, then indexes, then the table, reversing what Up added.
            DropForeignKey("dbo.Applications_InvestmentApplication", "IncDocsCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Applications_InvestmentApplication", "ShootingScheduleCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Applications_InvestmentApplication", "DistributionContractCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Applications_InvestmentApplication", "Id", "dbo.Applications");
            DropIndex("dbo.Applications_InvestmentApplication", new[] { "IncDocsCollection_Id" });
            DropIndex("dbo.Applications_InvestmentApplication", new[] { "ShootingScheduleCollection_Id" });
            DropIndex("dbo.Applications_InvestmentApplication", new[] { "DistributionContractCollection_Id" });
            DropIndex("dbo.Applications_InvestmentApplication", new[] { "Id" });
            // Dropping the table deletes any investment data stored in it.
            DropTable("dbo.Applications_InvestmentApplication");
        }
    }
}
