/*
 * Defines the project entity stored in Entities_Project: its scalar fields, its navigation
 * collections with a query helper for each, and static LINQ expressions that filter projects by
 * administrator, rating and availability. The two availability filters are expression trees that
 * read the given ModelContext's AddressCountries set, so each returned filter is bound to that
 * context. Duration and format are kept consistent: setting Duration_Min derives Format from the
 * 40-minute threshold, and FixFormatDurationConflict repairs records where the two disagree. The
 * constructor gives every collection an empty set and marks the entity type, and
 * GetVirtualCollections exposes the base entity's virtual collections plus three document
 * collections.
 */
using Utils;

using System.Collections.Generic;
using System.Net.Mail;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using System.Web.Security;
using WebMatrix.WebData;
using Utils.RazorEngine;
using System.Data.Entity;
using Newtonsoft.Json;
using Stripe;
using System;
using System.Linq.Expressions;
using System.Transactions;
using LinqKit;
using Newtonsoft.Json.Linq;
using System.Data.Entity.Core.Objects;
using System.Runtime.Serialization;
using System.IO;
using System.Security.Cryptography;
using Ionic.Zip;
using System.Linq;

namespace Lanritra.Data
{
    /// <summary>
    /// Maps to the Entities_Project table and extends Entity, whose virtual collection array and
    /// generic administration filter this class reuses.
    /// </summary>
    [Table("Entities_Project")]
    public class Project : Entity
    {
        /// <summary>
        /// Threshold between short and feature-length: a duration below 40 is Short and 40 or more
        /// is FeatureLengthFilm, so 39 gives Short and 40 gives FeatureLengthFilm.
        /// </summary>
        public const int MaxShortFilmLengthInMins = 40;

        /// <summary>
        /// Forwards to the generic IsAdministeredByExpr with Project as the type argument, giving a
        /// filter typed for queries over projects.
        /// </summary>
        public static Expression<Func<Project, bool>> IsAdministeredByExpr(User user)
        {
            return IsAdministeredByExpr<Project>(user);
        }

        /// <summary>
        /// 1) Check if any of the project territories fits in the given country, or in any country with a code when none is given.
        /// 2) Check if the project is available there on at least one of its channels.
        /// 3) Check that no eligible blocking or exclusive distribution deal already covers that channel and country.
        /// </summary>
        public static Expression<Func<Project, bool>> IsAvailableForDistributionIn(ModelContext db, AddressCountry country = null)
        {
            // Chooses the candidate countries once, here: with no country given, every country
            // whose Code2 is set; otherwise only the country with the given Id. The returned
            // expression carries only the chosen predicate.
            Expression<Func<AddressCountry, bool>> CheckCountry = country == null
                ? ExpressionUtils.Expr<AddressCountry, bool>(inner => inner.Code2 != null)
                : ExpressionUtils.Expr<AddressCountry, bool>(inner => inner.Id == country.Id);
            // available for project
            Expression<Func<Project, bool>> @exprAcceptProject = (project) => project.AvailableTerritories.Any(outerAvailable =>
                  project.AvailableChannels.Any(projectChannel => db.AddressCountries.Where(CheckCountry).Any(inner =>
                      (outerAvailable.State.Country.Continent.Code == null ||
                      (outerAvailable.State.Country.Code2 == null && outerAvailable.State.Country.Continent.Id == inner.Continent.Id) ||
                      outerAvailable.State.Country.Id == inner.Id)
                      && // and not taken on that channel
                      !project.DistributionDeals.AsQueryable().Where(DistributionDeal.IsEligibleForOfferExpr).Any(d => (d.Blocking || d.Exclusive) && d.Channels.Contains(projectChannel)
                          && d.Territories.Any(dt => dt.State.Country.Continent.Code == null ||
                              (dt.State.Country.Code2 == null && dt.State.Country.Continent.Id == inner.Continent.Id) ||
                              dt.State.Country.Id == inner.Id))
                  )));
            // A territory matches a candidate country in three ways: its country's continent has
            // no Code, which matches every candidate; its country has no Code2 and shares the
            // candidate's continent; or its country is the candidate. Deal territories use the
            // same rule. The project passes if, for some channel and candidate pair, a territory
            // matches and no eligible blocking or exclusive deal lists that channel with a
            // matching territory. Example: territory in a country without Code2 on continent X,
            // channel A, plus an exclusive eligible deal on A covering continent X; candidates in
            // X fail on A, so the project needs another channel or country.
            return exprAcceptProject;
        }

