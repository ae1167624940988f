/*
 * Checks the SQL that the data layer's LINQ queries produce, without running it, by matching text
 * fragments. Some queries are turned into text with ToString or ToTraceString. Others are
 * collected with OfflineSql.Capture, which the tests expect to return one text per query an action
 * sends, in call order. Each test opens its own ModelContext. Entities are built in memory with
 * chosen ids through WithId and the local Also helper, so expected id lists such as IN (13, 23)
 * follow from those ids. Besides SQL shape, the tests pin down which inputs throw and when no
 * query is sent at all.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Linq;
using Lanritra.Data;
using Utils;
using Xunit;

namespace Tests.Data
{
    /// <summary>The SQL that the data layer's queries produce, read offline.</summary>
    public class QueryTests
    {
        /// <summary>
        /// Builds a city-state-country-continent chain from one base id: the city gets id+3, its
        /// state id+2 and its country id+1, all under continent 1 with code EU. So Country(10,
        /// "FR") gives city 13, state 12 and country 11, which is why the IN list below expects 13
        /// and 23.
        /// </summary>
        static AddressCity Country(int id, string code2) => new AddressCity().WithId(id + 3)
            .Also(c => c.State = new AddressState { Country = new AddressCountry { Code2 = code2, Continent = new AddressContinent { Code = "EU" }.WithId(1) }.WithId(id + 1) }.WithId(id + 2));

        // The places inside given territories, and the active theatres in a territory or at a post code.
        [Fact]
        public void TerritoriesAndTheatres()
        {
            using (var db = new ModelContext())
            {
                var sql = db.GetSubordinatetTerritories(new[] { Country(10, "FR"), Country(20, "DE") }).ToString();
                Assert.Contains("FROM [dbo].[AddressCities]", sql);
                Assert.Contains("EXISTS", sql);
                // The two city ids may come out in either order, so the pattern accepts both.
                Assert.Matches(@"IN \((13, 23|23, 13)\)", sql);

                sql = db.GetTheatersByCityId(Country(10, "FR")).ToString();
                Assert.Contains("[IsActive] = 1", sql);
                Assert.Contains("[dbo].[FacilityAddresses]", sql);
                // With a null city the query has no FacilityAddresses join at all.
                Assert.DoesNotContain("FacilityAddresses", db.GetTheatersByCityId(null).ToString());

                sql = db.GetTheatersByPostCode("75001").ToString();
                // The post code is sent as a parameter, not written into the SQL text.
                Assert.Contains("[PostalCode] = @p__linq__0", sql);
            }
        }

        // Full-text search becomes prefix terms joined by AND in the store function, its double quotes dropped; an empty query is refused;
        // a collection matches through its entities.
        [Fact]
        public void FullTextSearchOfEntitiesAndCollections()
        {
            using (var db = new ModelContext())
            {
                var search = (ObjectQuery<EntitiesSearchResult>)db.spSearchEntities(" blue  sky ");
                // " blue  sky " becomes "blue*" AND "sky*": extra spaces are dropped, each word is
                // quoted with a trailing star, and the words are joined by AND.
                Assert.Equal("\"blue*\" AND \"sky*\"", search.Parameters["query"].Value);
                Assert.Contains("[dbo].[spSearchEntities](@query)", search.ToTraceString());
                // Double quotes typed by the user are stripped before quoting, so "blue \"sky\""
                // gives the same parameter as the plain words.
                Assert.Equal("\"blue*\" AND \"sky*\"", ((ObjectQuery<EntitiesSearchResult>)db.spSearchEntities("blue \"sky\"")).Parameters["query"].Value);

                var user = Make.User(7);
                // mystuff: true is expected to add the EntityAdmins condition, and one entity type
                // limits the query to that type's table.
                var sql = db.QueryEntitites(user, "blue", new[] { EntityType.Project }, mystuff: true).ToString();
                Assert.Contains("[dbo].[spSearchEntities](@query)", sql);
                Assert.Contains("[dbo].[Entities_Project]", sql);
                Assert.Contains("ORDER BY [Project", sql);
                Assert.Contains("[EntityAdmins]", sql);

                sql = db.QueryEntitites(user, null).ToString();
                // Without a search text, the query has no full-text store function.
                Assert.DoesNotContain("spSearchEntities", sql);
                Assert.Contains("3 <> [Extent1].[Type]", sql);

                sql = db.QueryCollections(user, "blue", new[] { CollectionType.Image }, mystuff: true).ToString();
                Assert.Contains("[dbo].[spSearchEntities](@query)", sql);
                Assert.Contains("[Creator_Id] = @p__linq__", sql);
                Assert.Contains("[CollectionEntities] AS [Extent2]", sql);
                Assert.Contains("[Extent2].[EntityId] = [Extent3].[KEY]", sql);

                // A query that is only whitespace is refused with ArgumentException. An undefined
                // entity type must throw exactly Exception, because xUnit's Assert.Throws does not
                // accept derived types.
                Assert.Throws<ArgumentException>(() => db.spSearchEntities(" "));
                Assert.Throws<Exception>(() => db.QueryEntitites(user, null, new[] { (EntityType)9 }));
            }
        }

        // The default packages are the first live default by id; a currency is found by id.
        [Fact]
        public void DefaultPackagesAndCurrency()
        {
            using (var db = new ModelContext())
            {
                // Each of the three reads is expected to send one query and give null, so the
                // capture holds three texts in the order of the calls.
                var rgSql = OfflineSql.Capture(db, () =>
                {
                    Assert.Null(db.DefaultStoragePackage);
                    Assert.Null(db.DefaultDeliveryPackage);
                    Assert.Null(db.GetCurrency("EUR"));
                });
                Assert.Equal(3, rgSql.Count);
                Assert.Contains("[dbo].[BillingPackages_StoragePackage]", rgSql[0]);
                Assert.Contains("WHERE ([Extent2].[IsDefault] = 1) AND ([Extent2].[DateDeleted] IS NULL)", rgSql[0]);
                Assert.Contains("ORDER BY [Project1].[Id] ASC", rgSql[0]);
                Assert.Contains("[dbo].[BillingPackages_DeliveryPackage]", rgSql[1]);
                Assert.Contains("FROM [dbo].[Currencies]", rgSql[2]);
            }
        }

        // A collection queried through its owner, ids loaded in one query, the placeholder rows
        // of the territory levels; a detached owner has no collection query.
        [Fact]
        public void DbContextExtensionQueries()
        {
            using (var db = new ModelContext())
            {
                var project = new Project().WithId(5);
                // A project that the context does not track has no collection query, so building
                // its SQL throws. After Attach, the project key is bound as EntityKeyValue1.
                Assert.Throws<InvalidOperationException>(() => project.QueryProjectRatings(db).ToString());
                db.Projects.Attach(project);
                Assert.Contains("[ProjectId] = @EntityKeyValue1", ((ObjectQuery)project.QueryProjectRatings(db)).ToTraceString());

                // Null ids are skipped: { 1, null, 2 } loads with IN (1, 2).
                Assert.Matches(@"IN \(1, 2\)", db.Users.Load(new int?[] { 1, null, 2 }).ToString());
                // ToCities is expected to add placeholder rows whose Code2, Code and Name are
                // NULL, one kind for each territory level.
                var sql = db.AddressContinents.ToCities().ToString();
                Assert.Contains("[Code2] IS NULL", sql);
                Assert.Contains("[Code] IS NULL", sql);
                Assert.Contains("[Name] IS NULL", sql);

            }
            using (var db = new ModelContext())
            {
                var rgSql = OfflineSql.Capture(db, () => Assert.Empty(new[] { new Project().WithId(5), null }.FetchRelated(db, p => p.Creator)));
                Assert.Single(rgSql);
                Assert.Contains("WHERE [Extent1].[Id] IN (5)", rgSql[0]);
                Assert.Empty(OfflineSql.Capture(db, () => new Project[0].FetchRelated(db, p => p.Creator)));

                // FetchAdmins sends two queries: first the entity admins, then the creators.
                rgSql = OfflineSql.Capture(db, () => Assert.Empty(new[] { new Project().WithId(5) }.FetchAdmins(db)));
                Assert.Equal(2, rgSql.Count);
                Assert.Contains("[dbo].[EntityAdmins]", rgSql[0]);
                Assert.Contains("[Creator_Id]", rgSql[1]);
            }
        }

        // IncludeRequired includes each required reference whose type lists this one back.
        [Fact]
        public void IncludeRequiredJoinsRequiredReferences()
        {
            using (var db = new ModelContext())
            {
                // IncludeRequired adds the joins to Projects and Ratings. The plain set, checked
                // next, has no Ratings join.
                var sql = ((DbQuery<ProjectRating>)db.ProjectRatings).IncludeRequired().ToString();
                Assert.Contains("[dbo].[Entities_Project]", sql);
                Assert.Contains("[dbo].[Ratings]", sql);
                Assert.DoesNotContain("[dbo].[Ratings]", db.ProjectRatings.ToString());
            }
        }
    }

    /// <summary>
    /// Runs an action on an object and returns that same object, so nested initialisation can stay
    /// inside one expression, as in Country.
    /// </summary>
    static class AlsoExtensions
    {
        public static T Also<T>(this T o, Action<T> fn) { fn(o); return o; }
    }
}
