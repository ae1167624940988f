/*
 * Replaces the license and distribution-deal schema with direct links from projects to channels
 * and address cities, plus representation fields on projects. Up removes constraints and indexes
 * first, builds the new link tables and project columns, and drops the old tables last. Down runs
 * the same steps in reverse: it recreates the old tables with keys only, removes the new
 * structures, then restores indexes and constraints. Rows held in the dropped tables are not
 * copied anywhere, so a round trip through Up and Down leaves the restored tables empty.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class DeleteBrokenLicenses : DbMigration
    {
        /// <summary>
        /// Every foreign key that touches the six tables dropped at the end of this method is
        /// removed first. This includes the key on Licenses.DistributionDeal_Id, which points at
        /// another table due to be dropped.
        /// </summary>
        public override void Up()
        {
            // The two columns of each link table are handled as a pair. The key on Channel_Id and
            // the key on DistributionDeal_Id are both dropped before the table goes.
            DropForeignKey("dbo.ChannelDistributionDeals", "Channel_Id", "dbo.Channels");
            DropForeignKey("dbo.ChannelDistributionDeals", "DistributionDeal_Id", "dbo.DistributionDeals");
            DropForeignKey("dbo.DistributionDeals", "Project_Id", "dbo.Entities_Project");
            DropForeignKey("dbo.DistributionDeals", "Distributor_Id", "dbo.Entities_Institution");
            DropForeignKey("dbo.Licenses", "Institution_Id", "dbo.Entities_Institution");
            DropForeignKey("dbo.Licenses", "User_Id", "dbo.Users");
            DropForeignKey("dbo.Licenses", "Currency_Code", "dbo.Currencies");
            DropForeignKey("dbo.ChannelLicenses", "Channel_Id", "dbo.Channels");
            DropForeignKey("dbo.ChannelLicenses", "License_Id", "dbo.Licenses");
            DropForeignKey("dbo.DistributionDeals", "DocumentationCollection_Id", "dbo.Collections");
            // Licenses references DistributionDeals, so this constraint must be gone before
            // DistributionDeals can be dropped, whatever order the DropTable calls run in.
            DropForeignKey("dbo.Licenses", "DistributionDeal_Id", "dbo.DistributionDeals");
            DropForeignKey("dbo.DistributionDeals", "MarketingMaterialsCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.AddressCityDistributionDeals", "AddressCity_Id", "dbo.AddressCities");
            DropForeignKey("dbo.AddressCityDistributionDeals", "DistributionDeal_Id", "dbo.DistributionDeals");
            DropForeignKey("dbo.AddressCityLicenses", "AddressCity_Id", "dbo.AddressCities");
            DropForeignKey("dbo.AddressCityLicenses", "License_Id", "dbo.Licenses");
            // Indexes are dropped only after the foreign keys above. There is one DropIndex for
            // each foreign key column dropped there, sixteen in all.
            DropIndex("dbo.ChannelDistributionDeals", new[] { "Channel_Id" });
            DropIndex("dbo.ChannelDistributionDeals", new[] { "DistributionDeal_Id" });
            DropIndex("dbo.DistributionDeals", new[] { "Project_Id" });
            DropIndex("dbo.DistributionDeals", new[] { "Distributor_Id" });
            DropIndex("dbo.Licenses", new[] { "Institution_Id" });
            DropIndex("dbo.Licenses", new[] { "User_Id" });
            DropIndex("dbo.Licenses", new[] { "Currency_Code" });
            DropIndex("dbo.ChannelLicenses", new[] { "Channel_Id" });
            DropIndex("dbo.ChannelLicenses", new[] { "License_Id" });
            DropIndex("dbo.DistributionDeals", new[] { "DocumentationCollection_Id" });
            DropIndex("dbo.Licenses", new[] { "DistributionDeal_Id" });
            DropIndex("dbo.DistributionDeals", new[] { "MarketingMaterialsCollection_Id" });
            DropIndex("dbo.AddressCityDistributionDeals", new[] { "AddressCity_Id" });
            DropIndex("dbo.AddressCityDistributionDeals", new[] { "DistributionDeal_Id" });
            DropIndex("dbo.AddressCityLicenses", new[] { "AddressCity_Id" });
            DropIndex("dbo.AddressCityLicenses", new[] { "License_Id" });
            
            // This join table links channels directly to projects. Its composite primary key
            // allows each (Channel_Id, Project_Id) pair only once. Through cascadeDelete, deleting
            // a channel or a project also removes its link rows.
            CreateTable(
                "dbo.ChannelProjects",
                c => new
                    {
                        Channel_Id = c.Int(nullable: false),
                        Project_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Channel_Id, t.Project_Id })
                .ForeignKey("dbo.Channels", t => t.Channel_Id, cascadeDelete: true)
                .ForeignKey("dbo.Entities_Project", t => t.Project_Id, cascadeDelete: true)
                .Index(t => t.Channel_Id)
                .Index(t => t.Project_Id);
            
            // This table has the same shape as ChannelProjects but pairs address cities with
            // projects. It uses the same composite key, the same cascade on both sides and one
            // index per column.
            CreateTable(
                "dbo.AddressCityProjects",
                c => new
                    {
                        AddressCity_Id = c.Int(nullable: false),
                        Project_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.AddressCity_Id, t.Project_Id })
                .ForeignKey("dbo.AddressCities", t => t.AddressCity_Id, cascadeDelete: true)
                .ForeignKey("dbo.Entities_Project", t => t.Project_Id, cascadeDelete: true)
                .Index(t => t.AddressCity_Id)
                .Index(t => t.Project_Id);
            
            // c.Int() with no arguments makes the column nullable, so existing project rows get
            // NULL. The foreign key added below therefore does not fail on current data.
            AddColumn("dbo.Entities_Project", "RepresentationSetBy_Id", c => c.Int());
            // Precision 7 gives datetimeoffset(7), which stores fractional seconds to 100
            // nanoseconds along with the UTC offset. Both date columns are nullable, so existing
            // projects start without a representation period.
            AddColumn("dbo.Entities_Project", "DateRepresentationStarts", c => c.DateTimeOffset(precision: 7));
            AddColumn("dbo.Entities_Project", "DateRepresentationEnds", c => c.DateTimeOffset(precision: 7));
            CreateIndex("dbo.Entities_Project", "RepresentationSetBy_Id");
            // No cascadeDelete is passed, so deleting a user still referenced by
            // RepresentationSetBy_Id is rejected rather than clearing the projects.
            AddForeignKey("dbo.Entities_Project", "RepresentationSetBy_Id", "dbo.Users", "Id");
            // The tables are dropped last, after no constraint points at them any more. Any
            // licenses and deals they held are discarded here.
            DropTable("dbo.ChannelDistributionDeals");
            DropTable("dbo.ChannelLicenses");
            DropTable("dbo.AddressCityDistributionDeals");
            DropTable("dbo.AddressCityLicenses");
            DropTable("dbo.DistributionDeals");
            DropTable("dbo.Licenses");
        }
        
        /// <summary>
        /// Reverses Up. The old tables are recreated first with columns and primary keys only, then
        /// the new link tables and project columns are removed. Indexes and foreign keys on the old
        /// tables are added back at the end, once every referenced table exists again.
        /// </summary>
        public override void Down()
        {
            // Currency_Code is declared as fixed length 3 and non-unicode, which yields char(3).
            // It must match Currencies.Code for the constraint added later. The recreated table is
            // empty, so its non-nullable columns cause no failure.
            CreateTable(
                "dbo.Licenses",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Institution_Id = c.Int(nullable: false),
                        LicenseType = c.Short(nullable: false),
                        LegalNoticeAndTerms = c.String(),
                        Price = c.Decimal(nullable: false, precision: 18, scale: 2),
                        Volumes = c.Int(nullable: false),
                        User_Id = c.Int(nullable: false),
                        Currency_Code = c.String(nullable: false, maxLength: 3, fixedLength: true, unicode: false),
                        DistributionDeal_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Distributor_Id and Institution_Id are the only nullable columns here. Institution_Id
            // gets neither an index nor a foreign key later in this method.
            CreateTable(
                "dbo.DistributionDeals",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Notes = c.String(nullable: false),
                        AddressCountriesForDistribution = c.String(nullable: false),
                        Project_Id = c.Int(nullable: false),
                        AtmospherePrice = c.Decimal(nullable: false, precision: 18, scale: 2),
                        DocumentationCollection_Id = c.Int(nullable: false),
                        MarketingMaterialsCollection_Id = c.Int(nullable: false),
                        Distributor_Id = c.Int(),
                        Institution_Id = c.Int(),
                    })
                .PrimaryKey(t => t.Id);
            
            // Each link table is recreated with just its composite key. Its indexes and cascading
            // foreign keys are added further down.
            CreateTable(
                "dbo.AddressCityLicenses",
                c => new
                    {
                        AddressCity_Id = c.Int(nullable: false),
                        License_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.AddressCity_Id, t.License_Id });
            
            CreateTable(
                "dbo.AddressCityDistributionDeals",
                c => new
                    {
                        AddressCity_Id = c.Int(nullable: false),
                        DistributionDeal_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.AddressCity_Id, t.DistributionDeal_Id });
            
            CreateTable(
                "dbo.ChannelLicenses",
                c => new
                    {
                        Channel_Id = c.Int(nullable: false),
                        License_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Channel_Id, t.License_Id });
            
            CreateTable(
                "dbo.ChannelDistributionDeals",
                c => new
                    {
                        Channel_Id = c.Int(nullable: false),
                        DistributionDeal_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Channel_Id, t.DistributionDeal_Id });
            
            // The project's foreign key and the link tables' foreign keys are dropped before their
            // indexes and columns. Otherwise the columns would still be referenced by constraints.
            DropForeignKey("dbo.Entities_Project", "RepresentationSetBy_Id", "dbo.Users");
            DropForeignKey("dbo.AddressCityProjects", "Project_Id", "dbo.Entities_Project");
            DropForeignKey("dbo.AddressCityProjects", "AddressCity_Id", "dbo.AddressCities");
            DropForeignKey("dbo.ChannelProjects", "Project_Id", "dbo.Entities_Project");
            DropForeignKey("dbo.ChannelProjects", "Channel_Id", "dbo.Channels");
            DropIndex("dbo.Entities_Project", new[] { "RepresentationSetBy_Id" });
            DropIndex("dbo.AddressCityProjects", new[] { "Project_Id" });
            DropIndex("dbo.AddressCityProjects", new[] { "AddressCity_Id" });
            DropIndex("dbo.ChannelProjects", new[] { "Project_Id" });
            DropIndex("dbo.ChannelProjects", new[] { "Channel_Id" });
            // The representation columns are dropped only after the foreign key and index on
            // RepresentationSetBy_Id are gone. Any values stored in them are lost.
            DropColumn("dbo.Entities_Project", "DateRepresentationEnds");
            DropColumn("dbo.Entities_Project", "DateRepresentationStarts");
            DropColumn("dbo.Entities_Project", "RepresentationSetBy_Id");
            DropTable("dbo.AddressCityProjects");
            DropTable("dbo.ChannelProjects");
            // Each index from Up's DropIndex list is recreated, sixteen in all, before the foreign
            // keys that use those columns.
            CreateIndex("dbo.AddressCityLicenses", "License_Id");
            CreateIndex("dbo.AddressCityLicenses", "AddressCity_Id");
            CreateIndex("dbo.AddressCityDistributionDeals", "DistributionDeal_Id");
            CreateIndex("dbo.AddressCityDistributionDeals", "AddressCity_Id");
            CreateIndex("dbo.DistributionDeals", "MarketingMaterialsCollection_Id");
            CreateIndex("dbo.Licenses", "DistributionDeal_Id");
            CreateIndex("dbo.DistributionDeals", "DocumentationCollection_Id");
            CreateIndex("dbo.ChannelLicenses", "License_Id");
            CreateIndex("dbo.ChannelLicenses", "Channel_Id");
            CreateIndex("dbo.Licenses", "Currency_Code");
            CreateIndex("dbo.Licenses", "User_Id");
            CreateIndex("dbo.Licenses", "Institution_Id");
            CreateIndex("dbo.DistributionDeals", "Distributor_Id");
            CreateIndex("dbo.DistributionDeals", "Project_Id");
            CreateIndex("dbo.ChannelDistributionDeals", "DistributionDeal_Id");
            CreateIndex("dbo.ChannelDistributionDeals", "Channel_Id");
            // Foreign keys on the link tables are restored with cascadeDelete. Removing a license,
            // deal, city or channel again removes its link rows.
            AddForeignKey("dbo.AddressCityLicenses", "License_Id", "dbo.Licenses", "Id", cascadeDelete: true);
            AddForeignKey("dbo.AddressCityLicenses", "AddressCity_Id", "dbo.AddressCities", "Id", cascadeDelete: true);
            AddForeignKey("dbo.AddressCityDistributionDeals", "DistributionDeal_Id", "dbo.DistributionDeals", "Id", cascadeDelete: true);
            AddForeignKey("dbo.AddressCityDistributionDeals", "AddressCity_Id", "dbo.AddressCities", "Id", cascadeDelete: true);
            AddForeignKey("dbo.DistributionDeals", "MarketingMaterialsCollection_Id", "dbo.Collections", "Id");
            // This key has no cascade. A deal that still has licenses cannot be deleted until
            // those licenses are removed.
            AddForeignKey("dbo.Licenses", "DistributionDeal_Id", "dbo.DistributionDeals", "Id");
            AddForeignKey("dbo.DistributionDeals", "DocumentationCollection_Id", "dbo.Collections", "Id");
            AddForeignKey("dbo.ChannelLicenses", "License_Id", "dbo.Licenses", "Id", cascadeDelete: true);
            AddForeignKey("dbo.ChannelLicenses", "Channel_Id", "dbo.Channels", "Id", cascadeDelete: true);
            // This key references Currencies by its Code column rather than Id, matching the
            // char(3) column created above.
            AddForeignKey("dbo.Licenses", "Currency_Code", "dbo.Currencies", "Code");
            AddForeignKey("dbo.Licenses", "User_Id", "dbo.Users", "Id");
            AddForeignKey("dbo.Licenses", "Institution_Id", "dbo.Entities_Institution", "Id");
            AddForeignKey("dbo.DistributionDeals", "Distributor_Id", "dbo.Entities_Institution", "Id");
            AddForeignKey("dbo.DistributionDeals", "Project_Id", "dbo.Entities_Project", "Id");
            // The last pair of constraints restores ChannelDistributionDeals. This completes the
            // sixteen foreign keys that Up dropped, so Down ends on the schema that Up started
            // from.
            AddForeignKey("dbo.ChannelDistributionDeals", "DistributionDeal_Id", "dbo.DistributionDeals", "Id", cascadeDelete: true);
            AddForeignKey("dbo.ChannelDistributionDeals", "Channel_Id", "dbo.Channels", "Id", cascadeDelete: true);
        }
    }
}