        /// <summary>
        /// 1) Check if any of the project territories fits in the given country, or in any country with a code when none is given.
        /// 2) Check if the project is available there on at least one of its channels.
        /// </summary>
        public static Expression<Func<Project, bool>> IsAvailableForLicensingIn(ModelContext db, AddressCountry country = null)
        {
            // Same country selection as IsAvailableForDistributionIn: any country with a Code2
            // when none is given, otherwise only that country.
            Expression<Func<AddressCountry, bool>> CheckCountry = country == null
                ? ExpressionUtils.Expr<AddressCountry, bool>(inner => inner.Code2 != null)
                : ExpressionUtils.Expr<AddressCountry, bool>(inner => inner.Id == country.Id);
            // available for project

            Expression<Func<Project, bool>> @exprAcceptProject = (project) => project.AvailableTerritories.Any(outerAvailable =>
                  project.AvailableChannels.Any(projectChannel => db.AddressCountries.Where(CheckCountry).Any(inner =>
                      outerAvailable.State.Country.Continent.Code == null ||
                      (outerAvailable.State.Country.Code2 == null && outerAvailable.State.Country.Continent.Id == inner.Continent.Id) ||
                      outerAvailable.State.Country.Id == inner.Id
                  )));
            // Applies the same three-way territory match as the distribution filter but with no
            // deal test. The channel variable is not read in the inner test, so the channel clause
            // only requires at least one available channel; a project with territories but no
            // channels never passes.
            return exprAcceptProject;
        }

        /// <summary>
        /// Passes when none of the project's ratings belongs to a rating system whose Name equals
        /// ratingSystemName, ignoring case; a project with no ratings passes, and ratings in other
        /// systems do not matter.
        /// </summary>
        public static Expression<Func<Project, bool>> IsNotRated(string ratingSystemName)
        {
            return (ThisProject) => !((ThisProject.ProjectRatings.Count > 0 &&
                          ThisProject.ProjectRatings.Any(r => r.Rating.RatingSystem.Name.Equals(ratingSystemName, StringComparison.OrdinalIgnoreCase)
                            )));
        }

        /// <summary>
        /// Passes when some rating belongs to the named system, ignoring case, and its Order lies
        /// in the inclusive range: minOrder 2 and maxOrder 4 accept orders 2, 3 and 4. If minOrder
        /// exceeds maxOrder nothing matches, and a project without ratings never passes.
        /// </summary>
        public static Expression<Func<Project, bool>> IsRated(string ratingSystemName, int minOrder, int maxOrder)
        {
            return (ThisProject) => ((ThisProject.ProjectRatings.Count > 0 &&
                          ThisProject.ProjectRatings.Any(r => r.Rating.RatingSystem.Name.Equals(ratingSystemName, StringComparison.OrdinalIgnoreCase) &&
                          r.Rating.Order >= minOrder && r.Rating.Order <= maxOrder)
                            ));
        }

        /// <summary>
        /// Enabled as soon as the project has any available territory; channels are not checked
        /// here, unlike in IsAvailableForLicensingIn.
        /// </summary>
        public bool IsLicensingEnabled
        {
            get
            {
                return this.AvailableTerritories.Any();
            }
        }

        /// <summary>
        /// Setting a value also overwrites Format from the threshold, for example 25 gives Short
        /// and 90 gives FeatureLengthFilm; setting null clears only the duration and leaves Format
        /// as it was.
        /// </summary>
        public short? Duration_Min
        {
            get
            {
                return Duration_Min_;
            }
            set
            {
                Duration_Min_ = value;
                if (value.HasValue)
                    Format = (value < MaxShortFilmLengthInMins) ? ProjectFormat.Short : ProjectFormat.FeatureLengthFilm;
            }
        }

