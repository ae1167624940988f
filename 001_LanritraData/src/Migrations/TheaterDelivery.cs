/*
 * Adds the theater-delivery schema to the database and removes it again, using the Entity
 * Framework migration API. Up creates tables for facilities and their addresses, auditoriums,
 * devices and device models, keys, KDMs, five many-to-many join tables, and two tables that extend
 * existing base tables. Up also adds address and parent columns to existing tables, copies the old
 * address values into the new columns, and drops the old ones. Down undoes this in reverse:
 * foreign keys first, then indexes, then columns and tables. The class's other partial declaration
 * supplies the migration Id and the stored target model.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TheaterDelivery : DbMigration
    {
        /// <summary>
        /// Applies the migration. The data copy near the end must stay between the AddColumn calls
        /// for the new columns and the DropColumn calls for the old ones.
        /// </summary>
        public override void Up()
        {
            // Both foreign keys are non-nullable, so every address row needs an existing facility
            // and city. Facility_Id has no unique constraint, so the schema allows several
            // addresses for one facility.
            CreateTable(
                "dbo.FacilityAddresses",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        StreetAddress = c.String(nullable: false),
                        Suite = c.String(),
                        PostalCode = c.String(),
                        City_Id = c.Int(nullable: false),
                        Facility_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Facilities", t => t.Facility_Id)
                .ForeignKey("dbo.AddressCities", t => t.City_Id)
                .Index(t => t.Facility_Id)
                .Index(t => t.City_Id);
            
            // Circuit_Id references the base table dbo.Entities rather than a derived table, so
            // the key of any entity row meets the constraint.
            CreateTable(
                "dbo.Facilities",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false),
                        Telephone = c.String(),
                        Fax = c.String(),
                        Circuit_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Entities", t => t.Circuit_Id)
                .Index(t => t.Circuit_Id);
            
            // TransferTimeMinutes is a nullable int, so an auditorium can have no transfer time.
            // Facility_Id is required, so each auditorium belongs to exactly one facility.
            CreateTable(
                "dbo.Auditoriums",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TransferTimeMinutes = c.Int(),
                        Name = c.String(nullable: false),
                        Facility_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Facilities", t => t.Facility_Id)
                .Index(t => t.Facility_Id);
            
            // Auditorium_Id is nullable, so a device can be stored before it is placed in an
            // auditorium. Model_Id is required.
            CreateTable(
                "dbo.Devices",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        VendorId = c.String(nullable: false),
                        LegacySerialNumber = c.String(nullable: false),
                        Auditorium_Id = c.Int(),
                        Model_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.DeviceModels", t => t.Model_Id)
                .ForeignKey("dbo.Auditoriums", t => t.Auditorium_Id)
                .Index(t => t.Model_Id)
                .Index(t => t.Auditorium_Id);
            
            // Holds only a required name. Devices and institutions reference it through
            // Devices.Model_Id and the DeviceModelInstitutions join table.
            CreateTable(
                "dbo.DeviceModels",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // c.String() with no maximum length maps to nvarchar(max) on SQL Server. This table is
            // linked to devices and KDMs only through the join tables created below.
            CreateTable(
                "dbo.X509Key",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        PublicKeyBase64 = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Same layout as dbo.X509Key. The KDM is kept as base64 text in a required, unbounded
            // string column.
            CreateTable(
                "dbo.KDMs",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        KdmBase64 = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Many-to-many join table. The composite primary key lets each model–institution pair
            // appear only once. The separate single-column indexes support lookups from either
            // side.
            CreateTable(
                "dbo.DeviceModelInstitutions",
                c => new
                    {
                        DeviceModel_Id = c.Int(nullable: false),
                        Institution_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.DeviceModel_Id, t.Institution_Id })
                .ForeignKey("dbo.DeviceModels", t => t.DeviceModel_Id)
                .ForeignKey("dbo.Entities_Institution", t => t.Institution_Id)
                .Index(t => t.DeviceModel_Id)
                .Index(t => t.Institution_Id);
            
            // Links KDMs to keys many-to-many. Both columns are required, and the pair is the
            // primary key.
            CreateTable(
                "dbo.KDMX509Key",
                c => new
                    {
                        KDM_Id = c.Int(nullable: false),
                        X509Key_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.KDM_Id, t.X509Key_Id })
                .ForeignKey("dbo.KDMs", t => t.KDM_Id)
                .ForeignKey("dbo.X509Key", t => t.X509Key_Id)
                .Index(t => t.KDM_Id)
                .Index(t => t.X509Key_Id);
            
            // Links devices to keys many-to-many, with the same key and index layout as
            // dbo.KDMX509Key.
            CreateTable(
                "dbo.DeviceX509Key",
                c => new
                    {
                        Device_Id = c.Int(nullable: false),
                        X509Key_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Device_Id, t.X509Key_Id })
                .ForeignKey("dbo.Devices", t => t.Device_Id)
                .ForeignKey("dbo.X509Key", t => t.X509Key_Id)
                .Index(t => t.Device_Id)
                .Index(t => t.X509Key_Id);
            
            // Links delivery services to DCPs. The composite key lists the service column first,
            // while the next join table lists the facility first. Any code that relies on key
            // column order must follow each table's own order.
            CreateTable(
                "dbo.TheaterDeliveryServiceDCPs",
                c => new
                    {
                        TheaterDeliveryService_Id = c.Int(nullable: false),
                        DCP_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.TheaterDeliveryService_Id, t.DCP_Id })
                .ForeignKey("dbo.Services_TheaterDeliveryService", t => t.TheaterDeliveryService_Id)
                .ForeignKey("dbo.Entities_DCP", t => t.DCP_Id)
                .Index(t => t.TheaterDeliveryService_Id)
                .Index(t => t.DCP_Id);
            
            // Links facilities to delivery services many-to-many.
            CreateTable(
                "dbo.TheaterDeliveryServiceFacilityServices",
                c => new
                    {
                        Facility_Id = c.Int(nullable: false),
                        TheaterDeliveryService_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Facility_Id, t.TheaterDeliveryService_Id })
                .ForeignKey("dbo.Facilities", t => t.Facility_Id)
                .ForeignKey("dbo.Services_TheaterDeliveryService", t => t.TheaterDeliveryService_Id)
                .Index(t => t.Facility_Id)
                .Index(t => t.TheaterDeliveryService_Id);
            
            // Id is not an identity column, and it is both the primary key and a foreign key to
            // dbo.Services. A row here therefore extends a dbo.Services row with the same Id, and
            // that base row must be inserted first. The two LimitDates columns are nullable
            // DateTimeOffset values with precision 7, which stores fractions of a second to seven
            // digits.
            CreateTable(
                "dbo.Services_TheaterDeliveryService",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        ProjectionistDocuments_Id = c.Int(),
                        LimitDatesStart = c.DateTimeOffset(precision: 7),
                        LimitDatesEnd = c.DateTimeOffset(precision: 7),
                        StatusStr = c.String(nullable: false),
                        Role = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Services", t => t.Id)
                .ForeignKey("dbo.Collections", t => t.ProjectionistDocuments_Id)
                .Index(t => t.Id)
                .Index(t => t.ProjectionistDocuments_Id);
            
            // Extends dbo.Entities_Asset in the same way: the Id is shared with the asset row, and
            // no other columns are added.
            CreateTable(
                "dbo.Entities_DCP",
                c => new
                    {
                        Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Entities_Asset", t => t.Id)
                .Index(t => t.Id);
            
            // Adds the new address columns as nullable, so existing institution rows can take them
            // before the copy below fills them in.
            AddColumn("dbo.Entities_Institution", "Suite", c => c.String());
            AddColumn("dbo.Entities_Institution", "PostalCode", c => c.String());
            AddColumn("dbo.Entities_Institution", "ManufacturerId", c => c.String(nullable: false));
            // Adds the same two nullable columns for persons; they are filled from AptNumber and
            // ZipCode below.
            AddColumn("dbo.Entities_Person", "Suite", c => c.String());
            AddColumn("dbo.Entities_Person", "PostalCode", c => c.String());
            // Parent_Id is nullable, so existing collections keep no parent. The index is created
            // before the foreign key to dbo.Entities_Asset is added.
            AddColumn("dbo.Collections", "Parent_Id", c => c.Int());
            CreateIndex("dbo.Collections", "Parent_Id");
            AddForeignKey("dbo.Collections", "Parent_Id", "dbo.Entities_Asset", "Id");
            // Copies each institution's old values into the new columns in one statement. For
            // example, a row with SuiteNumber '4' and ZipCode '1000' ends up with Suite '4' and
            // PostalCode '1000'. If this ran after the DropColumn calls below, the values would be
            // lost.
            Sql("UPDATE dbo.Entities_Institution SET Suite = SuiteNumber, PostalCode = ZipCode");
            // For persons, the source for Suite is AptNumber, not SuiteNumber.
            Sql("UPDATE dbo.Entities_Person SET Suite = AptNumber, PostalCode = ZipCode");
            // The old columns are dropped only after both UPDATE statements have copied their
            // values.
            DropColumn("dbo.Entities_Institution", "SuiteNumber");
            DropColumn("dbo.Entities_Institution", "ZipCode");
            DropColumn("dbo.Entities_Person", "AptNumber");
            DropColumn("dbo.Entities_Person", "ZipCode");
        }
        
        /// <summary>
        /// Reverts the migration. The database refuses to drop a table that a foreign key still
        /// references, or a column that an index still covers. For that reason, constraints go
        /// first, then indexes, then columns, then tables.
        /// </summary>
        public override void Down()
        {
            // Re-adds the old address columns as nullable strings, matching the columns Up
            // dropped.
            AddColumn("dbo.Entities_Person", "ZipCode", c => c.String());
            AddColumn("dbo.Entities_Person", "AptNumber", c => c.String());
            AddColumn("dbo.Entities_Institution", "ZipCode", c => c.String());
            AddColumn("dbo.Entities_Institution", "SuiteNumber", c => c.String());
            // Removes every foreign key that Up created, including those on existing tables,
            // before any index or table is dropped.
            DropForeignKey("dbo.Entities_DCP", "Id", "dbo.Entities_Asset");
            DropForeignKey("dbo.Services_TheaterDeliveryService", "ProjectionistDocuments_Id", "dbo.Collections");
            DropForeignKey("dbo.Services_TheaterDeliveryService", "Id", "dbo.Services");
            DropForeignKey("dbo.Facilities", "Circuit_Id", "dbo.Entities");
            DropForeignKey("dbo.Collections", "Parent_Id", "dbo.Entities_Asset");
            DropForeignKey("dbo.FacilityAddresses", "City_Id", "dbo.AddressCities");
            DropForeignKey("dbo.TheaterDeliveryServiceFacilityServices", "TheaterDeliveryService_Id", "dbo.Services_TheaterDeliveryService");
            DropForeignKey("dbo.TheaterDeliveryServiceFacilityServices", "Facility_Id", "dbo.Facilities");
            DropForeignKey("dbo.TheaterDeliveryServiceDCPs", "DCP_Id", "dbo.Entities_DCP");
            DropForeignKey("dbo.TheaterDeliveryServiceDCPs", "TheaterDeliveryService_Id", "dbo.Services_TheaterDeliveryService");
            DropForeignKey("dbo.Auditoriums", "Facility_Id", "dbo.Facilities");
            DropForeignKey("dbo.Devices", "Auditorium_Id", "dbo.Auditoriums");
            DropForeignKey("dbo.DeviceX509Key", "X509Key_Id", "dbo.X509Key");
            DropForeignKey("dbo.DeviceX509Key", "Device_Id", "dbo.Devices");
            DropForeignKey("dbo.KDMX509Key", "X509Key_Id", "dbo.X509Key");
            DropForeignKey("dbo.KDMX509Key", "KDM_Id", "dbo.KDMs");
            DropForeignKey("dbo.DeviceModelInstitutions", "Institution_Id", "dbo.Entities_Institution");
            DropForeignKey("dbo.DeviceModelInstitutions", "DeviceModel_Id", "dbo.DeviceModels");
            DropForeignKey("dbo.Devices", "Model_Id", "dbo.DeviceModels");
            DropForeignKey("dbo.FacilityAddresses", "Facility_Id", "dbo.Facilities");
            // Drops every index from Up's Index and CreateIndex calls, so the columns and tables
            // they cover can be removed afterwards.
            DropIndex("dbo.Entities_DCP", new[] { "Id" });
            DropIndex("dbo.Services_TheaterDeliveryService", new[] { "ProjectionistDocuments_Id" });
            DropIndex("dbo.Services_TheaterDeliveryService", new[] { "Id" });
            DropIndex("dbo.TheaterDeliveryServiceFacilityServices", new[] { "TheaterDeliveryService_Id" });
            DropIndex("dbo.TheaterDeliveryServiceFacilityServices", new[] { "Facility_Id" });
            DropIndex("dbo.TheaterDeliveryServiceDCPs", new[] { "DCP_Id" });
            DropIndex("dbo.TheaterDeliveryServiceDCPs", new[] { "TheaterDeliveryService_Id" });
            DropIndex("dbo.DeviceX509Key", new[] { "X509Key_Id" });
            DropIndex("dbo.DeviceX509Key", new[] { "Device_Id" });
            DropIndex("dbo.KDMX509Key", new[] { "X509Key_Id" });
            DropIndex("dbo.KDMX509Key", new[] { "KDM_Id" });
            DropIndex("dbo.DeviceModelInstitutions", new[] { "Institution_Id" });
            DropIndex("dbo.DeviceModelInstitutions", new[] { "DeviceModel_Id" });
            DropIndex("dbo.Devices", new[] { "Auditorium_Id" });
            DropIndex("dbo.Devices", new[] { "Model_Id" });
            DropIndex("dbo.Auditoriums", new[] { "Facility_Id" });
            DropIndex("dbo.Facilities", new[] { "Circuit_Id" });
            DropIndex("dbo.FacilityAddresses", new[] { "City_Id" });
            DropIndex("dbo.FacilityAddresses", new[] { "Facility_Id" });
            DropIndex("dbo.Collections", new[] { "Parent_Id" });
            // Removes the columns that Up added to the existing tables dbo.Collections,
            // dbo.Entities_Person and dbo.Entities_Institution.
            DropColumn("dbo.Collections", "Parent_Id");
            DropColumn("dbo.Entities_Person", "PostalCode");
            DropColumn("dbo.Entities_Person", "Suite");
            DropColumn("dbo.Entities_Institution", "ManufacturerId");
            DropColumn("dbo.Entities_Institution", "PostalCode");
            DropColumn("dbo.Entities_Institution", "Suite");
            // Drops the fourteen tables that Up created. No foreign keys remain between them at
            // this point, so the drop order is not restricted by references.
            DropTable("dbo.Entities_DCP");
            DropTable("dbo.Services_TheaterDeliveryService");
            DropTable("dbo.TheaterDeliveryServiceFacilityServices");
            DropTable("dbo.TheaterDeliveryServiceDCPs");
            DropTable("dbo.DeviceX509Key");
            DropTable("dbo.KDMX509Key");
            DropTable("dbo.DeviceModelInstitutions");
            DropTable("dbo.KDMs");
            DropTable("dbo.X509Key");
            DropTable("dbo.DeviceModels");
            DropTable("dbo.Devices");
            DropTable("dbo.Auditoriums");
            DropTable("dbo.Facilities");
            DropTable("dbo.FacilityAddresses");
        }
    }
}
