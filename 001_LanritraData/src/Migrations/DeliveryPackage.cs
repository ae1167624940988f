/*
 * Adds delivery billing packages as a subtype table that shares its key with dbo.BillingPackages,
 * adds an IsDefault flag, and seeds data with raw SQL. Up runs in a fixed order: schema first,
 * then making sure a package of each type exists with its subtype row, then marking one package
 * per type as default, then pricing the default storage package. Down removes only the schema, so
 * rows inserted into BillingPackages stay.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class DeliveryPackage : DbMigration
    {
        public override void Up()
        {
            // Id is both the primary key and the foreign key to dbo.BillingPackages, so each
            // delivery row extends exactly one base package row.
            CreateTable(
                "dbo.BillingPackages_DeliveryPackage",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        BaseDelivery = c.Decimal(nullable: false, precision: 18, scale: 2),
                        AmountPerAdditionalDelivery = c.Decimal(nullable: false, precision: 18, scale: 2),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingPackages", t => t.Id)
                .Index(t => t.Id);
            
            // The column is non-nullable, so existing rows start as false. The later update sets
            // one row per type to 1.
            AddColumn("dbo.BillingPackages", "IsDefault", c => c.Boolean(nullable: false));
            
            // Type 0 rows get a storage subtype row and type 1 rows a delivery one. The storage
            // insert adds only ids missing from BillingPackages_StoragePackage, so existing rows
            // are not duplicated.
            Sql(@"
				if not exists (
					select *
					from [dbo].[BillingPackages]
					where type = 0
				)
				BEGIN
					INSERT INTO [dbo].[BillingPackages]
						([Name]
						,[DateCreated]
						,[DateModified]
						,[Amount]
						,[Type]
					)
					VALUES
						('Default Storage Plan'
						,GETUTCDATE()
						,GETUTCDATE()
						,7.99
						,0
					)
				END

				insert into dbo.BillingPackages_StoragePackage
				select id, 0, 0, 0, 0
				from dbo.BillingPackages
				where type = 0
				and id not in (
					select id
					from dbo.BillingPackages_StoragePackage
				)

				if not exists (
					select *
					from [dbo].[BillingPackages]
					where type = 1
				)
					INSERT INTO [dbo].[BillingPackages]
						([Name]
						,[DateCreated]
						,[DateModified]
						,[Amount]
						,[Type]
					)
					VALUES
						('Default Delivery'
						,GETUTCDATE()
						,GETUTCDATE()
						,7.99
						,1
					)
			");
			
			// This insert has no not-in guard. It fills the table created above, which is still
			// empty at this point.
			Sql(@"
				insert into dbo.BillingPackages_DeliveryPackage
				select id, 0, 0
				from dbo.BillingPackages
				where type = 1
			");
			
			// Marks one package per type as default. TOP 1 has no ORDER BY, so the chosen row is
			// whichever one SQL Server returns first for that type.
			Sql(@"
				update bp set isDefault = 1
				from dbo.BillingPackages bp
				where id = (select top 1 id from dbo.BillingPackages bp2 where bp.type = bp2.type)
			");

			// Sets the default storage package to 7.99, with BaseStorage 1024 and 0.1 per
			// additional unit. The two trailing SELECTs only return rows and change nothing.
			Sql(@"
				update bp set Amount = 7.99
				from BillingPackages bp
				where id in (
					SELECT TOP 1 bp.id
					FROM BillingPackages bp, BillingPackages_StoragePackage sp
					where bp.id = sp.id
					and IsDefault = 1
				)

				update sp set BaseStorage = 1024, AmountPerAdditionalStorage = .1
				from BillingPackages_StoragePackage sp
				where id in (
					SELECT TOP 1 bp.id
					FROM BillingPackages bp, BillingPackages_StoragePackage sp
					where bp.id = sp.id
					and IsDefault = 1
				)

				SELECT *
				FROM BillingPackages bp, BillingPackages_DeliveryPackage dp
				where bp.id = dp.id

				SELECT *
				FROM BillingPackages bp, BillingPackages_StoragePackage sp
				where bp.id = sp.id
			");
        }
        
        public override void Down()
        {
            // The foreign key and index are dropped before the table. Seeded BillingPackages rows
            // are not removed.
            DropForeignKey("dbo.BillingPackages_DeliveryPackage", "Id", "dbo.BillingPackages");
            DropIndex("dbo.BillingPackages_DeliveryPackage", new[] { "Id" });
            DropColumn("dbo.BillingPackages", "IsDefault");
            DropTable("dbo.BillingPackages_DeliveryPackage");
        }
    }
}
