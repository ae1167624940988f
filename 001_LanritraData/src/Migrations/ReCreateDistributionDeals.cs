/*
 * Builds the database schema for licenses and distribution deals as an Entity Framework code-first
 * migration. Up creates the two main tables first and then five link tables that pair deals and
 * licenses with each other, with channels and with cities. Down undoes this by dropping the
 * foreign keys, then the indexes, then the tables. Up needs dbo.Users, dbo.Currencies,
 * dbo.Channels, dbo.AddressCities, dbo.Entities_Institution and dbo.Entities_Project to exist
 * already, because the foreign keys point at them and Down leaves them in place.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ReCreateDistributionDeals : DbMigration
    {
        /// <summary>
        /// Table order matters here: dbo.Licenses and dbo.DistributionDeals must exist before any
        /// link table that points at them, or adding those foreign keys would fail.
        /// </summary>
        public override void Up()
        {
            // Price is a nullable decimal(18,2), so a license may have no price, and a value such
            // as 1234.5 is stored as 1234.50. Only Created, EarliestPublish and StatusChanged must
            // be set among the datetimeoffset(7) columns. Currency_Code is a fixed three-character
            // non-Unicode column, so a shorter code is padded to three characters. Creator_Id is
            // required, but StatusChangedBy_Id, Institution_Id and ExpectedTotalViewers may be
            // null.
            CreateTable("dbo.Licenses",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Created = c.DateTimeOffset(nullable: false, precision: 7),
                        Price = c.Decimal(precision: 18, scale: 2),
                        EarliestPublish = c.DateTimeOffset(nullable: false, precision: 7),
                        LatestPublish = c.DateTimeOffset(precision: 7),
                        IsRecordedBroadcast = c.Boolean(nullable: false),
                        ExpectedTotalViewers = c.Double(),
                        CategoryOrdinal = c.Short(nullable: false),
                        Notes = c.String(),
                        StatusChanged = c.DateTimeOffset(nullable: false, precision: 7),
                        Institution_Id = c.Int(),
                        Currency_Code = c.String(maxLength: 3, fixedLength: true, unicode: false),
                        Creator_Id = c.Int(nullable: false),
                        StatusChangedBy_Id = c.Int(),
                        Project_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Entities_Institution", t => t.Institution_Id)
                .ForeignKey("dbo.Currencies", t => t.Currency_Code)
                .ForeignKey("dbo.Users", t => t.Creator_Id)
                .ForeignKey("dbo.Users", t => t.StatusChangedBy_Id)
                .ForeignKey("dbo.Entities_Project", t => t.Project_Id)
                .Index(t => t.Institution_Id)
                .Index(t => t.Currency_Code)
                .Index(t => t.Creator_Id)
                .Index(t => t.StatusChangedBy_Id)
                .Index(t => t.Project_Id);
            
            // Unlike dbo.Licenses, Price is required here. A deal has no currency column, and its
            // institution link is the nullable Distributor_Id. As in dbo.Licenses, Creator_Id and
            // StatusChangedBy_Id are two separate foreign keys to dbo.Users.
            CreateTable("dbo.DistributionDeals",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(),
                        Price = c.Decimal(nullable: false, precision: 18, scale: 2),
                        Created = c.DateTimeOffset(nullable: false, precision: 7),
                        Started = c.DateTimeOffset(precision: 7),
                        IsActive = c.Boolean(nullable: false),
                        StatusOrdinal = c.Int(nullable: false),
                        Modified = c.DateTimeOffset(nullable: false, precision: 7),
                        StatusChanged = c.DateTimeOffset(nullable: false, precision: 7),
                        Distributor_Id = c.Int(),
                        Creator_Id = c.Int(nullable: false),
                        StatusChangedBy_Id = c.Int(),
                        Project_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Entities_Institution", t => t.Distributor_Id)
                .ForeignKey("dbo.Users", t => t.Creator_Id)
                .ForeignKey("dbo.Users", t => t.StatusChangedBy_Id)
                .ForeignKey("dbo.Entities_Project", t => t.Project_Id)
                .Index(t => t.Distributor_Id)
                .Index(t => t.Creator_Id)
                .Index(t => t.StatusChangedBy_Id)
                .Index(t => t.Project_Id);
            
            // Many-to-many link between deals and licenses. The composite primary key allows each
            // deal and license pair only once, and cascade delete removes the link rows when
            // either the deal or the license is deleted.
            CreateTable(
                "dbo.DistributionDealLicenses",
                c => new
                    {
                        DistributionDeal_Id = c.Int(nullable: false),
                        License_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.DistributionDeal_Id, t.License_Id })
                .ForeignKey("dbo.DistributionDeals", t => t.DistributionDeal_Id, cascadeDelete: true)
                .ForeignKey("dbo.Licenses", t => t.License_Id, cascadeDelete: true)
                .Index(t => t.DistributionDeal_Id)
                .Index(t => t.License_Id);
            
            // Links channels to deals with the same pattern: a composite key against duplicate
            // pairs, cascade delete from both sides, and one index per column for lookups from
            // either end.
            CreateTable(
                "dbo.ChannelDistributionDeals",
                c => new
                    {
                        Channel_Id = c.Int(nullable: false),
                        DistributionDeal_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Channel_Id, t.DistributionDeal_Id })
                .ForeignKey("dbo.Channels", t => t.Channel_Id, cascadeDelete: true)
                .ForeignKey("dbo.DistributionDeals", t => t.DistributionDeal_Id, cascadeDelete: true)
                .Index(t => t.Channel_Id)
                .Index(t => t.DistributionDeal_Id);
            
            // Links channels to licenses. Deleting a channel or a license removes only the
            // matching rows here, not the other entity.
            CreateTable(
                "dbo.ChannelLicenses",
                c => new
                    {
                        Channel_Id = c.Int(nullable: false),
                        License_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Channel_Id, t.License_Id })
                .ForeignKey("dbo.Channels", t => t.Channel_Id, cascadeDelete: true)
                .ForeignKey("dbo.Licenses", t => t.License_Id, cascadeDelete: true)
                .Index(t => t.Channel_Id)
                .Index(t => t.License_Id);
            
            // Links cities to deals. Because both keys are part of the primary key, neither column
            // can be null.
            CreateTable(
                "dbo.AddressCityDistributionDeals",
                c => new
                    {
                        AddressCity_Id = c.Int(nullable: false),
                        DistributionDeal_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.AddressCity_Id, t.DistributionDeal_Id })
                .ForeignKey("dbo.AddressCities", t => t.AddressCity_Id, cascadeDelete: true)
                .ForeignKey("dbo.DistributionDeals", t => t.DistributionDeal_Id, cascadeDelete: true)
                .Index(t => t.AddressCity_Id)
                .Index(t => t.DistributionDeal_Id);
            
            // Links cities to licenses, the last of the five link tables.
            CreateTable(
                "dbo.AddressCityLicenses",
                c => new
                    {
                        AddressCity_Id = c.Int(nullable: false),
                        License_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.AddressCity_Id, t.License_Id })
                .ForeignKey("dbo.AddressCities", t => t.AddressCity_Id, cascadeDelete: true)
                .ForeignKey("dbo.Licenses", t => t.License_Id, cascadeDelete: true)
                .Index(t => t.AddressCity_Id)
                .Index(t => t.License_Id);
        }
        
        /// <summary>
        /// Reverses Up in three stages: first every foreign key this migration added, then every
        /// index, then every table. Referenced tables such as dbo.Users, dbo.Channels and
        /// dbo.AddressCities are left untouched.
        /// </summary>
        public override void Down()
        {
            // Each call names the table, the column and the referenced table, so the constraint is
            // found by the same pairing that Up used to create it.
            DropForeignKey("dbo.AddressCityLicenses", "License_Id", "dbo.Licenses");
            DropForeignKey("dbo.AddressCityLicenses", "AddressCity_Id", "dbo.AddressCities");
            DropForeignKey("dbo.AddressCityDistributionDeals", "DistributionDeal_Id", "dbo.DistributionDeals");
            DropForeignKey("dbo.AddressCityDistributionDeals", "AddressCity_Id", "dbo.AddressCities");
            // Foreign keys from the two main tables to dbo.Entities_Project, dbo.Users,
            // dbo.Currencies and dbo.Entities_Institution are dropped here too. Those referenced
            // tables outlive the migration, so their constraints must go before the tables holding
            // them can be dropped.
            DropForeignKey("dbo.Licenses", "Project_Id", "dbo.Entities_Project");
            DropForeignKey("dbo.DistributionDeals", "Project_Id", "dbo.Entities_Project");
            DropForeignKey("dbo.Licenses", "StatusChangedBy_Id", "dbo.Users");
            DropForeignKey("dbo.Licenses", "Creator_Id", "dbo.Users");
            DropForeignKey("dbo.DistributionDeals", "StatusChangedBy_Id", "dbo.Users");
            DropForeignKey("dbo.DistributionDeals", "Creator_Id", "dbo.Users");
            DropForeignKey("dbo.Licenses", "Currency_Code", "dbo.Currencies");
            DropForeignKey("dbo.ChannelLicenses", "License_Id", "dbo.Licenses");
            DropForeignKey("dbo.ChannelLicenses", "Channel_Id", "dbo.Channels");
            DropForeignKey("dbo.ChannelDistributionDeals", "DistributionDeal_Id", "dbo.DistributionDeals");
            DropForeignKey("dbo.ChannelDistributionDeals", "Channel_Id", "dbo.Channels");
            DropForeignKey("dbo.DistributionDealLicenses", "License_Id", "dbo.Licenses");
            DropForeignKey("dbo.DistributionDealLicenses", "DistributionDeal_Id", "dbo.DistributionDeals");
            DropForeignKey("dbo.Licenses", "Institution_Id", "dbo.Entities_Institution");
            DropForeignKey("dbo.DistributionDeals", "Distributor_Id", "dbo.Entities_Institution");
            // Every index created in Up is dropped by its table and single-column list. This list
            // has to match Up; a name that Up never created would make the rollback fail.
            DropIndex("dbo.AddressCityLicenses", new[] { "License_Id" });
            DropIndex("dbo.AddressCityLicenses", new[] { "AddressCity_Id" });
            DropIndex("dbo.AddressCityDistributionDeals", new[] { "DistributionDeal_Id" });
            DropIndex("dbo.AddressCityDistributionDeals", new[] { "AddressCity_Id" });
            DropIndex("dbo.Licenses", new[] { "Project_Id" });
            DropIndex("dbo.DistributionDeals", new[] { "Project_Id" });
            DropIndex("dbo.Licenses", new[] { "StatusChangedBy_Id" });
            DropIndex("dbo.Licenses", new[] { "Creator_Id" });
            DropIndex("dbo.DistributionDeals", new[] { "StatusChangedBy_Id" });
            DropIndex("dbo.DistributionDeals", new[] { "Creator_Id" });
            DropIndex("dbo.Licenses", new[] { "Currency_Code" });
            DropIndex("dbo.ChannelLicenses", new[] { "License_Id" });
            DropIndex("dbo.ChannelLicenses", new[] { "Channel_Id" });
            DropIndex("dbo.ChannelDistributionDeals", new[] { "DistributionDeal_Id" });
            DropIndex("dbo.ChannelDistributionDeals", new[] { "Channel_Id" });
            DropIndex("dbo.DistributionDealLicenses", new[] { "License_Id" });
            DropIndex("dbo.DistributionDealLicenses", new[] { "DistributionDeal_Id" });
            DropIndex("dbo.Licenses", new[] { "Institution_Id" });
            DropIndex("dbo.DistributionDeals", new[] { "Distributor_Id" });
            // Link tables are dropped before dbo.DistributionDeals and dbo.Licenses, matching the
            // reverse of the creation order in Up.
            DropTable("dbo.AddressCityLicenses");
            DropTable("dbo.AddressCityDistributionDeals");
            DropTable("dbo.ChannelLicenses");
            DropTable("dbo.ChannelDistributionDeals");
            DropTable("dbo.DistributionDealLicenses");
            // All constraints between these tables are already gone at this point, so the two main
            // tables can be dropped last, in either order.
            DropTable("dbo.DistributionDeals");
            DropTable("dbo.Licenses");
        }
    }
}
