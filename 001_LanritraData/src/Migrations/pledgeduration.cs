/*
 * Adds a duration to pledge drives, and a shipping charge plus an optional ship-to country to
 * pledge levels, linked by foreign key to dbo.AddressCountries with an index on the link.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class pledgeduration : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(pledgeduration));

        public override void Up()
        {
            AddColumn("dbo.PledgeDrives", "Duration", c => c.Int(nullable: false));
            // decimal(18,2) holds up to 16 digits before the point and 2 after; the column is
            // nullable.
            AddColumn("dbo.PledgeLevels", "ShipCharge", c => c.Decimal(precision: 18, scale: 2));
            // Nullable, so existing levels start with no ship-to country.
            AddColumn("dbo.PledgeLevels", "ShipTo_Id", c => c.Int());
            AddForeignKey("dbo.PledgeLevels", "ShipTo_Id", "dbo.AddressCountries", "Id");
            CreateIndex("dbo.PledgeLevels", "ShipTo_Id");
        }
        
        public override void Down()
        {
            // The index and the foreign key go first because the column cannot be dropped while
            // they still depend on it.
            DropIndex("dbo.PledgeLevels", new[] { "ShipTo_Id" });
            DropForeignKey("dbo.PledgeLevels", "ShipTo_Id", "dbo.AddressCountries");
            DropColumn("dbo.PledgeLevels", "ShipTo_Id");
            DropColumn("dbo.PledgeLevels", "ShipCharge");
            DropColumn("dbo.PledgeDrives", "Duration");
        }

        string IMigrationMetadata.Id
        {
            get { return "201306242304529_pledgeduration"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