        /// <summary>
        /// Repairs a conflict reported by FormatDurationConflict. A Completed project keeps its
        /// duration and gets Format recomputed from it; any other status loses its duration
        /// instead, and the null write through the setter leaves Format untouched. Example: a Short
        /// with 95 minutes that is not Completed ends with no duration and stays Short; once
        /// Completed it becomes FeatureLengthFilm.
        /// </summary>
        public void FixFormatDurationConflict()
        {
            var bConflict = FormatDurationConflict();
            // The else binds to the Status check, so nothing changes when there is no conflict.
            if (bConflict)
                if (this.Status == ProjectStatus.Completed)
                    Format = (this.Duration_Min < MaxShortFilmLengthInMins) ? ProjectFormat.Short : ProjectFormat.FeatureLengthFilm;
                else
                    Duration_Min = null;
        }

        /// <summary>
        /// A conflict needs a duration: either Format is unset, or Format disagrees with the
        /// threshold, such as Short with 40 minutes or FeatureLengthFilm with 39. A null duration
        /// never conflicts, so the Completed branch of FixFormatDurationConflict always has a
        /// duration to compare.
        /// </summary>
        protected bool FormatDurationConflict()
        {
            if (Format == null && Duration_Min != null)
                return true; // no format, there is a duration. fix
            if (Format != null && Duration_Min != null && ((Duration_Min.Value >= MaxShortFilmLengthInMins && Format.Value == ProjectFormat.Short) ||
                                                           (Duration_Min.Value < MaxShortFilmLengthInMins && Format.Value == ProjectFormat.FeatureLengthFilm)))
                return true; // has mismatching format/duration
            return false;
        }

