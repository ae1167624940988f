/*
 * Defines an Entity Framework 6 migration that creates the dbo.Applications table and a
 * dbo.Applications_UnionBondApplication table sharing its key, and removes both again. Up builds
 * the base table first because the second table's Id references it. Down takes everything apart in
 * the reverse order. The tables named in the foreign keys (Entities, Users, AccessControlLists and
 * Collections) must already exist when Up runs, or creating the constraints fails.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Resources;
    
    public sealed partial class Application : DbMigration
    {
        /// <summary>
        /// Resource lookup tied to this class. The other part of the class reads its "Target" entry
        /// for IMigrationMetadata.Target, which Entity Framework treats as the model state once
        /// this migration has been applied.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(Application));
        
        /// <summary>
        /// Each foreign key column also gets its own index, so joins and lookups on Recipient,
        /// Applicant, Creator and Permissions do not scan the whole table.
        /// </summary>
        public override void Up()
        {
            // Anniversary is filled by the server with GETUTCDATE() only when an insert omits it.
            // Creation, change and deletion dates may be null, while every other column except Discriminator
            // must be set.
            CreateTable(
                "dbo.Applications",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Anniversary = c.DateTimeOffset(nullable: false, precision: 7, defaultValueSql: "GETUTCDATE()"),
                        Recipient_Id = c.Int(nullable: false),
                        Applicant_Id = c.Int(nullable: false),
                        Creator_Id = c.Int(nullable: false),
                        DateCreated = c.DateTimeOffset(precision: 7),
                        DateLastModified = c.DateTimeOffset(precision: 7),
                        DateDeleted = c.DateTimeOffset(precision: 7),
                        Permissions_Id = c.Int(nullable: false),
                        Discriminator = c.String(maxLength: 128),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Entities", t => t.Recipient_Id)
                .ForeignKey("dbo.Entities", t => t.Applicant_Id)
                .ForeignKey("dbo.Users", t => t.Creator_Id)
                .ForeignKey("dbo.AccessControlLists", t => t.Permissions_Id)
                .Index(t => t.Recipient_Id)
                .Index(t => t.Applicant_Id)
                .Index(t => t.Creator_Id)
                .Index(t => t.Permissions_Id);
            
            // Id here is both the primary key and a foreign key to dbo.Applications.Id, so each
            // row extends exactly one Applications row with the same Id. The three collection
            // columns are nullable, so a row may exist with none of them linked.
            CreateTable(
                "dbo.Applications_UnionBondApplication",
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
        
        /// <summary>
        /// Undoes Up in reverse: first the foreign keys, then the indexes, then the tables.
        /// Dropping the constraints first means no table is still referenced by a constraint when
        /// DropTable runs.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.Applications_UnionBondApplication", "IncDocsCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Applications_UnionBondApplication", "ShootingScheduleCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Applications_UnionBondApplication", "DistributionContractCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Applications_UnionBondApplication", "Id", "dbo.Applications");
            DropForeignKey("dbo.Applications", "Permissions_Id", "dbo.AccessControlLists");
            DropForeignKey("dbo.Applications", "Creator_Id", "dbo.Users");
            DropForeignKey("dbo.Applications", "Applicant_Id", "dbo.Entities");
            DropForeignKey("dbo.Applications", "Recipient_Id", "dbo.Entities");
            DropIndex("dbo.Applications_UnionBondApplication", new[] { "IncDocsCollection_Id" });
            DropIndex("dbo.Applications_UnionBondApplication", new[] { "ShootingScheduleCollection_Id" });
            DropIndex("dbo.Applications_UnionBondApplication", new[] { "DistributionContractCollection_Id" });
            DropIndex("dbo.Applications_UnionBondApplication", new[] { "Id" });
            DropIndex("dbo.Applications", new[] { "Permissions_Id" });
            DropIndex("dbo.Applications", new[] { "Creator_Id" });
            DropIndex("dbo.Applications", new[] { "Applicant_Id" });
            DropIndex("dbo.Applications", new[] { "Recipient_Id" });
            // The dependent table goes before dbo.Applications, the reverse of the order in which
            // Up created them.
            DropTable("dbo.Applications_UnionBondApplication");
            DropTable("dbo.Applications");
        }
    }
}
