/*
 * Replaces the two-column link table between facilities and theater delivery services with one
 * that adds a nullable Default flag and a DateModified time, keeping every existing link. Up
 * builds the new table, copies the rows across and then drops the old table. Down rebuilds the old
 * table, copies the pairs back and drops the new one, which loses the Default and DateModified
 * values.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TheaterDeliveryServiceFacilities : DbMigration
    {
        public override void Up()
        {
            // The old table's keys and indexes are dropped first, but the table itself is dropped
            // only after its rows have been copied.
            DropForeignKey("dbo.FacilityTheaterDeliveryServices", "Facility_Id", "dbo.Facilities");
            DropForeignKey("dbo.FacilityTheaterDeliveryServices", "TheaterDeliveryService_Id", "dbo.Services_TheaterDeliveryService");
            DropIndex("dbo.FacilityTheaterDeliveryServices", new[] { "Facility_Id" });
            DropIndex("dbo.FacilityTheaterDeliveryServices", new[] { "TheaterDeliveryService_Id" });
            // The composite key on both ids keeps each facility and service pair unique, so the
            // old rows can be copied in unchanged.
            CreateTable(
                "dbo.TheaterDeliveryServiceFacilities",
                c => new
                    {
                        TheaterDeliveryServiceId = c.Int(nullable: false),
                        FacilityId = c.Int(nullable: false),
                        Default = c.Boolean(),
                        DateModified = c.DateTimeOffset(nullable: false, precision: 7),
                    })
                .PrimaryKey(t => new { t.TheaterDeliveryServiceId, t.FacilityId })
                .ForeignKey("dbo.Services_TheaterDeliveryService", t => t.TheaterDeliveryServiceId)
                .ForeignKey("dbo.Facilities", t => t.FacilityId)
                .Index(t => t.TheaterDeliveryServiceId)
                .Index(t => t.FacilityId);
            
            // This runs after CreateTable and before DropTable, while the old rows still exist.
            // Default stays null, and DateModified is set to the current UTC time for each copied
            // link.
            Sql(@"
INSERT INTO dbo.TheaterDeliveryServiceFacilities
	(FacilityId, TheaterDeliveryServiceId, DateModified)
SELECT Facility_Id, TheaterDeliveryService_Id, GETUTCDATE()
FROM dbo.FacilityTheaterDeliveryServices
				");
            
            DropTable("dbo.FacilityTheaterDeliveryServices");
        }
        
        public override void Down()
        {
            // This recreates the old table's structure and copies the links stored in the new table
            // back into it before the new table is dropped.
            CreateTable(
                "dbo.FacilityTheaterDeliveryServices",
                c => new
                    {
                        Facility_Id = c.Int(nullable: false),
                        TheaterDeliveryService_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Facility_Id, t.TheaterDeliveryService_Id });
            
            Sql(@"
INSERT INTO dbo.FacilityTheaterDeliveryServices
	(Facility_Id, TheaterDeliveryService_Id)
SELECT FacilityId, TheaterDeliveryServiceId
FROM dbo.TheaterDeliveryServiceFacilities
				");
            
            // The new table's keys and indexes go first, so the table can be dropped once its rows
            // have been copied out.
            DropForeignKey("dbo.TheaterDeliveryServiceFacilities", "FacilityId", "dbo.Facilities");
            DropForeignKey("dbo.TheaterDeliveryServiceFacilities", "TheaterDeliveryServiceId", "dbo.Services_TheaterDeliveryService");
            DropIndex("dbo.TheaterDeliveryServiceFacilities", new[] { "FacilityId" });
            DropIndex("dbo.TheaterDeliveryServiceFacilities", new[] { "TheaterDeliveryServiceId" });
            DropTable("dbo.TheaterDeliveryServiceFacilities");
            // Indexes and foreign keys are added back to the old table only now, after its rows
            // are in place.
            CreateIndex("dbo.FacilityTheaterDeliveryServices", "TheaterDeliveryService_Id");
            CreateIndex("dbo.FacilityTheaterDeliveryServices", "Facility_Id");
            AddForeignKey("dbo.FacilityTheaterDeliveryServices", "TheaterDeliveryService_Id", "dbo.Services_TheaterDeliveryService", "Id");
            AddForeignKey("dbo.FacilityTheaterDeliveryServices", "Facility_Id", "dbo.Facilities", "Id");
        }
    }
}
