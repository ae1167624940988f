/*
 * Runs Cinando's API client and its site scraper against the local CinandoServer from stubs. One
 * StandIn fixture is shared by every test in the class. StandIn clears the scraper's page cache
 * and picks a free port. It then points the CinandoUrl and CinandoApiUrl app settings at that
 * port, and starts the server with the key, IV and partner that Cinando itself holds, so the key
 * check and password hash on both sides agree. Expected values come from cinando.xml beside the
 * test binaries. The Collection attribute keeps these tests from running in parallel with the
 * other tests of that xUnit collection, which also set app settings.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Stubs.Cinando;
using Utils;
using Xunit;

namespace Tests.Web
{
    /// <summary>Cinando's client and scraper against the stand-in server (stubs/Cinando) on 127.0.0.1.</summary>
    [Collection(AppSettingsReaders.Name)]
    public class CinandoTests : IClassFixture<CinandoTests.StandIn>
    {
        private readonly StandIn _standIn;

        public CinandoTests(StandIn standIn)
        {
            _standIn = standIn;
        }

        /// <summary>
        /// As an xUnit class fixture, this is created once before the class's first test and
        /// disposed after its last, so all tests share one server and its sessions.
        /// </summary>
        public sealed class StandIn : IDisposable
        {
            internal readonly CinandoServer _server;

            public StandIn()
            {
                // Cinando's scraper keeps pages a day under the temp folder: start without them.
                string strCache = Path.Combine(Path.GetTempPath(), "CachingWebClient", "cinando");
                if (Directory.Exists(strCache)) Directory.Delete(strCache, true);
                // Cinando reads its addresses once: they are set before its first use.
                string strUrl = "http://127.0.0.1:" + LocalServer.FreePort();
                LocalServer.SetAppSetting("CinandoUrl", strUrl);
                LocalServer.SetAppSetting("CinandoApiUrl", strUrl + "/Services.ashx");
                // The key, IV and partner must be Cinando's own values; otherwise every API call
                // is answered "key not valid".
                _server = new CinandoServer(strUrl, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cinando.xml"),
                    Cinando.CinandoKey, Cinando.CinandoIV, Cinando.CinandoPartner);
            }

            public void Dispose()
            {
                // Closing the listener makes the server's wait for a request fail, which ends its
                // background loop.
                _server.Dispose();
            }
        }

        [Fact]
        public void GetAccountByLoginOrIdAndNullForAnUnknownLogin()
        {
            var account = Cinando.GetAccount("ana@sunset.example", "secret");
            Assert.Equal(501, account.cAccount);
            Assert.Equal("Ana", account.FirstName);
            Assert.Equal("Moreau", account.LastName);
            Assert.Equal(new[] { 9001, 9101, 9102 }, account.GetPeopleIds());
            Assert.Equal(new int?[] { 42, null, 43 }, account.People.Select(p => p.cCompany));
            Assert.Equal("US", account.CountryCode);

            Assert.Equal(new[] { 9001, 9101, 9102 }, Cinando.GetAccount(501).GetPeopleIds());
            // An unknown login gives null rather than an exception. The server answers it with
            // plain text, not XML.
            Assert.Null(Cinando.GetAccount("nobody@example.test", "secret"));
        }

        [Fact]
        public void SearchFilmsGivesEachFilmsDetails()
        {
            // The company's films: current, project and past.
            Assert.Equal(new[] { 7001, 7002, 7003 }, Cinando.SearchFilms(42).Select(f => f.Id));
            // A null company searches all films by title, so the films whose title contains
            // "train" match whatever their kind.
            Assert.Equal(new[] { 7001, 7003 }, Cinando.SearchFilms(null, "train").Select(f => f.Id));
            Assert.Empty(Cinando.SearchFilms(42, "no such title"));

            var film = Cinando.GetFilmDetails(7001);
            Assert.Equal(42, film.CompanyId);
            Assert.Equal("SUNSET PICTURES", film.CompanyName);
            Assert.Equal("The Last Train", film.Title);
            Assert.Equal("Completed", film.ProductionStatus);
            Assert.Equal(2016, film.YearOfProduction);
            Assert.Equal((short)104, film.Duration_Min);
            Assert.Equal(new[] { "Drama", "Thriller" }, film.Genres);
            Assert.Equal(new[] { "English", "Spanish" }, film.Languages);
            Assert.Equal(new[] { "http://cinando.com/img/film/7001-l.jpg", "http://img.example/film/7001-p.jpg" }, film.Images.Select(i => i.Url));
            Assert.Equal("portrait", film.ProfileImage.Name);
            // An unknown film id gives null. The server answers it with "No data found".
            Assert.Null(Cinando.GetFilmDetails(7999));
        }

        [Fact]
        public void GetCinandoCountriesTakesOnlyCountries()
        {
            var countries = Cinando.GetCinandoCountries();
            Assert.Equal(new[] { "FRANCE", "KOREA (South)", "USA" }, countries.Keys);
            Assert.Equal(226, countries["USA"]);
        }

        [Fact]
        public void GetCompanyDetailsAndSearchPeople()
        {
            var company = Cinando.GetCompanyDetails(42);
            Assert.Equal("Sunset Pictures", company.Name);
            Assert.Equal("6000 Sunset Blvd", company.Address);
            Assert.Equal("Los Angeles", company.City);
            Assert.Equal("90028", company.PostalCode);
            Assert.Equal("United States", company.Country);
            Assert.Equal("+1 323 555 0100", company.Phone);
            Assert.Equal("+1 323 555 0101", company.Fax);
            Assert.Equal("http://sunset.example", company.WebSite);
            Assert.Equal("http://cinando.com/img/company/42.jpg", company.LogoUrl);
            // An unknown company's detail page is a 404, which the scraper turns into null.
            Assert.Null(Cinando.GetCompanyDetails(99));

            var people = Cinando.SearchPeople(42).ToList();
            Assert.Equal(new[] { "Ana Moreau", "Tom Reyes" }, people.Select(p => p.Name));
            Assert.Equal(new[] { "+1 310 555 0199", "+1 323 555 0102" }, people.Select(p => p.Phone));
            Assert.Equal(new[] { null, "http://img.example/p/9002.jpg" }, people.Select(p => p.ThumbmailUrl));
            Assert.All(people, p => Assert.Equal(42, p.CompanyId));
            Assert.Equal(9001, people[0].Id);
            Assert.Equal("ana@sunset.example", people[0].Email);
        }

        // The scraper signs in again only when its session cookie is about to expire.
        [Fact]
        public void ScraperKeepsItsSessionUntilTheCookieExpires()
        {
            // Test order is not fixed, so this first call makes sure a session exists before the
            // login count is read. The next call must then reuse that session without signing in.
            Cinando.SearchPeople(42).ToList();
            int logins = _standIn._server.Logins;
            Assert.Equal(2, Cinando.SearchPeople(42).Count());
            Assert.Equal(logins, _standIn._server.Logins);

            // The scraper's cookies live in a private static field, read here through reflection.
            // An expiry one minute ahead counts as about to expire, so the next search signs in
            // exactly once more.
            var cookies = (CookieCollection)typeof(Cinando).GetField("_cookies", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            cookies["ASP.NET_SessionId"].Expires = DateTime.Now.AddMinutes(1);
            Assert.Equal(2, Cinando.SearchPeople(42).Count());
            Assert.Equal(logins + 1, _standIn._server.Logins);
        }

        [Fact]
        public void GetAuthenticatedSignsKeyAccountAndTime()
        {
            // Returns the account, the current Unix time in seconds, and a signature. The
            // signature is the base 64 SHA-1 of the UTF-8 text key|account|time, recomputed below.
            // The time is allowed to lag the test's clock by up to five seconds.
            var values = Cinando.GetAuthenticated(501);
            long now = (long)values["now"];
            Assert.Equal(501, values["cAccount"]);
            Assert.InRange(DateTimeOffset.UtcNow.ToUnixTimeSeconds() - now, 0, 5);
            using (var sha1 = SHA1.Create())
                Assert.Equal(Convert.ToBase64String(sha1.ComputeHash(Encoding.UTF8.GetBytes(Cinando.CinandoKey + "|501|" + now))), values["sig"]);
        }
    }
}
