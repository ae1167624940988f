namespace Lanritra.Data.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;

    [GeneratedCode("EntityFramework.Migrations", "6.0.1-21010")]
    public sealed class EntityNames : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            RenameTable("dbo.SkillPersons", "PersonSkills");
            RenameTable("dbo.InterestInstitutions", "InstitutionInterests");
            RenameTable("dbo.DistributionDealChannels", "ChannelDistributionDeals");
            RenameTable("dbo.DistributionDealAddressCities", "AddressCityDistributionDeals");
            RenameTable("dbo.LicenseAddressCities", "AddressCityLicenses");

            AddColumn("dbo.Entities", "Name", c => c.String(
				nullable: false,
                maxLength: 150));
            AddColumn("dbo.Entities", "SourceKey", c => c.String(
                maxLength: 10));
            AlterColumn("dbo.Entities", "DateCreated", c => c.DateTimeOffset(
                nullable: false,
                precision: 7));
            AlterColumn("dbo.Entities", "DateDeleted", c => c.DateTimeOffset(
                precision: 7));
            AlterColumn("dbo.Collections", "DateCreated", c => c.DateTimeOffset(
                nullable: false,
                precision: 7));
            AlterColumn("dbo.Pledges", "DatePledged", c => c.DateTimeOffset(
                nullable: false,
                precision: 7));
            AlterColumn("dbo.Polls", "DateCreated", c => c.DateTimeOffset(
                nullable: false,
                precision: 7));
            AlterColumn("dbo.OAuthExtraDatas", "DateCreated", c => c.DateTimeOffset(
                nullable: false,
                precision: 7));
            AlterColumn("dbo.RoleHires", "DateCreated", c => c.DateTimeOffset(
                nullable: false,
                precision: 7));
            AlterColumn("dbo.RoleHires", "DateHired", c => c.DateTimeOffset(
                precision: 7));
            AlterColumn("dbo.RoleHires", "DateVerified", c => c.DateTimeOffset(
                precision: 7));
            AlterColumn("dbo.Loans", "DateStarted", c => c.DateTimeOffset(
                nullable: false,
                precision: 7));
            AlterColumn("dbo.Entities_Asset", "DateUploaded", c => c.DateTimeOffset(
                nullable: false,
                precision: 7));
            AlterColumn("dbo.Entities_Asset", "DateModified", c => c.DateTimeOffset(
                nullable: false,
                precision: 7));
            DropColumn("dbo.Users", "IsGlobalAdmin");
			
			// Move Name/DisplayName from subtype to base type.
			Sql(@"
				UPDATE e SET Name = ep.Name
				FROM Entities e, Entities_Project ep
				WHERE e.id = ep.id
			");
			Sql(@"
				UPDATE e SET Name = ep.Name
				FROM Entities e, Entities_Institution ep
				WHERE e.id = ep.id
			");
			Sql(@"
				UPDATE e SET Name = ep.DisplayName
				FROM Entities e, Entities_Asset ep
				WHERE e.id = ep.id
			");

			DropColumn("dbo.Entities_Project", "Name");
			DropColumn("dbo.Entities_Institution", "Name");
			DropColumn("dbo.Entities_Asset", "DisplayName");
        }
        
        public override void Down()
        {
			DropIndex("dbo.Entities", "IX_Entities_Name");
			DropIndex("dbo.Entities", "IX_DateDeleted_Type_Name");

			AddColumn("dbo.Entities_Asset", "DisplayName", c => c.String(
                nullable: false));
            AddColumn("dbo.Entities_Institution", "Name", c => c.String(
                nullable: false));
            AddColumn("dbo.Entities_Project", "Name", c => c.String(
                nullable: false));
			
			// Move Name/DisplayName from base type to subtype.
			Sql(@"
				UPDATE ep SET Name = e.Name
				FROM Entities e, Entities_Project ep
				WHERE e.id = ep.id
			");
			Sql(@"
				UPDATE ep SET Name = e.Name
				FROM Entities e, Entities_Institution ep
				WHERE e.id = ep.id
			");
			Sql(@"
				UPDATE ep SET DisplayName = e.Name
				FROM Entities e, Entities_Asset ep
				WHERE e.id = ep.id
			");

            AddColumn("dbo.Users", "IsGlobalAdmin", c => c.Boolean(
                nullable: false));
            AlterColumn("dbo.Entities_Asset", "DateModified", c => c.DateTimeOffset(
                nullable: false));
            AlterColumn("dbo.Entities_Asset", "DateUploaded", c => c.DateTimeOffset(
                nullable: false));
            AlterColumn("dbo.Loans", "DateStarted", c => c.DateTimeOffset(
                nullable: false));
            AlterColumn("dbo.RoleHires", "DateVerified", c => c.DateTimeOffset());
            AlterColumn("dbo.RoleHires", "DateHired", c => c.DateTimeOffset());
            AlterColumn("dbo.RoleHires", "DateCreated", c => c.DateTimeOffset(
                nullable: false));
            AlterColumn("dbo.OAuthExtraDatas", "DateCreated", c => c.DateTimeOffset(
                nullable: false));
            AlterColumn("dbo.Polls", "DateCreated", c => c.DateTimeOffset(
                nullable: false));
            AlterColumn("dbo.Pledges", "DatePledged", c => c.DateTimeOffset(
                nullable: false));
            AlterColumn("dbo.Collections", "DateCreated", c => c.DateTimeOffset(
                nullable: false));
            AlterColumn("dbo.Entities", "DateDeleted", c => c.DateTimeOffset());
            AlterColumn("dbo.Entities", "DateCreated", c => c.DateTimeOffset(
                nullable: false));
            DropColumn("dbo.Entities", "SourceKey");
            DropColumn("dbo.Entities", "Name");
			
            RenameTable("dbo.AddressCityLicenses", "LicenseAddressCities");
            RenameTable("dbo.AddressCityDistributionDeals", "DistributionDealAddressCities");
            RenameTable("dbo.ChannelDistributionDeals", "DistributionDealChannels");
            RenameTable("dbo.InstitutionInterests", "InterestInstitutions");
            RenameTable("dbo.PersonSkills", "SkillPersons");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201310212336400_EntityNames"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        private readonly System.Resources.ResourceManager Resources =
            new System.Resources.ResourceManager(typeof(EntityNames));
    }
}
