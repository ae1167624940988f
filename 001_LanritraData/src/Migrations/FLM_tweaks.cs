/*
 * Reshapes the device and facility schema. X509Key is renamed to X509Keys. The
 * DeviceModelInstitutions join table is replaced by a required Manufacturer_Id foreign key from
 * DeviceModels to Entities_Institution. Facilities gains UID and IsActive, and three columns
 * change nullability. Down runs the same steps in reverse to restore the earlier schema.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class FLM_tweaks : DbMigration
    {
        public override void Up()
        {
            // Up renames the table first and Down renames it back as its last step.
            RenameTable(name: "dbo.X509Key", newName: "X509Keys");
            DropForeignKey("dbo.DeviceModelInstitutions", "DeviceModel_Id", "dbo.DeviceModels");
            DropForeignKey("dbo.DeviceModelInstitutions", "Institution_Id", "dbo.Entities_Institution");
            DropIndex("dbo.DeviceModelInstitutions", new[] { "DeviceModel_Id" });
            DropIndex("dbo.DeviceModelInstitutions", new[] { "Institution_Id" });
            AddColumn("dbo.Facilities", "UID", c => c.String(nullable: false));
            AddColumn("dbo.Facilities", "IsActive", c => c.Boolean(nullable: false));
            // Manufacturer_Id replaces both the join table and the string ManufacturerId on
            // institutions, so each device model now points to one institution.
            AddColumn("dbo.DeviceModels", "Manufacturer_Id", c => c.Int(nullable: false));
            // Address and SerialNumber become nullable, while Auditoriums.Number becomes required.
            AlterColumn("dbo.FacilityAddresses", "Address", c => c.String());
            AlterColumn("dbo.Auditoriums", "Number", c => c.Int(nullable: false));
            AlterColumn("dbo.Devices", "SerialNumber", c => c.String());
            CreateIndex("dbo.DeviceModels", "Manufacturer_Id");
            AddForeignKey("dbo.DeviceModels", "Manufacturer_Id", "dbo.Entities_Institution", "Id");
            // Down re-adds ManufacturerId as a required string but does not refill its values.
            DropColumn("dbo.Entities_Institution", "ManufacturerId");
            DropTable("dbo.DeviceModelInstitutions");
        }
        
        public override void Down()
        {
            CreateTable(
                "dbo.DeviceModelInstitutions",
                c => new
                    {
                        DeviceModel_Id = c.Int(nullable: false),
                        Institution_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.DeviceModel_Id, t.Institution_Id });
            
            AddColumn("dbo.Entities_Institution", "ManufacturerId", c => c.String(nullable: false));
            // The Manufacturer_Id index and foreign key are removed before DropColumn, since the
            // column cannot be dropped while they depend on it.
            DropForeignKey("dbo.DeviceModels", "Manufacturer_Id", "dbo.Entities_Institution");
            DropIndex("dbo.DeviceModels", new[] { "Manufacturer_Id" });
            AlterColumn("dbo.Devices", "SerialNumber", c => c.String(nullable: false));
            AlterColumn("dbo.Auditoriums", "Number", c => c.Int());
            AlterColumn("dbo.FacilityAddresses", "Address", c => c.String(nullable: false));
            DropColumn("dbo.DeviceModels", "Manufacturer_Id");
            DropColumn("dbo.Facilities", "IsActive");
            DropColumn("dbo.Facilities", "UID");
            // The recreated join table gets its indexes before the foreign keys that point to
            // DeviceModels and Entities_Institution.
            CreateIndex("dbo.DeviceModelInstitutions", "Institution_Id");
            CreateIndex("dbo.DeviceModelInstitutions", "DeviceModel_Id");
            AddForeignKey("dbo.DeviceModelInstitutions", "Institution_Id", "dbo.Entities_Institution", "Id");
            AddForeignKey("dbo.DeviceModelInstitutions", "DeviceModel_Id", "dbo.DeviceModels", "Id");
            RenameTable(name: "dbo.X509Keys", newName: "X509Key");
        }
    }
}