        /// <summary>
        /// Searches the roles in memory for one whose Crew name equals crewName, ignoring case;
        /// roles without a Crew are skipped before the name is read.
        /// </summary>
        public bool HasCrewPosition(string crewName)
        {
            return Roles.Where(r => r.Crew != null).Any(r => r.Crew.Name.Equals(crewName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Returns the static array built in __rgVirtualCollections: the base Entity entries first,
        /// then the three project document collections.
        /// </summary>
        public override IEnumerable<VirtualCollection> GetVirtualCollections()
        {
            return __rgVirtualCollections;
        }

        /// <summary>
        /// The crew name is read from each hire's own Role, so a hire without a Role or Crew does
        /// not qualify a role. No sort is applied, so with several matching active hires the person
        /// returned depends on the collections' enumeration order.
        /// </summary>
        public Person GetCrewPerson(string crewName)
        {
            // This picks the first role with an active hire for the crew name. It then returns the
            // person of that role's first active hire. It returns null when no such role exists.
            return Roles.Where(r => r.Hires.Any(h => h.Role != null && h.Role.Crew != null && h.Role.Crew.Name.Equals(crewName, StringComparison.OrdinalIgnoreCase) && h.Status == RoleHireStatus.Active))
                .SelectMany(r => r.Hires.Where(h => h.Status == RoleHireStatus.Active))
                .Select(rh => rh.Person)
                .FirstOrDefault();
        }

        /// <summary>
        /// Gives every navigation collection an empty HashSet so a new project can be filled before
        /// it is saved; because the setters are private, these instances are the ones callers add
        /// to.
        /// </summary>
        public Project()
        {
            Awards = new HashSet<AwardResult>();
            ScriptLocations = new HashSet<ScriptLocation>();
            Loans = new HashSet<Loan>();
            DistributionDeals = new HashSet<DistributionDeal>();
            Roles = new HashSet<Role>();
            PledgeDrives = new HashSet<PledgeDrive>();
            AvailableTerritories = new HashSet<AddressCity>();
            AvailableChannels = new HashSet<Channel>();
            Licenses = new HashSet<License>();
            Genres = new HashSet<Genre>();
            OriginalLanguages = new HashSet<Language>();
            Dubs = new HashSet<Dub>();
            Subtitles = new HashSet<Subtitle>();
            FinanceItems = new HashSet<FinanceItem>();
            ProjectRatings = new HashSet<ProjectRating>();
            VideoFormats = new HashSet<VideoFormat>();
            Constructor();
        }

        /// <summary>
        /// Marks the instance as a project through the Type member it inherits.
        /// </summary>
        private void Constructor()
        {
            Type = EntityType.Project;
        }

        /// <summary>
        /// Backing store for Duration_Min; being private, outside writes go through the public
        /// setter and so also update Format.
        /// </summary>
        private short? Duration_Min_ { get; set; }

        public string MovieName { get; set; }

        /// <summary>
        /// Limits the tagline to 140 characters for validation, and Entity Framework also takes
        /// this length for the column.
        /// </summary>
        [StringLength(140)]
        public string Tagline { get; set; }

        public string Synopsis { get; set; }

        public string SimplifiedScript { get; set; }

        public string FullScript { get; set; }

        public DateTime? ExpCompletionDate { get; set; }

        public DateTime? ExpTheatreReleaseDate { get; set; }

        public DateTime? ExpVODReleaseDate { get; set; }

        public decimal? Amount { get; set; }

        public ProjectFormat? Format { get; set; }

        public ProjectStatus Status { get; set; }

        public DateTimeOffset? DateRepresentationStarts { get; set; }

        public DateTimeOffset? DateRepresentationEnds { get; set; }

        /// <summary>
        /// Excluded from both data-contract and Json.NET serialization; InverseProperty pairs it
        /// with the Project property on AwardResult. The same attributes and private setter recur
        /// on the collections below.
        /// </summary>
        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Project")]
        public virtual ICollection<AwardResult> Awards { get; private set; }

        /// <summary>
        /// Passes the context, this project and the Awards selector to
        /// DbContextExtensions.QueryCollection and returns its queryable; each Query method below
        /// follows this pattern for its own collection.
        /// </summary>
        public IQueryable<AwardResult> QueryAwards(DbContext db)
        {
            return DbContextExtensions.QueryCollection<Project, AwardResult>(db, this, e => e.Awards);
        }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Project")]
        public virtual ICollection<ScriptLocation> ScriptLocations { get; private set; }

        public IQueryable<ScriptLocation> QueryScriptLocations(DbContext db)
        {
            return DbContextExtensions.QueryCollection<Project, ScriptLocation>(db, this, e => e.ScriptLocations);
        }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Project")]
        public virtual ICollection<Loan> Loans { get; private set; }

        public IQueryable<Loan> QueryLoans(DbContext db)
        {
            return DbContextExtensions.QueryCollection<Project, Loan>(db, this, e => e.Loans);
        }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Project")]
        public virtual ICollection<DistributionDeal> DistributionDeals { get; private set; }

        public IQueryable<DistributionDeal> QueryDistributionDeals(DbContext db)
        {
            return DbContextExtensions.QueryCollection<Project, DistributionDeal>(db, this, e => e.DistributionDeals);
        }

        public virtual Currency Currency { get; set; }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Project")]
        public virtual ICollection<Role> Roles { get; private set; }

        public IQueryable<Role> QueryRoles(DbContext db)
        {
            return DbContextExtensions.QueryCollection<Project, Role>(db, this, e => e.Roles);
        }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Project")]
        public virtual ICollection<PledgeDrive> PledgeDrives { get; private set; }

        public IQueryable<PledgeDrive> QueryPledgeDrives(DbContext db)
        {
            return DbContextExtensions.QueryCollection<Project, PledgeDrive>(db, this, e => e.PledgeDrives);
        }

        /// <summary>
        /// Territories are AddressCity rows matched through State.Country and its Continent, so a
        /// city whose country has no Code2, or whose continent has no Code, covers more than one
        /// country in the availability filters.
        /// </summary>
        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("AvailableForProjects")]
        public virtual ICollection<AddressCity> AvailableTerritories { get; private set; }

        public IQueryable<AddressCity> QueryAvailableTerritories(DbContext db)
        {
            return DbContextExtensions.QueryCollection<Project, AddressCity>(db, this, e => e.AvailableTerritories);
        }

        /// <summary>
        /// Each available channel is paired with candidate countries in the distribution filter,
        /// and a deal blocks only the channels it lists.
        /// </summary>
        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("AvailableForProjects")]
        public virtual ICollection<Channel> AvailableChannels { get; private set; }

        public IQueryable<Channel> QueryAvailableChannels(DbContext db)
        {
            return DbContextExtensions.QueryCollection<Project, Channel>(db, this, e => e.AvailableChannels);
        }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Project")]
        public virtual ICollection<License> Licenses { get; private set; }

        public IQueryable<License> QueryLicenses(DbContext db)
        {
            return DbContextExtensions.QueryCollection<Project, License>(db, this, e => e.Licenses);
        }

        public virtual User RepresentationSetBy { get; set; }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Projects")]
        public virtual ICollection<Genre> Genres { get; private set; }

        public IQueryable<Genre> QueryGenres(DbContext db)
        {
            return DbContextExtensions.QueryCollection<Project, Genre>(db, this, e => e.Genres);
        }

        /// <summary>
        /// Shown as the "Story &amp; Script" document collection in the virtual collection list.
        /// </summary>
        public virtual Collection StoryDocumentCollection { get; set; }

        /// <summary>
        /// Shown as the "Licensing &amp; Distribution" document collection in the virtual
        /// collection list.
        /// </summary>
        public virtual Collection LicensingDocumentCollection { get; set; }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("ProjectOriginals")]
        public virtual ICollection<Language> OriginalLanguages { get; private set; }

