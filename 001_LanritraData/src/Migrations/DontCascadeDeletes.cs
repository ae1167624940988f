/*
 * Recreates the foreign keys of fourteen join tables so that deleting a referenced row no longer
 * deletes the join rows that point at it. Up drops each of the 28 keys and adds it back with no
 * cascade rule. Down drops those keys in mirrored order and restores cascade deletes on every key
 * except those of PersonSkills and InstitutionInterests, which come back without one. Both methods
 * change only constraints and leave every row as it is.
 */
namespace Lanritra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class DontCascadeDeletes : DbMigration
    {
        /// <summary>
        /// All 28 drops run before any add. A foreign key's delete rule cannot be changed in place,
        /// so each key is removed and then created again on the same dependent table, column and
        /// principal table. For PersonSkills and InstitutionInterests, which Down also recreates
        /// without cascade, the drop and re-add leave the rule as it was.
        /// </summary>
        public override void Up()
        {
            // DropForeignKey derives the constraint name from the dependent table, the column and
            // the principal table. These three values must match the key as it was created, or the
            // drop fails and the migration stops.
            DropForeignKey("dbo.webpages_UsersInRoles", "UserId", "dbo.Users");
            DropForeignKey("dbo.webpages_UsersInRoles", "RoleId", "dbo.webpages_Roles");
            // InstitutionInterests links institutions to interests. Its pair of keys is dropped
            // here even though Up and Down both give it the same non-cascading rule.
            DropForeignKey("dbo.InstitutionInterests", "Institution_Id", "dbo.Entities_Institution");
            DropForeignKey("dbo.InstitutionInterests", "Interest_Id", "dbo.Interests");
            // The three DistributionDeals join tables, ChannelDistributionDeals,
            // DistributionDealLicenses and AddressCityDistributionDeals, follow. Each has one key
            // per side.
            DropForeignKey("dbo.ChannelDistributionDeals", "Channel_Id", "dbo.Channels");
            DropForeignKey("dbo.ChannelDistributionDeals", "DistributionDeal_Id", "dbo.DistributionDeals");
            DropForeignKey("dbo.DistributionDealLicenses", "DistributionDeal_Id", "dbo.DistributionDeals");
            DropForeignKey("dbo.DistributionDealLicenses", "License_Id", "dbo.Licenses");
            DropForeignKey("dbo.AddressCityDistributionDeals", "AddressCity_Id", "dbo.AddressCities");
            DropForeignKey("dbo.AddressCityDistributionDeals", "DistributionDeal_Id", "dbo.DistributionDeals");
            // The four tables that reference Entities_Project follow: ChannelProjects,
            // AddressCityProjects, GenreProjects and LanguageProjects.
            DropForeignKey("dbo.ChannelProjects", "Channel_Id", "dbo.Channels");
            DropForeignKey("dbo.ChannelProjects", "Project_Id", "dbo.Entities_Project");
            DropForeignKey("dbo.ChannelLicenses", "Channel_Id", "dbo.Channels");
            DropForeignKey("dbo.ChannelLicenses", "License_Id", "dbo.Licenses");
            DropForeignKey("dbo.AddressCityProjects", "AddressCity_Id", "dbo.AddressCities");
            DropForeignKey("dbo.AddressCityProjects", "Project_Id", "dbo.Entities_Project");
            DropForeignKey("dbo.GenreProjects", "Genre_Id", "dbo.Genres");
            DropForeignKey("dbo.GenreProjects", "Project_Id", "dbo.Entities_Project");
            DropForeignKey("dbo.LanguageProjects", "Language_Id", "dbo.Languages");
            DropForeignKey("dbo.LanguageProjects", "Project_Id", "dbo.Entities_Project");
            DropForeignKey("dbo.AddressCityLicenses", "AddressCity_Id", "dbo.AddressCities");
            DropForeignKey("dbo.AddressCityLicenses", "License_Id", "dbo.Licenses");
            // The three tables that reference Entities_Person close the list: InterestPersons,
            // LanguagePersons and PersonSkills.
            DropForeignKey("dbo.InterestPersons", "Interest_Id", "dbo.Interests");
            DropForeignKey("dbo.InterestPersons", "Person_Id", "dbo.Entities_Person");
            DropForeignKey("dbo.LanguagePersons", "Language_Id", "dbo.Languages");
            DropForeignKey("dbo.LanguagePersons", "Person_Id", "dbo.Entities_Person");
            DropForeignKey("dbo.PersonSkills", "Person_Id", "dbo.Entities_Person");
            DropForeignKey("dbo.PersonSkills", "Skill_Id", "dbo.Skills");
            // No cascadeDelete argument is passed, so the key is created without cascade. Deleting
            // a Users row that still has webpages_UsersInRoles rows is then refused by the
            // database, and those membership rows must be deleted first.
            AddForeignKey("dbo.webpages_UsersInRoles", "UserId", "dbo.Users", "Id");
            // The roles table's key column is RoleId rather than Id, so that name is given as the
            // principal column. Down uses the same column.
            AddForeignKey("dbo.webpages_UsersInRoles", "RoleId", "dbo.webpages_Roles", "RoleId");
            // From this line on, every principal column is Id.
            AddForeignKey("dbo.InstitutionInterests", "Institution_Id", "dbo.Entities_Institution", "Id");
            AddForeignKey("dbo.InstitutionInterests", "Interest_Id", "dbo.Interests", "Id");
            // After these adds, a DistributionDeals row cannot be deleted while any row in
            // ChannelDistributionDeals, DistributionDealLicenses or AddressCityDistributionDeals
            // still points at it.
            AddForeignKey("dbo.ChannelDistributionDeals", "Channel_Id", "dbo.Channels", "Id");
            AddForeignKey("dbo.ChannelDistributionDeals", "DistributionDeal_Id", "dbo.DistributionDeals", "Id");
            AddForeignKey("dbo.DistributionDealLicenses", "DistributionDeal_Id", "dbo.DistributionDeals", "Id");
            AddForeignKey("dbo.DistributionDealLicenses", "License_Id", "dbo.Licenses", "Id");
            AddForeignKey("dbo.AddressCityDistributionDeals", "AddressCity_Id", "dbo.AddressCities", "Id");
            AddForeignKey("dbo.AddressCityDistributionDeals", "DistributionDeal_Id", "dbo.DistributionDeals", "Id");
            // ChannelProjects, AddressCityProjects, GenreProjects and LanguageProjects all
            // reference Entities_Project. After this migration a project can be deleted only once
            // its rows in all four tables are gone.
            AddForeignKey("dbo.ChannelProjects", "Channel_Id", "dbo.Channels", "Id");
            AddForeignKey("dbo.ChannelProjects", "Project_Id", "dbo.Entities_Project", "Id");
            AddForeignKey("dbo.ChannelLicenses", "Channel_Id", "dbo.Channels", "Id");
            AddForeignKey("dbo.ChannelLicenses", "License_Id", "dbo.Licenses", "Id");
            AddForeignKey("dbo.AddressCityProjects", "AddressCity_Id", "dbo.AddressCities", "Id");
            AddForeignKey("dbo.AddressCityProjects", "Project_Id", "dbo.Entities_Project", "Id");
            AddForeignKey("dbo.GenreProjects", "Genre_Id", "dbo.Genres", "Id");
            AddForeignKey("dbo.GenreProjects", "Project_Id", "dbo.Entities_Project", "Id");
            AddForeignKey("dbo.LanguageProjects", "Language_Id", "dbo.Languages", "Id");
            AddForeignKey("dbo.LanguageProjects", "Project_Id", "dbo.Entities_Project", "Id");
            AddForeignKey("dbo.AddressCityLicenses", "AddressCity_Id", "dbo.AddressCities", "Id");
            AddForeignKey("dbo.AddressCityLicenses", "License_Id", "dbo.Licenses", "Id");
            // Likewise, an Entities_Person row must lose its InterestPersons, LanguagePersons and
            // PersonSkills rows before the database will accept its deletion.
            AddForeignKey("dbo.InterestPersons", "Interest_Id", "dbo.Interests", "Id");
            AddForeignKey("dbo.InterestPersons", "Person_Id", "dbo.Entities_Person", "Id");
            AddForeignKey("dbo.LanguagePersons", "Language_Id", "dbo.Languages", "Id");
            AddForeignKey("dbo.LanguagePersons", "Person_Id", "dbo.Entities_Person", "Id");
            AddForeignKey("dbo.PersonSkills", "Person_Id", "dbo.Entities_Person", "Id");
            AddForeignKey("dbo.PersonSkills", "Skill_Id", "dbo.Skills", "Id");
        }
        
        /// <summary>
        /// Down undoes Up. It first drops the 28 keys that Up created, in reverse order, and then
        /// adds them back in that same reversed order with the delete rules set below.
        /// </summary>
        public override void Down()
        {
            // The drop list mirrors Up's adds line for line from the bottom. Each drop therefore
            // names a key that Up created with exactly these three values.
            DropForeignKey("dbo.PersonSkills", "Skill_Id", "dbo.Skills");
            DropForeignKey("dbo.PersonSkills", "Person_Id", "dbo.Entities_Person");
            DropForeignKey("dbo.LanguagePersons", "Person_Id", "dbo.Entities_Person");
            DropForeignKey("dbo.LanguagePersons", "Language_Id", "dbo.Languages");
            DropForeignKey("dbo.InterestPersons", "Person_Id", "dbo.Entities_Person");
            DropForeignKey("dbo.InterestPersons", "Interest_Id", "dbo.Interests");
            DropForeignKey("dbo.AddressCityLicenses", "License_Id", "dbo.Licenses");
            DropForeignKey("dbo.AddressCityLicenses", "AddressCity_Id", "dbo.AddressCities");
            DropForeignKey("dbo.LanguageProjects", "Project_Id", "dbo.Entities_Project");
            DropForeignKey("dbo.LanguageProjects", "Language_Id", "dbo.Languages");
            DropForeignKey("dbo.GenreProjects", "Project_Id", "dbo.Entities_Project");
            DropForeignKey("dbo.GenreProjects", "Genre_Id", "dbo.Genres");
            DropForeignKey("dbo.AddressCityProjects", "Project_Id", "dbo.Entities_Project");
            DropForeignKey("dbo.AddressCityProjects", "AddressCity_Id", "dbo.AddressCities");
            DropForeignKey("dbo.ChannelLicenses", "License_Id", "dbo.Licenses");
            DropForeignKey("dbo.ChannelLicenses", "Channel_Id", "dbo.Channels");
            DropForeignKey("dbo.ChannelProjects", "Project_Id", "dbo.Entities_Project");
            DropForeignKey("dbo.ChannelProjects", "Channel_Id", "dbo.Channels");
            DropForeignKey("dbo.AddressCityDistributionDeals", "DistributionDeal_Id", "dbo.DistributionDeals");
            DropForeignKey("dbo.AddressCityDistributionDeals", "AddressCity_Id", "dbo.AddressCities");
            DropForeignKey("dbo.DistributionDealLicenses", "License_Id", "dbo.Licenses");
            DropForeignKey("dbo.DistributionDealLicenses", "DistributionDeal_Id", "dbo.DistributionDeals");
            DropForeignKey("dbo.ChannelDistributionDeals", "DistributionDeal_Id", "dbo.DistributionDeals");
            DropForeignKey("dbo.ChannelDistributionDeals", "Channel_Id", "dbo.Channels");
            DropForeignKey("dbo.InstitutionInterests", "Interest_Id", "dbo.Interests");
            DropForeignKey("dbo.InstitutionInterests", "Institution_Id", "dbo.Entities_Institution");
            DropForeignKey("dbo.webpages_UsersInRoles", "RoleId", "dbo.webpages_Roles");
            DropForeignKey("dbo.webpages_UsersInRoles", "UserId", "dbo.Users");
            // The PersonSkills keys come back without cascadeDelete, just as Up created them. For
            // this table, Up and Down leave the same rule in place.
            AddForeignKey("dbo.PersonSkills", "Skill_Id", "dbo.Skills", "Id");
            AddForeignKey("dbo.PersonSkills", "Person_Id", "dbo.Entities_Person", "Id");
            // cascadeDelete: true creates the key with ON DELETE CASCADE. For example, deleting
            // one Entities_Person row then also deletes its LanguagePersons and InterestPersons
            // rows, while any PersonSkills rows it has still block the delete.
            AddForeignKey("dbo.LanguagePersons", "Person_Id", "dbo.Entities_Person", "Id", cascadeDelete: true);
            AddForeignKey("dbo.LanguagePersons", "Language_Id", "dbo.Languages", "Id", cascadeDelete: true);
            AddForeignKey("dbo.InterestPersons", "Person_Id", "dbo.Entities_Person", "Id", cascadeDelete: true);
            AddForeignKey("dbo.InterestPersons", "Interest_Id", "dbo.Interests", "Id", cascadeDelete: true);
            // Licenses cascade the same way. Deleting a Licenses row removes its
            // AddressCityLicenses, ChannelLicenses and DistributionDealLicenses rows.
            AddForeignKey("dbo.AddressCityLicenses", "License_Id", "dbo.Licenses", "Id", cascadeDelete: true);
            AddForeignKey("dbo.AddressCityLicenses", "AddressCity_Id", "dbo.AddressCities", "Id", cascadeDelete: true);
            AddForeignKey("dbo.LanguageProjects", "Project_Id", "dbo.Entities_Project", "Id", cascadeDelete: true);
            AddForeignKey("dbo.LanguageProjects", "Language_Id", "dbo.Languages", "Id", cascadeDelete: true);
            AddForeignKey("dbo.GenreProjects", "Project_Id", "dbo.Entities_Project", "Id", cascadeDelete: true);
            AddForeignKey("dbo.GenreProjects", "Genre_Id", "dbo.Genres", "Id", cascadeDelete: true);
            AddForeignKey("dbo.AddressCityProjects", "Project_Id", "dbo.Entities_Project", "Id", cascadeDelete: true);
            AddForeignKey("dbo.AddressCityProjects", "AddressCity_Id", "dbo.AddressCities", "Id", cascadeDelete: true);
            AddForeignKey("dbo.ChannelLicenses", "License_Id", "dbo.Licenses", "Id", cascadeDelete: true);
            AddForeignKey("dbo.ChannelLicenses", "Channel_Id", "dbo.Channels", "Id", cascadeDelete: true);
            AddForeignKey("dbo.ChannelProjects", "Project_Id", "dbo.Entities_Project", "Id", cascadeDelete: true);
            AddForeignKey("dbo.ChannelProjects", "Channel_Id", "dbo.Channels", "Id", cascadeDelete: true);
            AddForeignKey("dbo.AddressCityDistributionDeals", "DistributionDeal_Id", "dbo.DistributionDeals", "Id", cascadeDelete: true);
            AddForeignKey("dbo.AddressCityDistributionDeals", "AddressCity_Id", "dbo.AddressCities", "Id", cascadeDelete: true);
            AddForeignKey("dbo.DistributionDealLicenses", "License_Id", "dbo.Licenses", "Id", cascadeDelete: true);
            AddForeignKey("dbo.DistributionDealLicenses", "DistributionDeal_Id", "dbo.DistributionDeals", "Id", cascadeDelete: true);
            AddForeignKey("dbo.ChannelDistributionDeals", "DistributionDeal_Id", "dbo.DistributionDeals", "Id", cascadeDelete: true);
            AddForeignKey("dbo.ChannelDistributionDeals", "Channel_Id", "dbo.Channels", "Id", cascadeDelete: true);
            // InstitutionInterests is again left without a cascade rule. Deleting an Interests row
            // cascades to its InterestPersons rows but is still refused while InstitutionInterests
            // references that row.
            AddForeignKey("dbo.InstitutionInterests", "Interest_Id", "dbo.Interests", "Id");
            AddForeignKey("dbo.InstitutionInterests", "Institution_Id", "dbo.Entities_Institution", "Id");
            // User-role links cascade again. Removing a Users row or a webpages_Roles row also
            // removes its webpages_UsersInRoles memberships.
            AddForeignKey("dbo.webpages_UsersInRoles", "RoleId", "dbo.webpages_Roles", "RoleId", cascadeDelete: true);
            AddForeignKey("dbo.webpages_UsersInRoles", "UserId", "dbo.Users", "Id", cascadeDelete: true);
        }
    }
}
