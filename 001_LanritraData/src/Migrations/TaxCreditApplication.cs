/*
 * Creates dbo.Applications_TaxCreditApplication. Each of its rows extends a dbo.Applications row
 * by sharing its Id and can link to up to three dbo.Collections rows. Down removes the table
 * again.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TaxCreditApplication : DbMigration
    {
        public override void Up()
        {
            // Id is not an identity column. Its value must be the Id of an existing
            // dbo.Applications row, which the first foreign key enforces, so that base row has to
            // be inserted first. The three collection references are nullable, so a row may point
            // to none of them.
            CreateTable(
                "dbo.Applications_TaxCreditApplication",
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
            // Down reverses Up: the foreign key constraints are dropped first, then the indexes on
            // the same columns, and the table itself last.
            DropForeignKey("dbo.Applications_TaxCreditApplication", "IncDocsCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Applications_TaxCreditApplication", "ShootingScheduleCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Applications_TaxCreditApplication", "DistributionContractCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Applications_TaxCreditApplication", "Id", "dbo.Applications");
            DropIndex("dbo.Applications_TaxCreditApplication", new[] { "IncDocsCollection_Id" });
            DropIndex("dbo.Applications_TaxCreditApplication", new[] { "ShootingScheduleCollection_Id" });
            DropIndex("dbo.Applications_TaxCreditApplication", new[] { "DistributionContractCollection_Id" });
            DropIndex("dbo.Applications_TaxCreditApplication", new[] { "Id" });
            DropTable("dbo.Applications_TaxCreditApplication");
        }
    }
}