        public IQueryable<Language> QueryOriginalLanguages(DbContext db)
        {
            return DbContextExtensions.QueryCollection<Project, Language>(db, this, e => e.OriginalLanguages);
        }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Project")]
        public virtual ICollection<Dub> Dubs { get; private set; }

        public IQueryable<Dub> QueryDubs(DbContext db)
        {
            return DbContextExtensions.QueryCollection<Project, Dub>(db, this, e => e.Dubs);
        }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Project")]
        public virtual ICollection<Subtitle> Subtitles { get; private set; }

        public IQueryable<Subtitle> QuerySubtitles(DbContext db)
        {
            return DbContextExtensions.QueryCollection<Project, Subtitle>(db, this, e => e.Subtitles);
        }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Project")]
        public virtual ICollection<FinanceItem> FinanceItems { get; private set; }

        public IQueryable<FinanceItem> QueryFinanceItems(DbContext db)
        {
            return DbContextExtensions.QueryCollection<Project, FinanceItem>(db, this, e => e.FinanceItems);
        }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Project")]
        public virtual ICollection<ProjectRating> ProjectRatings { get; private set; }

        public IQueryable<ProjectRating> QueryProjectRatings(DbContext db)
        {
            return DbContextExtensions.QueryCollection<Project, ProjectRating>(db, this, e => e.ProjectRatings);
        }

        /// <summary>
        /// Shown as the "Funding" document collection in the virtual collection list.
        /// </summary>
        public virtual Collection FundingCollection { get; set; }

        [IgnoreDataMember]
        [JsonIgnore]
        [InverseProperty("Projects")]
        public virtual ICollection<VideoFormat> VideoFormats { get; private set; }

        public IQueryable<VideoFormat> QueryVideoFormats(DbContext db)
        {
            return DbContextExtensions.QueryCollection<Project, VideoFormat>(db, this, e => e.VideoFormats);
        }

        /// <summary>
        /// Declared new, so it hides Entity's array of the same name; it is built once, when the
        /// type is initialized, by appending the three project document collections after the base
        /// entries.
        /// </summary>
        protected new static readonly VirtualCollection[] __rgVirtualCollections = Entity.__rgVirtualCollections.Concat(new VirtualCollection[]
        {
            VirtualCollection.Create<Project>(p => p.StoryDocumentCollection, "Story & Script", CollectionType.Document, true),
            VirtualCollection.Create<Project>(p => p.LicensingDocumentCollection, "Licensing & Distribution", CollectionType.Document, true),
            VirtualCollection.Create<Project>(p => p.FundingCollection, "Funding", CollectionType.Document, true)
        }).ToArray();
    }


}
