/*
 * Describes one Entity Framework code-first migration whose Down method removes a schema in three
 * passes: indexes, then foreign keys, then tables. The explicit IMigrationMetadata members give EF
 * an identifier, no source model, and a target model snapshot read from embedded resources. EF
 * uses these to order migrations and to compare its model with the database. Every table, column
 * and constraint is named by a plain string, so each string must match the live schema exactly or
 * the SQL that EF generates for that step fails when it runs.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class initial : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Built from typeof(initial), so it reads the resource file embedded alongside this class;
        /// the Target property depends on it.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(initial));
        
        /// <summary>
        /// Implemented explicitly, so the value is reachable only through the IMigrationMetadata
        /// interface. EF sorts migrations by this string and stores it in its migration history
        /// table, so changing it makes EF treat this as a different migration.
        /// </summary>
        string IMigrationMetadata.Id
        {
            get { return "201302211957563_initial"; }
        }
        
        /// <summary>
        /// Returning null means EF has no earlier model snapshot to diff against when it reasons
        /// about this migration's starting point.
        /// </summary>
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        /// <summary>
        /// ResourceManager.GetString returns null when the resource file exists but has no "Target"
        /// entry. The stored value is the serialized model EF compares against the current code
        /// model to decide whether pending model changes exist.
        /// </summary>
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        /// <summary>
        /// EF runs this when the database is migrated back to a point before this migration. The
        /// order matters: SQL Server will not drop a table that a foreign key still references.
        /// Because every key listed below is removed before the first DropTable, the table drops
        /// that follow are not held back by any of these constraints.
        /// </summary>
        public override void Down()
        {
            // Each DropIndex call takes a table and its column list, and EF6 derives the index
            // name from the columns by convention. For example, the call on dbo.Roles with Crew_Id
            // targets an index named IX_Crew_Id.
            DropIndex("dbo.Roles_Part", new[] { "Id" });
            DropIndex("dbo.Entities_Asset", new[] { "Id" });
            // Entities_Project has one index per foreign-key column. Most of them are collection
            // references, plus Cause, Currency and the shared Id.
            DropIndex("dbo.Entities_Project", new[] { "Cause_Id" });
            DropIndex("dbo.Entities_Project", new[] { "WMMovieVideoCollection_Id" });
            // The column string is used exactly as written, with its capital I, because it forms
            // part of the index name being dropped.
            DropIndex("dbo.Entities_Project", new[] { "FullMovieVIdeoCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "TrailerVideoCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "PreshotVideoCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "PromoPictureCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "FlixSwagCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "BudgetCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "SourceMaterialCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "InvestmentBrochureCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "InvestmentCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "ServiceDiscountCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "SubsidyCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "GovBackedLoanCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "CoProductionCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "TaxCreditCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "DvdPrintCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "OtherPrintMaterialCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "TvAdCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "WebAdCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "MobileAdCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "PromoPrintCollection_Id" });
            DropIndex("dbo.Entities_Project", new[] { "Currency_Id" });
            DropIndex("dbo.Entities_Project", new[] { "Id" });
            DropIndex("dbo.Entities_Institution", new[] { "VideoCollection_Id" });
            DropIndex("dbo.Entities_Institution", new[] { "PromoPictureCollection_Id" });
            DropIndex("dbo.Entities_Institution", new[] { "DocumentationCollection_Id" });
            DropIndex("dbo.Entities_Institution", new[] { "PrimaryContact_Id" });
            DropIndex("dbo.Entities_Institution", new[] { "City_Id" });
            DropIndex("dbo.Entities_Institution", new[] { "Id" });
            DropIndex("dbo.Entities_Person", new[] { "Representative_Id" });
            DropIndex("dbo.Entities_Person", new[] { "RecordCollection_Id" });
            DropIndex("dbo.Entities_Person", new[] { "VideoCollection_Id" });
            DropIndex("dbo.Entities_Person", new[] { "PictureCollection_Id" });
            DropIndex("dbo.Entities_Person", new[] { "City_Id" });
            DropIndex("dbo.Entities_Person", new[] { "Id" });
            // This and the tables that follow pair two key columns each, linking rows of two other
            // tables. Both indexes of each link table are dropped here.
            DropIndex("dbo.LanguagePersons", new[] { "Person_Id" });
            DropIndex("dbo.LanguagePersons", new[] { "Language_Code" });
            DropIndex("dbo.InterestInstitutions", new[] { "Institution_Id" });
            DropIndex("dbo.InterestInstitutions", new[] { "Interest_Id" });
            DropIndex("dbo.DistributionDealAddressCities", new[] { "AddressCity_Id" });
            DropIndex("dbo.DistributionDealAddressCities", new[] { "DistributionDeal_Id" });
            DropIndex("dbo.DistributionDealChannels", new[] { "Channel_Id" });
            DropIndex("dbo.DistributionDealChannels", new[] { "DistributionDeal_Id" });
            DropIndex("dbo.ProjectKeywordProjects", new[] { "Project_Id" });
            DropIndex("dbo.ProjectKeywordProjects", new[] { "ProjectKeyword_Id" });
            DropIndex("dbo.EntityUsers", new[] { "User_Id" });
            DropIndex("dbo.EntityUsers", new[] { "Entity_Id" });
            DropIndex("dbo.LicenseAddressCities", new[] { "AddressCity_Id" });
            DropIndex("dbo.LicenseAddressCities", new[] { "License_Id" });
            DropIndex("dbo.ChannelLicenses", new[] { "License_Id" });
            DropIndex("dbo.ChannelLicenses", new[] { "Channel_Id" });
            DropIndex("dbo.InterestPersons", new[] { "Person_Id" });
            DropIndex("dbo.InterestPersons", new[] { "Interest_Id" });
            DropIndex("dbo.SkillPersons", new[] { "Person_Id" });
            DropIndex("dbo.SkillPersons", new[] { "Skill_Id" });
            // InstitutionMemberships has four indexed key columns: two that point at persons
            // (Person_Id and Person_Id1) and two that point at institutions. Each is dropped
            // separately.
            DropIndex("dbo.InstitutionMemberships", new[] { "Person_Id1" });
            DropIndex("dbo.InstitutionMemberships", new[] { "Person_Id" });
            DropIndex("dbo.InstitutionMemberships", new[] { "Employer_Id" });
            DropIndex("dbo.InstitutionMemberships", new[] { "InstitutionId" });
            DropIndex("dbo.InstitutionFormFields", new[] { "InstitutionForm_Id" });
            DropIndex("dbo.InstitutionForms", new[] { "Institution_Id" });
            DropIndex("dbo.RoleHires", new[] { "Person_Id" });
            DropIndex("dbo.RoleHires", new[] { "Role_Id" });
            DropIndex("dbo.CrewPositions", new[] { "Department_Id" });
            DropIndex("dbo.Roles", new[] { "Project_Id" });
            DropIndex("dbo.Roles", new[] { "Crew_Id" });
            DropIndex("dbo.SocialMediums", new[] { "Person_Id" });
            DropIndex("dbo.SocialMediums", new[] { "Institution_Id" });
            DropIndex("dbo.SocialMediums", new[] { "Project_Id" });
            DropIndex("dbo.Loans", new[] { "Lender_Id" });
            DropIndex("dbo.Loans", new[] { "Project_Id" });
            DropIndex("dbo.Loans", new[] { "DocumentationCollection_Id" });
            DropIndex("dbo.ScriptLocations", new[] { "Project_Id" });
            DropIndex("dbo.ScriptLocations", new[] { "City_Id" });
            DropIndex("dbo.AddressCountries", new[] { "Currency_Id" });
            DropIndex("dbo.AddressCountries", new[] { "Continent_Id" });
            DropIndex("dbo.AddressStates", new[] { "Country_Id" });
            DropIndex("dbo.AddressCities", new[] { "State_Id" });
            DropIndex("dbo.Licenses", new[] { "Institution_Id" });
            DropIndex("dbo.Licenses", new[] { "DistributionDeal_Id" });
            DropIndex("dbo.Licenses", new[] { "User_Id" });
            DropIndex("dbo.Licenses", new[] { "Currency_Id" });
            DropIndex("dbo.Pledges", new[] { "PledgeLevel_Id" });
            DropIndex("dbo.Pledges", new[] { "User_Id" });
            DropIndex("dbo.CollectionEntities", new[] { "Collection_Id" });
            DropIndex("dbo.CollectionEntities", new[] { "Entity_Id" });
            DropIndex("dbo.Collections", new[] { "Type_Id" });
            DropIndex("dbo.Collections", new[] { "Creator_Id" });
            DropIndex("dbo.PledgeItems", new[] { "PledgeLevel_Id" });
            DropIndex("dbo.PledgeItems", new[] { "AssetCollection_Id" });
            DropIndex("dbo.PledgeLevels", new[] { "PledgeDrive_Id" });
            DropIndex("dbo.PledgeLevels", new[] { "ParentLevel_Id" });
            DropIndex("dbo.PledgeDrives", new[] { "Project_Id" });
            DropIndex("dbo.PledgeDrives", new[] { "ProfileAsset_Id" });
            DropIndex("dbo.PledgeDrives", new[] { "Creator_Id" });
            DropIndex("dbo.DistributionDeals", new[] { "Distributor_Id" });
            DropIndex("dbo.DistributionDeals", new[] { "MarketingMaterialsCollection_Id" });
            DropIndex("dbo.DistributionDeals", new[] { "DocumentationCollection_Id" });
            DropIndex("dbo.DistributionDeals", new[] { "Project_Id" });
            DropIndex("dbo.Interests", new[] { "Category_Id" });
            DropIndex("dbo.Entities", new[] { "BackgroundAsset_Id" });
            DropIndex("dbo.Entities", new[] { "ProfileAsset_Id" });
            DropIndex("dbo.Entities", new[] { "User_Id" });
            DropIndex("dbo.AwardResults", new[] { "Category_Id" });
            DropIndex("dbo.AwardResults", new[] { "Project_Id" });
            DropIndex("dbo.AwardResults", new[] { "Person_Id" });
            DropIndex("dbo.AwardCategories", new[] { "Institution_Id" });
            // Each DropForeignKey call names the dependent table, its column and the principal
            // table. EF6 builds the constraint name from these by convention, for example
            // FK_dbo.Roles_dbo.CrewPositions_Crew_Id for the Roles to CrewPositions key.
            // Roles_Part's Id references Roles, so a Roles_Part row shares its key with a Roles
            // row.
            DropForeignKey("dbo.Roles_Part", "Id", "dbo.Roles");
            DropForeignKey("dbo.Entities_Asset", "Id", "dbo.Entities");
            DropForeignKey("dbo.Entities_Project", "Cause_Id", "dbo.Causes");
            // Every one of these Entities_Project columns points at dbo.Collections. All of them
            // must go before Collections can be dropped.
            DropForeignKey("dbo.Entities_Project", "WMMovieVideoCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "FullMovieVIdeoCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "TrailerVideoCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "PreshotVideoCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "PromoPictureCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "FlixSwagCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "BudgetCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "SourceMaterialCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "InvestmentBrochureCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "InvestmentCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "ServiceDiscountCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "SubsidyCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "GovBackedLoanCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "CoProductionCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "TaxCreditCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "DvdPrintCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "OtherPrintMaterialCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "TvAdCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "WebAdCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "MobileAdCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "PromoPrintCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Project", "Currency_Id", "dbo.Currencies");
            // Entities_Project shares its primary key with Entities through this key, as
            // Entities_Person, Entities_Institution and Entities_Asset do with their own Id keys.
            DropForeignKey("dbo.Entities_Project", "Id", "dbo.Entities");
            DropForeignKey("dbo.Entities_Institution", "VideoCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Institution", "PromoPictureCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Institution", "DocumentationCollection_Id", "dbo.Collections");
            // Entities_Institution references Entities_Person, so this key must be removed before
            // Entities_Person can be dropped.
            DropForeignKey("dbo.Entities_Institution", "PrimaryContact_Id", "dbo.Entities_Person");
            DropForeignKey("dbo.Entities_Institution", "City_Id", "dbo.AddressCities");
            DropForeignKey("dbo.Entities_Institution", "Id", "dbo.Entities");
            // This key is self-referencing: a person row can point at another person row. It has
            // to be removed before the table can be dropped.
            DropForeignKey("dbo.Entities_Person", "Representative_Id", "dbo.Entities_Person");
            DropForeignKey("dbo.Entities_Person", "RecordCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Person", "VideoCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Person", "PictureCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.Entities_Person", "City_Id", "dbo.AddressCities");
            DropForeignKey("dbo.Entities_Person", "Id", "dbo.Entities");
            DropForeignKey("dbo.LanguagePersons", "Person_Id", "dbo.Entities_Person");
            // Languages is referenced through Language_Code rather than a column ending in _Id.
            DropForeignKey("dbo.LanguagePersons", "Language_Code", "dbo.Languages");
            DropForeignKey("dbo.InterestInstitutions", "Institution_Id", "dbo.Entities_Institution");
            DropForeignKey("dbo.InterestInstitutions", "Interest_Id", "dbo.Interests");
            DropForeignKey("dbo.DistributionDealAddressCities", "AddressCity_Id", "dbo.AddressCities");
            DropForeignKey("dbo.DistributionDealAddressCities", "DistributionDeal_Id", "dbo.DistributionDeals");
            DropForeignKey("dbo.DistributionDealChannels", "Channel_Id", "dbo.Channels");
            DropForeignKey("dbo.DistributionDealChannels", "DistributionDeal_Id", "dbo.DistributionDeals");
            DropForeignKey("dbo.ProjectKeywordProjects", "Project_Id", "dbo.Entities_Project");
            DropForeignKey("dbo.ProjectKeywordProjects", "ProjectKeyword_Id", "dbo.ProjectKeywords");
            DropForeignKey("dbo.EntityUsers", "User_Id", "dbo.Users");
            DropForeignKey("dbo.EntityUsers", "Entity_Id", "dbo.Entities");
            DropForeignKey("dbo.LicenseAddressCities", "AddressCity_Id", "dbo.AddressCities");
            DropForeignKey("dbo.LicenseAddressCities", "License_Id", "dbo.Licenses");
            DropForeignKey("dbo.ChannelLicenses", "License_Id", "dbo.Licenses");
            DropForeignKey("dbo.ChannelLicenses", "Channel_Id", "dbo.Channels");
            DropForeignKey("dbo.InterestPersons", "Person_Id", "dbo.Entities_Person");
            DropForeignKey("dbo.InterestPersons", "Interest_Id", "dbo.Interests");
            DropForeignKey("dbo.SkillPersons", "Person_Id", "dbo.Entities_Person");
            DropForeignKey("dbo.SkillPersons", "Skill_Id", "dbo.Skills");
            // Both person columns reference the same table, and each has its own constraint, so
            // both calls are needed.
            DropForeignKey("dbo.InstitutionMemberships", "Person_Id1", "dbo.Entities_Person");
            DropForeignKey("dbo.InstitutionMemberships", "Person_Id", "dbo.Entities_Person");
            DropForeignKey("dbo.InstitutionMemberships", "Employer_Id", "dbo.Entities_Institution");
            DropForeignKey("dbo.InstitutionMemberships", "InstitutionId", "dbo.Entities_Institution");
            DropForeignKey("dbo.InstitutionFormFields", "InstitutionForm_Id", "dbo.InstitutionForms");
            DropForeignKey("dbo.InstitutionForms", "Institution_Id", "dbo.Entities_Institution");
            DropForeignKey("dbo.RoleHires", "Person_Id", "dbo.Entities_Person");
            DropForeignKey("dbo.RoleHires", "Role_Id", "dbo.Roles");
            DropForeignKey("dbo.CrewPositions", "Department_Id", "dbo.CrewDepartments");
            DropForeignKey("dbo.Roles", "Project_Id", "dbo.Entities_Project");
            DropForeignKey("dbo.Roles", "Crew_Id", "dbo.CrewPositions");
            DropForeignKey("dbo.SocialMediums", "Person_Id", "dbo.Entities_Person");
            DropForeignKey("dbo.SocialMediums", "Institution_Id", "dbo.Entities_Institution");
            DropForeignKey("dbo.SocialMediums", "Project_Id", "dbo.Entities_Project");
            DropForeignKey("dbo.Loans", "Lender_Id", "dbo.Entities_Institution");
            DropForeignKey("dbo.Loans", "Project_Id", "dbo.Entities_Project");
            DropForeignKey("dbo.Loans", "DocumentationCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.ScriptLocations", "Project_Id", "dbo.Entities_Project");
            DropForeignKey("dbo.ScriptLocations", "City_Id", "dbo.AddressCities");
            DropForeignKey("dbo.AddressCountries", "Currency_Id", "dbo.Currencies");
            DropForeignKey("dbo.AddressCountries", "Continent_Id", "dbo.AddressContinents");
            DropForeignKey("dbo.AddressStates", "Country_Id", "dbo.AddressCountries");
            DropForeignKey("dbo.AddressCities", "State_Id", "dbo.AddressStates");
            DropForeignKey("dbo.Licenses", "Institution_Id", "dbo.Entities_Institution");
            DropForeignKey("dbo.Licenses", "DistributionDeal_Id", "dbo.DistributionDeals");
            DropForeignKey("dbo.Licenses", "User_Id", "dbo.Users");
            DropForeignKey("dbo.Licenses", "Currency_Id", "dbo.Currencies");
            // Pledges link a PledgeLevels row to a Users row. Both keys are cleared here before
            // either principal table is dropped.
            DropForeignKey("dbo.Pledges", "PledgeLevel_Id", "dbo.PledgeLevels");
            DropForeignKey("dbo.Pledges", "User_Id", "dbo.Users");
            DropForeignKey("dbo.CollectionEntities", "Collection_Id", "dbo.Collections");
            DropForeignKey("dbo.CollectionEntities", "Entity_Id", "dbo.Entities");
            DropForeignKey("dbo.Collections", "Type_Id", "dbo.CollectionTypes");
            DropForeignKey("dbo.Collections", "Creator_Id", "dbo.Users");
            DropForeignKey("dbo.PledgeItems", "PledgeLevel_Id", "dbo.PledgeLevels");
            DropForeignKey("dbo.PledgeItems", "AssetCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.PledgeLevels", "PledgeDrive_Id", "dbo.PledgeDrives");
            // PledgeLevels references itself through ParentLevel_Id, so levels can nest. Dropping
            // this key removes the self-reference before the table goes.
            DropForeignKey("dbo.PledgeLevels", "ParentLevel_Id", "dbo.PledgeLevels");
            DropForeignKey("dbo.PledgeDrives", "Project_Id", "dbo.Entities_Project");
            DropForeignKey("dbo.PledgeDrives", "ProfileAsset_Id", "dbo.Entities_Asset");
            DropForeignKey("dbo.PledgeDrives", "Creator_Id", "dbo.Users");
            DropForeignKey("dbo.DistributionDeals", "Distributor_Id", "dbo.Entities_Institution");
            DropForeignKey("dbo.DistributionDeals", "MarketingMaterialsCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.DistributionDeals", "DocumentationCollection_Id", "dbo.Collections");
            DropForeignKey("dbo.DistributionDeals", "Project_Id", "dbo.Entities_Project");
            DropForeignKey("dbo.Interests", "Category_Id", "dbo.InterestCategories");
            // These keys close a cycle. Entities points at Entities_Asset, while Entities_Asset's
            // Id points back at Entities. Neither table could be dropped while both keys remained.
            DropForeignKey("dbo.Entities", "BackgroundAsset_Id", "dbo.Entities_Asset");
            DropForeignKey("dbo.Entities", "ProfileAsset_Id", "dbo.Entities_Asset");
            // The last keys tie Entities, AwardResults and AwardCategories to Users, the two other
            // entity tables and Entities_Institution. Once they are gone, no constraint listed in
            // this method is left.
            DropForeignKey("dbo.Entities", "User_Id", "dbo.Users");
            DropForeignKey("dbo.AwardResults", "Category_Id", "dbo.AwardCategories");
            DropForeignKey("dbo.AwardResults", "Project_Id", "dbo.Entities_Project");
            DropForeignKey("dbo.AwardResults", "Person_Id", "dbo.Entities_Person");
            DropForeignKey("dbo.AwardCategories", "Institution_Id", "dbo.Entities_Institution");
            // The table pass starts with tables that share a key with a base table (Roles_Part,
            // then the Entities_ tables) before their bases, Roles and Entities.
            DropTable("dbo.Roles_Part");
            DropTable("dbo.Entities_Asset");
            DropTable("dbo.Entities_Project");
            DropTable("dbo.Entities_Institution");
            DropTable("dbo.Entities_Person");
            // The link tables whose indexes and keys were dropped above are removed next.
            DropTable("dbo.LanguagePersons");
            DropTable("dbo.InterestInstitutions");
            DropTable("dbo.DistributionDealAddressCities");
            DropTable("dbo.DistributionDealChannels");
            DropTable("dbo.ProjectKeywordProjects");
            DropTable("dbo.EntityUsers");
            DropTable("dbo.LicenseAddressCities");
            DropTable("dbo.ChannelLicenses");
            DropTable("dbo.InterestPersons");
            DropTable("dbo.SkillPersons");
            // Lookup tables such as Languages, InterestCategories and Causes are dropped here,
            // well before the tables that referenced them, which is allowed only because their
            // keys were removed earlier.
            DropTable("dbo.Languages");
            DropTable("dbo.InterestCategories");
            DropTable("dbo.InstitutionMemberships");
            DropTable("dbo.InstitutionFormFields");
            DropTable("dbo.InstitutionForms");
            DropTable("dbo.Causes");
            DropTable("dbo.RoleHires");
            DropTable("dbo.CrewDepartments");
            DropTable("dbo.CrewPositions");
            DropTable("dbo.Roles");
            DropTable("dbo.SocialMediums");
            DropTable("dbo.Loans");
            DropTable("dbo.ProjectKeywords");
            DropTable("dbo.CollectionTypes");
            DropTable("dbo.ScriptLocations");
            // Currencies goes before AddressCountries and Licenses, which referenced it. This
            // relies on the foreign-key pass above.
            DropTable("dbo.Currencies");
            DropTable("dbo.AddressContinents");
            DropTable("dbo.AddressCountries");
            DropTable("dbo.AddressStates");
            DropTable("dbo.AddressCities");
            DropTable("dbo.Channels");
            DropTable("dbo.Licenses");
            DropTable("dbo.Pledges");
            // Users is referenced by Entities, Collections, Pledges, Licenses, PledgeDrives and
            // EntityUsers. All of those keys are already gone, so it can be dropped here.
            DropTable("dbo.Users");
            DropTable("dbo.CollectionEntities");
            DropTable("dbo.Collections");
            DropTable("dbo.PledgeItems");
            DropTable("dbo.PledgeLevels");
            DropTable("dbo.PledgeDrives");
            DropTable("dbo.DistributionDeals");
            DropTable("dbo.Interests");
            DropTable("dbo.Skills");
            // Entities is dropped only after its four shared-key tables, matching the order in
            // which their keys to it were removed.
            DropTable("dbo.Entities");
            DropTable("dbo.AwardResults");
            // AwardCategories is dropped last, after AwardResults, which referenced it through
            // Category_Id.
            DropTable("dbo.AwardCategories");
        }
    }
}
