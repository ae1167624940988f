namespace Lanritra.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed class LicenseDistributor : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(LicenseDistributor));

        public override void Up()
        {
            AddColumn("dbo.Licenses", "Distributor_Id", c => c.Int());
            CreateIndex("dbo.Licenses", "Distributor_Id");
            AddForeignKey("dbo.Licenses", "Distributor_Id", "dbo.Entities", "Id");
            Sql(@"
				UPDATE [dbo].[Licenses]
				SET [dbo].[Licenses].Distributor_Id = ld.Distributor_Id
				FROM
				[dbo].[Licenses]
				INNER JOIN 
				(select l.Id as License_Id, max(d.Distributor_Id) as Distributor_Id, max(l.Project_Id) as Project_Id, max(d.Status) as l_status
				from [dbo].[Licenses] l left outer join [dbo].[DistributionDealLicenses] dl
				on l.Id = dl.License_Id
				left outer join [dbo].[DistributionDeals] d
				on dl.DistributionDeal_Id = d.Id
				where l.Status not in (1, 2, 3) and (d.Status is null or d.Status not in (1,2,3))
				group by l.Id) as ld
				on [dbo].[Licenses].Id = ld.License_Id
				where ld.Distributor_Id is not null AND [dbo].[Licenses].Distributor_Id IS NULL

				UPDATE [dbo].[Licenses]
				SET [dbo].[Licenses].Distributor_Id = ld.Project_Id
				FROM
				[dbo].[Licenses]
				INNER JOIN 
				(select l.Id as License_Id, max(d.Distributor_Id) as Distributor_Id, max(l.Project_Id) as Project_Id, max(d.Status) as l_status
				from [dbo].[Licenses] l left outer join [dbo].[DistributionDealLicenses] dl
				on l.Id = dl.License_Id
				left outer join [dbo].[DistributionDeals] d
				on dl.DistributionDeal_Id = d.Id
				where l.Status not in (1, 2, 3) and (d.Status is null or d.Status not in (1,2,3))
				group by l.Id) as ld
				on [dbo].[Licenses].Id = ld.License_Id
				where ld.Distributor_Id IS NULL AND [dbo].[Licenses].Distributor_Id IS NULL
");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.Licenses", "Distributor_Id", "dbo.Entities");
            DropIndex("dbo.Licenses", new[] { "Distributor_Id" });
            DropColumn("dbo.Licenses", "Distributor_Id");
        }

        string IMigrationMetadata.Id
        {
            get { return "201408280055497_LicenseDistributor"; }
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
