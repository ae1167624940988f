/*
 * Seeds the database for migrations. Seed ensures the admin role and account and the default video
 * formats, then, only when _runSeed is true, runs larger seeders for channels, email template
 * assets, addresses, languages, keywords and Stripe country specs. Downloads go through a
 * CachingWebClient, each with a temp-folder path and a thirty-day span. Both Merge overloads
 * reconcile new objects with stored rows by a key or by entity finders, copy chosen properties
 * onto matches, add the rest and save in batches. Address seeding runs continents, currencies,
 * countries, states, then cities, as each step looks up rows saved before it.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data.Entity;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Validation;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Web;
    using System.Xml.Linq;
    using Ionic.Zip;
    using Utils;

    /// <summary>
    ///   Configuration for EF migrations and database initialization.
    /// </summary>
    public sealed class Configuration : DbMigrationsConfiguration<ModelContext>
    {
        /// <summary>
        ///   Change to true to re-seed the database.
        /// </summary>
        private bool _runSeed;

        /// <summary>
        ///   Widely used regular expression. Splits a string on all unescaped commas.
        /// </summary>
        private readonly Regex _reSplit = new Regex(@"(?<!\\),");

        /// <summary>
        ///   Widely used regular expression. Matches the quoted or unquoted fields of a CSV line.
        /// </summary>
        private readonly Regex _reSplitCSV = new Regex(@"(""[^""]*"" | [^""][^,]*)[\n,]*", RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace);

        /// <summary>
        ///   Cached temporary path for use during the seed. Initialized before first use.
        /// </summary>
        private readonly string _strTempPath = Path.GetTempPath();

        /// <summary>
        ///   Timespan used to cache items downloaded during the seed.
        /// </summary>
        private static readonly TimeSpan _tsCache = TimeSpan.FromDays(30);

        /// <summary>
        ///   Crew finders used to merge roles.
        /// </summary>
        private static readonly IEntityFinder<Role>[] _rgRoleFinders = new IEntityFinder<Role>[]
        {
            EntityFinder.Create<Role, Tuple<Project, CrewPosition, int>>(r => Tuple.Create(r.Project, r.Crew, r.Crew == null ? r.Id : 0)),
        };

        /// <summary>
        ///   Character finders used to merge parts.
        /// </summary>
        private static readonly IEntityFinder<Part>[] _rgPartFinders = new IEntityFinder<Part>[]
        {
            EntityFinder.Create<Part, Tuple<Project, string>>(p => Tuple.Create(p.Project, StringUtils.CleanName(p.CharacterName, true))),
        };

        /// <summary>
        ///   Person finders used to merge people.
        /// </summary>
        private static readonly IEntityFinder<Person>[] _rgPersonFinders = new IEntityFinder<Person>[]
        {
            EntityFinder.Create<Person, string>(p => p.SourceKeys.SafeGet("freebase")),
            EntityFinder.Create<Person, string, AddressCity>(p => StringUtils.CleanName(p.Name, true), p => p.City),
        };

        /// <summary>
        ///   Project finders used to merge projects.
        /// </summary>
        private static readonly IEntityFinder<Project>[] _rgProjectFinders = new IEntityFinder<Project>[]
        {
            EntityFinder.Create<Project, string>(p => p.SourceKeys.SafeGet("freebase")),
            EntityFinder.Create<Project, string>(p => p.SourceKeys.SafeGet("ech")),
            EntityFinder.Create<Project, string, int?>(p => StringUtils.CleanName(p.Name, true), p => p.ExpTheatreReleaseDate == null ? (int?) null : p.ExpTheatreReleaseDate.Value.Year),
        };

        /// <summary>
        ///   Institution finders used to merge institutions.
        /// </summary>
        private static readonly IEntityFinder<Institution>[] _rgInstitutionFinders = new IEntityFinder<Institution>[]
        {
            EntityFinder.Create<Institution, string>(i => i.SourceKeys.SafeGet("freebase")),
            EntityFinder.Create<Institution, string>(i => StringUtils.CleanName(i.Name, true)),
        };

        /// <summary>
        ///   Table to map country names.
        /// </summary>
        private static readonly Tuple<string, string>[] _rgCountryMap = new[]
        {
            Tuple.Create("United States of America", "US"),

            Tuple.Create("England", "GB"),
            Tuple.Create("Scotland", "GB"),
            Tuple.Create("Wales", "GB"),
            Tuple.Create("Northern Ireland", "GB"),
            Tuple.Create("Republic of Ireland", "IE"),
        };

        /// <summary>
        ///   Initializes a Configuration object with default values.
        /// </summary>
        public Configuration()
        {
            // With automatic migrations off, EF changes the schema only through explicit migration
            // classes; a model change without one is not applied on its own.
            AutomaticMigrationsEnabled = false;
        }

        /// <summary>
        ///   Constructs a new Configuration object.
        /// </summary>
        public Configuration(bool runSeed = true)
            : this()
        {
            // When runSeed is false, Seed returns after the admin account, admin role and video
            // formats; RunSeed sets the flag back to true before calling Seed.
            _runSeed = runSeed;
        }

        /// <summary>
        ///   Enables the full database seed and runs it on the given context.
        /// </summary>
        public void RunSeed(ModelContext context)
        {
            // Set first because Seed returns early while the flag is false; it stays true, so
            // later Seed calls on this instance also run the full seed.
            _runSeed = true;
            // The admin and video format part uses the passed context, but every full seeder after
            // it except the email templates opens its own context.
            Seed(context);
        }

        /// <summary>
        ///   Seeds the database with admin users, new objects, and any changes to current objects.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities", Justification = "Raw SQL from embedded resources.")]
        protected override void Seed(ModelContext db)
        {
            // migrations and seeding should be faster with change notifications disabled
            db.Configuration.AutoDetectChangesEnabled = false;
            // Validation stays on so a bad entity raises DbEntityValidationException, which the
            // SaveChanges wrapper rewrites into one readable message.
            db.Configuration.ValidateOnSaveEnabled = true;

            // try to initialize membership database; errors are handled by the account controller
            try
            {
                // Points WebMatrix membership at the ModelContext connection string, using table
                // Users with Id as key and Account as the user name column; the last argument lets
                // it create missing tables. Any exception is swallowed so the rest of the seed
                // still runs.
                WebMatrix.WebData.WebSecurity.InitializeDatabaseConnection("ModelContext", "Users", "Id", "Account", true);
            }
                // ReSharper disable once EmptyGeneralCatchClause
            catch
            {
            }

            DateTime dtNow = DateTime.UtcNow;

            // ensure role
            if (!System.Web.Security.Roles.RoleExists("admin"))
                System.Web.Security.Roles.CreateRole("admin");

            // create super admin
            if (!WebMatrix.WebData.WebSecurity.UserExists("admin"))
                WebMatrix.WebData.WebSecurity.CreateUserAndAccount("admin", "ADMIN_PASSWORD_PLACEHOLDER", new {ResetToken = "admin", Utils.WebUtils.SystemEmailAddress.Address});

            // assign role
            if (!System.Web.Security.Roles.GetRolesForUser("admin").Contains("admin"))
                System.Web.Security.Roles.AddUsersToRoles(new[] {"admin"}, new[] {"admin"});

            // add video formats
            if (!db.VideoFormats.Any())
            {
                // Formats are added only while the table is empty, so existing rows are never
                // edited here; SD is added without a vertical resolution.
                db.VideoFormats.Add(new VideoFormat {Name = "SD", Description = "Standard Definition"});
                db.VideoFormats.Add(new VideoFormat {Name = "HD", Description = "High Definition", VerticalResolution = 720});
                db.VideoFormats.Add(new VideoFormat {Name = "Full HD", Description = "Full High Definition", VerticalResolution = 1080});
                db.VideoFormats.Add(new VideoFormat {Name = "4K UHD", Description = "4K Ultra High Definition", VerticalResolution = 2160});
            }

            // Saved before the early return below, so the admin setup and formats persist even
            // when the full seed is off.
            SaveChanges(db);

            // Everything after this point downloads or reads larger data sets.
            if (!_runSeed)
                return;

            // SeedEmailTemplates needs the admin account created above, and SeedStripeCountrySpecs
            // reads the countries and currencies that SeedAddress saves, so this order matters.
            SeedChannels();
            SeedEmailTemplates(db);
            SeedAddress();
            SeedLanguages();
            SeedKeywords();
            SeedStripeCountrySpecs();
        }

        /// <summary>
        /// Upserts the fixed list of distribution channels by Name, so running it again updates
        /// matching rows and adds only missing ones.
        /// </summary>
        public void SeedChannels()
        {
            using (ModelContext context = CreateModelContext())
            {
                Trace.WriteLine("adding channels...");

                var rgChannels = new[]
                {
                    new Channel {Name = "Theatrical"},
                    new Channel {Name = "SVOD"},
                    new Channel {Name = "VOD"},
                    new Channel {Name = "DVD"},
                    new Channel {Name = "TV"},
                    new Channel {Name = "Pay TV"},
                    new Channel {Name = "Ancillary"},
                };
                // Channels dropped from this list are not removed from the database; AddOrUpdate
                // only adds or updates.
                context.Channels.AddOrUpdate(c => c.Name, rgChannels.ToArray());
                SaveChanges(context);
            }
        }

        /// <summary>
        ///   Seed the database with Keywords.
        /// </summary>
        public void SeedKeywords()
        {
            using (ModelContext context = CreateModelContext())
            using (CachingWebClient webClient = CreateWebClient())
            {
                Trace.WriteLine("adding keywords...");

                // http://stackoverflow.com/questions/2539212/word-list-english

                IEnumerable<Keyword> rgNew =
                    webClient.DownloadString("http://www.cs.duke.edu/~ola/ap/linuxwords", Path.Combine(_strTempPath, "words.txt"), _tsCache)
                        .Split('\n')
                        .Where(s => !string.IsNullOrWhiteSpace(s))
                        .Distinct(StringComparer.OrdinalIgnoreCase)
                        .Select(s => new Keyword {Name = s});

                // Words are split on newlines, blanks dropped and case-insensitive duplicates
                // removed before Merge. With no property map, existing keywords are left as they
                // are and only unseen words are added; Merge would also match a repeated word to
                // the copy it had just added rather than insert it twice.
                Merge(context, context.Keywords, rgNew, null, k => k.Name, null, StringComparer.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        ///   Seed the database with address languages.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Needs refactoring.")]
        public void SeedLanguages()
        {
            using (ModelContext context = CreateModelContext())
            using (CachingWebClient webClient = CreateWebClient())
            {
                Trace.WriteLine("adding languages...");

                // http://www.loc.gov/standards/iso639-2/
                // http://www.loc.gov/standards/iso639-2/ISO-639-2_utf-8.txt

                var rgNewPairs = from s in webClient.DownloadString("http://www.loc.gov/standards/iso639-2/ISO-639-2_utf-8.txt", Path.Combine(_strTempPath, "languages.csv"), _tsCache).Split('\n').Skip(1)
                                 where !string.IsNullOrWhiteSpace(s)
                                 let ps = s.Split('|')
                                 where ps[0].Length == 3 // ISO 639-2/T code
                                 select new
                                 {
                                     // Lines are pipe-separated and the first line is skipped.
                                     // ps[0], the three-letter code, is both dictionary key and
                                     // Id; ps[2] becomes Code2, or null when blank; ps[3] is cut
                                     // at its first semicolon, so a name field 'A; B' gives Name
                                     // 'A'. Rows whose first field is not three characters are
                                     // dropped.
                                     K = ps[0],

                                     V = new Language
                                     {
                                         Id = ps[0],
                                         Code2 = string.IsNullOrWhiteSpace(ps[2]) ? null : ps[2],
                                         Name = ps[3].Split(';')[0]
                                     }
                                 };

                // ToDictionary throws ArgumentException if two rows share a three-letter code
                // ignoring case, so a duplicate code stops the language seed.
                var rgNewMap = rgNewPairs.ToDictionary(p => p.K, p => p.V, StringComparer.InvariantCultureIgnoreCase);

                // Matched by Id ignoring case; existing languages get only Name and Code2
                // overwritten.
                Merge(context, context.Languages, rgNewMap.Values, null, l => l.Id, k => new {k.Name, k.Code2}, StringComparer.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        ///   Seed the database with address data: continents, countries, states, cities.
        /// </summary>
        /// <param name="limit"> The limit. </param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Split in to smaller methods to help with maintenance.")]
        public void SeedAddress(int? limit = null)
        {
            using (ModelContext context = CreateModelContext())
            using (CachingWebClient webClient = CreateWebClient())
            {
                Trace.WriteLine("adding addresses...");

                var rgCSV = new Regex(@"(?<!\\),");
                var rgHtml = new Regex(@"(""[^;]*""|[^;]*)[;\n]", RegexOptions.Compiled);
                // Matches one table row whose tr has class row1 or row2, with the CRLF and tab
                // layout exactly as in the pattern; with IgnorePatternWhitespace the literal
                // spaces in the pattern are ignored. Each td, empty or not, adds one capture to
                // the 'cell' group, so cells are read later by capture index.
                var reSymbol = new Regex("\r\n<tr[^>]*class=\"row[12]\"[^>]*>\r\n(?:\r\n<td[^>]*>\r\n\t(?:\r\n\t\t(?<cell>) </td>\r\n\t\t|\r\n\t\t(?<cell> (?: .(?!</td>) )+ . ) </td>\r\n\t)\r\n)*\r\n</tr>\r\n", RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace);

                // continents

                var rgNewContinents = new[]
                {
                    new AddressContinent {Code = "AF", Name = "Africa"},
                    new AddressContinent {Code = "AN", Name = "Antarctica"},
                    new AddressContinent {Code = "AS", Name = "Asia"},
                    new AddressContinent {Code = "EU", Name = "Europe"},
                    new AddressContinent {Code = "NA", Name = "North America"},
                    new AddressContinent {Code = "SA", Name = "South America"},
                    new AddressContinent {Code = "OC", Name = "Oceania"},
                    new AddressContinent {Code = null, Name = "(Worldwide)"}, // this is not a real continent, and should never be shown. its used in location filters.
                };

                Trace.WriteLine(" continents...");
                // Continents are upserted by Code; the worldwide entry carries a null Code and,
                // like the others, gets a placeholder country further down.
                context.AddressContinents.AddOrUpdate(continent => continent.Code, rgNewContinents.ToArray());
                // Saved now because the country step queries AddressContinents from the database
                // for each country.
                SaveChanges(context);

                // build ISO country name mapping ["ISO 3166 Country Name"] -> [ISO 3166 Country Code], i.e. ["UNITED STATES"] -> ["US"]
                const string strURLISOCountries = "http://www.iso.org/iso/home/standards/country_codes/country_names_and_code_elements_xml-temp.htm";

                string strPathISOCountries = Path.Combine(_strTempPath, "iso-countries.xml");
                // Maps each ISO 3166 country name to its two-letter code, ignoring case;
                // ToDictionary throws if the file repeats a name.
                IDictionary<string, string> mapISOCountries = XDocument.Parse(webClient.DownloadString(strURLISOCountries, strPathISOCountries, _tsCache))
                    .Root.Elements("ISO_3166-1_Entry")
                    .ToDictionary(e => e.Element("ISO_3166-1_Country_name").Value, e => e.Element("ISO_3166-1_Alpha-2_Code_element").Value, StringComparer.InvariantCultureIgnoreCase);

                // Adds a second spelling that points to the same code, so currency rows using it
                // still find a country; the indexer throws KeyNotFoundException if the longer name
                // is missing from the download.
                mapISOCountries["CONGO, THE DEMOCRATIC REPUBLIC OF"] = mapISOCountries["CONGO, THE DEMOCRATIC REPUBLIC OF THE"];

                // build currency -> symbol mapping from XE
                const string strUrlXE = "http://www.xe.com/symbols.php";
                string strPathXE = Path.Combine(_strTempPath, "symbols.html");
                string strHTMLXE = webClient.DownloadString(strUrlXE, strPathXE, _tsCache);

                MatchCollection rgXEMatches = reSymbol.Matches(strHTMLXE);
                // Keeps matches in which the 'cell' group captured; the next step reads captures 1
                // and 3, so a kept row with fewer than four cells throws
                // ArgumentOutOfRangeException.
                IEnumerable<Group> rgXESymbols = rgXEMatches.Cast<Match>().Where(m => m.Success && m.Groups.Count == 2 && m.Groups["cell"].Success).Select(m => m.Groups["cell"]);

                // The symbol regex captures each table cell in group "cell". Capture 1 is taken as
                // the currency code and capture 3 as its symbol. Only three-letter codes are kept,
                // and the first symbol wins for each code.
                Dictionary<string, string> mapCurrencySymbols = rgXESymbols.GroupBy(g => g.Captures[1].Value, g => HttpUtility.HtmlDecode(g.Captures[3].Value), StringComparer.InvariantCultureIgnoreCase).Where(g => !string.IsNullOrEmpty(g.Key) && g.Key.Length == 3).ToDictionary(g => g.Key, g => g.First(), StringComparer.InvariantCultureIgnoreCase);

                // https://www.iso.org/iso-4217-currency-codes.html
                const string strUrlISOCodes = "http://www.currency-iso.org/dam/downloads/lists/list_one.xml";

                // build currency set from ISO codes
                string strPathISOCodes = Path.Combine(_strTempPath, "iso-currencies.xml");
                XDocument xdocISOCodes = XDocument.Parse(webClient.DownloadString(strUrlISOCodes, strPathISOCodes, _tsCache));

                // <ISO_4217 Pblshd="2015-08-01">
                //   <CcyTbl>
                //     <CcyNtry>
                //       <CtryNm>AFGHANISTAN</CtryNm>
                //       <CcyNm>Afghani</CcyNm>
                //       <Ccy>AFN</Ccy>
                //       <CcyNbr>971</CcyNbr>
                //       <CcyMnrUnts>2</CcyMnrUnts>
                //     </CcyNtry>

                var rgCurrencies = from e in xdocISOCodes.Root.Element("CcyTbl").Elements("CcyNtry")
                                   where e.Element("Ccy") != null // some currencies do not have ISO currency codes; we can ignore those currencies
                                   let strCountry = e.Element("CtryNm").Value.Trim().Replace("’", "'")
                                   select new
                                   {
                                       // Curly apostrophes in country names are straightened
                                       // before the lookup so the names match the ISO country
                                       // list. Rows lacking a Ccy element were filtered out above,
                                       // so the Ccy access here finds an element; codes that are
                                       // not three characters are dropped right after.
                                       CountryName = strCountry,
                                       CountryCode = mapISOCountries.SafeGet(strCountry),
                                       CurrencyName = e.Element("CcyNm").Value,
                                       CurrencyCode = e.Element("Ccy").Value
                                   } into c
                                   where c.CurrencyCode.Length == 3
                                   select c;

                // convert currency results into currency data objects

                var rgNewDbCurrencies = rgCurrencies.GroupBy(c => c.CurrencyCode, StringComparer.InvariantCultureIgnoreCase).Select(g =>
                {
                    // Several countries can share a currency, so rows are grouped by code ignoring
                    // case and each group yields one Currency; two rows with code 'EUR' give a
                    // single Currency 'EUR'.
                    string strCurrencyCode = g.Key;
                    Debug.Assert(!string.IsNullOrWhiteSpace(strCurrencyCode));
                    Debug.Assert(strCurrencyCode.Length == 3);

                    string strSymbol = mapCurrencySymbols.SafeGet(g.Key);
                    // The name comes from the first row of the group in file order.
                    string strName = g.First().CurrencyName;

                    return new Currency {Id = strCurrencyCode, Name = strName, Symbol = strSymbol};
                });

                Trace.WriteLine(" currencies...");
                // Matched by Id ignoring case; existing currencies get only Name and Symbol
                // overwritten.
                Merge(context, context.Currencies, rgNewDbCurrencies, null, c => c.Id, c => new {c.Name, c.Symbol}, StringComparer.OrdinalIgnoreCase);
                // Currencies must be in the database before the country step, which looks each one
                // up with Currencies.Find.
                SaveChanges(context);

                // countries [countryInfo.txt: https://download.geonames.org/export/dump/countryInfo.txt]

                IEnumerable<string[]> rgData = from s in webClient.DownloadString("http://download.geonames.org/export/dump/countryInfo.txt", Path.Combine(_strTempPath, "countries.csv"), _tsCache).Split('\n').Skip(1)
                                               where !string.IsNullOrWhiteSpace(s) && !s.StartsWith("#")
                                               select s.Split('\t');

                // Country lines are tab-separated, with lines starting with '#' and the first line
                // skipped. Used columns: 0 two-letter code, 1 three-letter code, 4 name, 8
                // continent code, 10 currency code.
                var rgNewCountries = rgData.Select(ps =>
                {
                    // ReSharper disable once PossibleNullReferenceException
                    string strCode2 = ps[0];
                    Debug.Assert(strCode2.Length == 2);

                    string strCodeCurrency = ps[10];
                    // Find returns null for a code with no currency row, leaving that country
                    // without a currency.
                    Currency cur = context.Currencies.Find(strCodeCurrency);

                    string strContinentCode = ps[8];
                    // First runs a database query per country and throws InvalidOperationException
                    // when no continent has the code, which ends the address seed.
                    AddressContinent con = context.AddressContinents.First(c => c.Code == strContinentCode);

                    return new AddressCountry
                    {
                        Code2 = strCode2,
                        Code3 = ps[1],
                        Name = ps[4].Trim(),
                        Currency = cur,
                        Continent = con,
                    };
                }).ToList();

                // Adds one placeholder country with no codes for each continent, including the
                // worldwide one, so each continent has a country row standing for the whole
                // continent.
                var rgNewContinentCountries = context.AddressContinents.ToList().Select(continent => new AddressCountry
                {
                    Name = null, // all continents will get grouped under one key that is ignored in a later step, so this value doesnt actually matter
                    Continent = continent,
                });

                rgNewCountries.AddRange(rgNewContinentCountries);

                Trace.WriteLine(" countries...");
                // The key is (Code2, null) for real countries and (null, continent Code) for
                // placeholders: 'US' gives ('US', null), the Europe placeholder (null, 'EU'), the
                // worldwide placeholder (null, null). Matches get only Code3, Name, Currency and
                // Continent copied. The returned map covers every stored country.
                var mapCountriesDb = Merge(context, context.AddressCountries, rgNewCountries, null, c => Tuple.Create(c.Code2, c.Code2 == null ? c.Continent.Code : null), c => new {c.Code3, c.Name, c.Currency, c.Continent});

                // regions/states [admin1CodesASCII.txt: https://download.geonames.org/export/dump/admin1CodesASCII.txt]

                var rgNewStates = webClient.DownloadString("http://download.geonames.org/export/dump/admin1CodesASCII.txt", Path.Combine(_strTempPath, "regions.csv"), _tsCache).Split('\n')
                    .Where(strState => !string.IsNullOrWhiteSpace(strState))
                    .Select(strState =>
                    {
                        // Each line is tab-separated: ps[0] is the country code and region code
                        // joined by a dot, such as 'XX.01', and ps[1] the region name. The regions
                        // are then deduplicated by code ignoring case, keeping the first, and
                        // sorted by name.
                        string[] ps = strState.Split('\t');
                        string strStateCode = ps[0].IfNullOrWhiteSpace(null);
                        string[] rgStateCode = ps[0].Split('.');
                        Debug.Assert(rgStateCode.Length != 0);

                        string strCountryCode = rgStateCode[0];
                        // The part before the first dot is the country code; the indexer throws
                        // KeyNotFoundException when no real country has it, so every region must
                        // belong to a country from the country file.
                        AddressCountry objCountry = mapCountriesDb[Tuple.Create(strCountryCode, (string) null)];
                        Debug.Assert(objCountry != null);

                        return new AddressState
                        {
                            Code = strStateCode,
                            Name = ps[1],
                            Country = objCountry
                        };
                    })
                    .GroupBy(s => s.Code, StringComparer.InvariantCultureIgnoreCase)
                    .Select(g => g.First())
                    .OrderBy(s => s.Name)
                    .ToList();

                // One placeholder state without a code for every stored country, continent
                // placeholders included, so each country gets a catch-all region.
                var rgNewCountryStates = from country in mapCountriesDb.Values
                                         select new AddressState
                                         {
                                             Name = null, // all countries will get grouped under one key that is ignored in a later step, so this value doesnt actually matter
                                             Country = country,
                                         };

                rgNewStates.AddRange(rgNewCountryStates);

                Trace.WriteLine(" states...");

                var rgAfghanStates = rgNewStates.Where(s => s.Country.Name == "Afghanistan" && string.IsNullOrWhiteSpace(s.Code)).ToArray();

                // The key is (Code, null, null) for real regions, (null, Code2, null) for a real
                // country's placeholder and (null, null, continent Code) for the placeholder of a
                // continent placeholder. So 'XX.01' gives ('XX.01', null, null) and the
                // placeholder of country 'XX' gives (null, 'XX', null). Only Name is copied onto
                // matches.
                var mapRegionsDb = Merge(context, context.AddressStates, rgNewStates, null, s => Tuple.Create(s.Code, string.IsNullOrEmpty(s.Code) ? s.Country.Code2 : null, string.IsNullOrEmpty(s.Code) && string.IsNullOrEmpty(s.Country.Code2) ? s.Country.Continent.Code : null), s => new {s.Name});

                var rgAfghanStatesDb = mapRegionsDb.Where(p => p.Value.Country.Name == "Afghanistan" && string.IsNullOrWhiteSpace(p.Value.Code)).ToArray();

                // cities [cities1000.zip: https://download.geonames.org/export/dump/cities1000.zip]

                List<AddressCity> rgNewCities;

                // The city archive is fetched as a cached stream, only its cities1000.txt entry is
                // read, and the zip, entry stream and reader are all disposed when the block ends.
                using (ZipFile zip = ZipFile.Read(webClient.DownloadStream("http://download.geonames.org/export/dump/cities1000.zip", Path.Combine(_strTempPath, "cities1000.zip"), _tsCache)))
                using (Stream stream = zip["cities1000.txt"].OpenReader())
                using (var reader = new StreamReader(stream))
                {
                    rgNewCities = reader.ReadAllLines()
                        .Where(strLine => !string.IsNullOrWhiteSpace(strLine))
                        .Select(strLine => strLine.Split('\t'))
                        .Select(ps =>
                        {
                            // Used columns: 1 name, 3 comma-separated alternate names, 4 latitude,
                            // 5 longitude, 8 country code, 10 region code, 14 population. A row
                            // whose country code has no real country returns null and is filtered
                            // out below.
                            string strCountryCode = ps[8];
                            AddressCountry cn;

                            if (!mapCountriesDb.TryGetValue(Tuple.Create(strCountryCode, (string) null), out cn))
                            {
                                Debug.WriteLine("country not found: " + strCountryCode);
                                return null;
                            }

                            // The region is looked up first by its full code, then by the
                            // country's placeholder region; for country 'XX' and region '99', keys
                            // ('XX.99', null, null) then (null, 'XX', null) are tried, so an
                            // unknown region still keeps the city in its country.
                            string strCodeStateFull = strCountryCode + "." + ps[10];
                            AddressState st;

                            if (!mapRegionsDb.TryGetValue(Tuple.Create(strCodeStateFull, (string) null, (string) null), out st)
                                && !mapRegionsDb.TryGetValue(Tuple.Create((string) null, strCountryCode, (string) null), out st))
                            {
                                Debug.WriteLine("state not found: " + strCodeStateFull);
                                return null;
                            }

                            // The filter below also drops rows with a null population, since a
                            // lifted comparison with null is false; only populations above 10000
                            // remain. After repeated names are renamed, a second grouping keeps
                            // the first city for each (Name, State).
                            return new {Name = ps[1], State = st, AltNames = ps[3], Latitude = ParseUtils.ParseNullableDouble(ps[4]), Longitude = ParseUtils.ParseNullableDouble(ps[5]), Population = ParseUtils.ParseNullableInt64(ps[14])};
                        })
                        .Where(c => c != null && c.Population > 10000L)
                        .GroupBy(c => Tuple.Create(c.Name, c.State))
                        .SelectMany(g => g.Count() > 1
                            // cities sharing a name within a state are told apart by their first alternate name
                            ? g.Select(c => new AddressCity
                            {
                                Name = c.AltNames.Split(',').FirstOrDefault().SafeTrim().IfNullOrWhiteSpace(c.Name),
                                State = c.State,
                                Latitude = c.Latitude,
                                Longitude = c.Longitude,
                                Population = c.Population,
                            })
                            : g.Select(c => new AddressCity
                            {
                                Name = c.Name,
                                State = c.State,
                                Latitude = c.Latitude,
                                Longitude = c.Longitude,
                                Population = c.Population,
                            }))
                        .GroupBy(c => Tuple.Create(c.Name, c.State))
                        .Select(g => g.First()).ToList();
                }

                // One nameless default city for every stored region, placeholders included, so
                // each state has a catch-all city.
                var rgNewDefaultCities = from region in mapRegionsDb.Values
                                         select new AddressCity
                                         {
                                             Name = null, // all regions will get grouped under one key that is ignored in a later step, so this value doesnt actually matter
                                             State = region,
                                         };

                // Keyed by the state object; each region appears once in mapRegionsDb.Values, so
                // keys do not repeat.
                Dictionary<AddressState, AddressCity> mapDefaultCities = rgNewDefaultCities.ToDictionary(region => region.State);

                rgNewCities.AddRange(mapDefaultCities.Values);

                Trace.WriteLine(" cities...");
                // Cities are keyed by (Name, State); matches get only Latitude, Longitude and
                // Population copied, so the name and state of a stored city are never changed
                // here.
                var mapCitiesDb = Merge(context, context.AddressCities, rgNewCities, null, c => Tuple.Create(c.Name, c.State), c => new {c.Latitude, c.Longitude, c.Population});
            }
        }

        /// <summary>
        /// Uses the caller's context rather than opening its own; Seed does not call this method.
        /// </summary>
        public void SeedDepartments(ModelContext context)
        {
            Trace.WriteLine("adding crew departments...");

            using (CachingWebClient webClient = CreateWebClient())
            {
                // get & merge crew department/position
                // http://www.imdb.com/jobs/?page=crew&ref_=cs_ql_crew

                // department -> position(s)
                var rgRowPairs = (from value in webClient.DownloadString("https://docs.google.com/spreadsheet/ccc?key=SPREADSHEET_KEY_PLACEHOLDER&output=csv", Path.Combine(_strTempPath, "departments.csv"), _tsCache).Split('\n')
                                  where !string.IsNullOrWhiteSpace(value)
                                  let ms = _reSplitCSV.Matches(value)
                                  where ms.Count == 2
                                  let ks = new
                                  {
                                      // Each line must split into exactly two CSV fields,
                                      // department then position, with surrounding quotes trimmed;
                                      // the lookup then groups every position under its department
                                      // name.
                                      Department = ms[0].Groups[1].Value.Trim('"'),
                                      Position = ms[1].Groups[1].Value.Trim('"'),
                                  }
                                  select ks).ToLookup(p => p.Department);

                // create departments

                var rgDepartmentsNew = from g in rgRowPairs
                                       select new CrewDepartment {Name = g.Key};

                // Departments are matched by name ignoring case. The map Merge returns uses the
                // default string comparer, so the indexer below must see the department name
                // spelled as stored.
                var mapDepartmentsDb = Merge(context, context.CrewDepartments, rgDepartmentsNew, null, cd => cd.Name, cd => new {cd.Name}, StringComparer.InvariantCultureIgnoreCase);

                // create positions (each mapped to department)

                var rgPositionsNew = from g in rgRowPairs
                                     from dp in g
                                     select new CrewPosition {Department = mapDepartmentsDb[dp.Department], Name = dp.Position, Description = ""};

                // Positions are keyed by name only. A position name listed under two departments
                // matches the row added for the first, and the copier then sets its Department to
                // the later one, so the last listing wins.
                var mapPositionsDb = Merge(context, context.CrewPositions, rgPositionsNew, null, cp => cp.Name, cp => new {cp.Name, cp.Department, cp.Description});
            }
        }

        /// <summary>
        ///   Seed notification email templates assets.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities", Justification = "Raw SQL from embedded resources.")]
        private void SeedEmailTemplates(ModelContext context)
        {
            // The admin account from Seed is the creator for every raw insert; if Find returns
            // null, reading admin.Id throws, which the catch below logs.
            User admin = context.Users.Find(WebMatrix.WebData.WebSecurity.GetUserId("admin"));

            // Any exception inside is written to the trace and swallowed, so a failing row ends
            // the template import but not the rest of the seed.
            try
            {
                // Save context so that adding the email templates won't break 
                SaveChanges(context);

                // Create collection
                if (!context.Collections.Any(c => c.Id == -1))
                {
                    // The collection with Id -1 is inserted by raw SQL with IDENTITY_INSERT on, so
                    // the database takes the given Id instead of generating one. The connection is
                    // opened explicitly because IDENTITY_INSERT holds per session, and the SET and
                    // the insert must share it.
                    const string strSQLCollections = "insert into dbo.Collections (Id, Name, [Description], DateCreated, Creator_Id, [Type]) values ({0}, {1}, {2}, {3}, {4}, {5})";
                    context.Database.Connection.Open();
                    context.Database.ExecuteSqlCommand("SET IDENTITY_INSERT dbo.Collections ON");
                    context.Database.ExecuteSqlCommand(strSQLCollections, -1, "Notification Email Templates", "Notification Email Templates", DateTimeOffset.UtcNow, admin.Id, CollectionType.Template);
                    SaveChanges(context);
                    context.Database.ExecuteSqlCommand("SET IDENTITY_INSERT dbo.Collections OFF");
                    context.Database.Connection.Close();
                }

                string[] rgHeaders = null;
                var i = 0;
                // Splits on commas followed by balanced quotes up to the line end, meaning commas
                // outside quoted fields. The comma is captured, so Split returns it as an element
                // too, which the Where removes. For a,"b,c",d the fields are a, "b,c" and d,
                // quotes kept.
                var rgRegEx = new Regex("(,)(?=(?:[^\"]|\"[^\"]*\")*$)");
                Assembly assembly = Assembly.GetExecutingAssembly();
                const string strResourcePrefix = "Lanritra.Data.Resources.";
                const string strFile = strResourcePrefix + "Lanritra_email_template_list.csv";
                // Manifest resource names are the default namespace, folder and file name joined
                // by dots; a missing resource gives a null stream, and the StreamReader then
                // throws into the catch.
                Stream stream = assembly.GetManifestResourceStream(strFile);
                using (var reader = new StreamReader(stream))
                {
                    // Read header first and save names
                    string line = reader.ReadLine();
                    if (string.IsNullOrEmpty(line)) return; // Nothing to do
                    rgHeaders = rgRegEx.Split(line).Where(s => s != ",").ToArray();
                    // i counts lines read, header included, so the warning below reports the row's
                    // 1-based line number in the file.
                    i++;

                    while ((line = reader.ReadLine()) != null)
                    {
                        i++;

                        String[] rgValues = rgRegEx.Split(line).Where(s => s != ",").ToArray();

                        // A short row is only reported and processing goes on; reading a missing
                        // column below then throws, which ends the import through the catch.
                        if(rgValues.Length != rgHeaders.Length)
                        {
                            Trace.WriteLine($"Line {i} is missing one or more columns.");
                        }

                        // Create new asset if it does not exists
                        var assetId = Convert.ToInt32(rgValues[1]);

                        // Column 0 is the sequence in the collection, column 1 the asset Id and
                        // column 2 the template name part. For a row 3,42,welcome the asset gets
                        // Id 42, file name 42_notification_email_template_welcome.cshtml and name
                        // Notification Email Template welcome.
                        Asset asset = context.Assets.Find(assetId);
                        if (asset != null)
                        {
                            // An existing asset has its file name, name and description rewritten
                            // from the row, then AddOrUpdate matches it by that new FileName.
                            asset.FileName = $"{rgValues[1]}_notification_email_template_{rgValues[2]}.cshtml";
                            asset.Name = $"Notification Email Template {rgValues[2]}";
                            asset.Description = $"Notification Email Template {rgValues[2]}";
                            context.Assets.AddOrUpdate(a => a.FileName, asset);
                            SaveChanges(context);
                        }
                        else
                        {
                            // A new asset takes two raw inserts under the row's Id: first the base
                            // Entities row with IDENTITY_INSERT on, then the Entities_Asset row
                            // reusing that Id, with a file size of 1 and content type Template.
                            const string strSQLEntity = "insert into dbo.Entities (Id, Name, [Description], DateCreated, Type, Creator_Id) values ({0}, {1}, {2}, {3}, {4}, {5})";
                            context.Database.Connection.Open();
                            context.Database.ExecuteSqlCommand("SET IDENTITY_INSERT dbo.Entities ON");
                            context.Database.ExecuteSqlCommand(strSQLEntity, assetId, $"Notification Email Template {rgValues[2]}", $"Notification Email Template {rgValues[2]}", DateTimeOffset.UtcNow, EntityType.Asset, admin.Id);
                            SaveChanges(context);
                            context.Database.ExecuteSqlCommand("SET IDENTITY_INSERT dbo.Entities OFF");
                            context.Database.Connection.Close();

                            const string strSQLAsset = "insert into dbo.Entities_Asset (Id, DateUploaded, FileName, DateModified, FileSize, ContentType) values ({0}, {1}, {2}, {3}, 1, 'Template')";
                            context.Database.ExecuteSqlCommand(strSQLAsset, assetId, DateTimeOffset.UtcNow, $"{rgValues[1]}_notification_email_template_{rgValues[2]}.cshtml", DateTimeOffset.UtcNow);
                            SaveChanges(context);
                        }

                        // Create entry in the Collections_Entity table to associate asset with 'Notification Email Templates' collection
                        CollectionEntity collectionEntity = context.CollectionEntities.FirstOrDefault(c => c.CollectionId == -1 && c.EntityId == assetId); // -1 is the collection ID for 'Notification Email Templates'
                        // If the asset is already linked to collection -1, only its Sequence is
                        // updated from column 0; otherwise a link row is inserted by raw SQL.
                        // Convert.ToInt16 throws OverflowException for a sequence outside the
                        // short range.
                        if (collectionEntity != null)
                        {
                            collectionEntity.Sequence = Convert.ToInt16(rgValues[0]);
                            context.CollectionEntities.AddOrUpdate(c => new {c.EntityId, c.CollectionId}, collectionEntity);
                            SaveChanges(context);
                        }
                        else
                        {
                            const string strSQLCollectionEntities = "insert into dbo.CollectionEntities (Sequence, EntityId, CollectionId) values ({0}, {1}, {2})";
                            context.Database.ExecuteSqlCommand(strSQLCollectionEntities, Convert.ToInt16(rgValues[0]), assetId, -1);
                            SaveChanges(context);
                        }

                        SaveChanges(context);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is written, under the category Email template assets; the stack
                // trace is not.
                Trace.WriteLine(ex.Message, "Email template assets");
            }
        }

        /// <summary>
        ///   Seed the database with data from StripeBankAccountCurrencyCountry.
        /// </summary>
        public void SeedStripeCountrySpecs()
        {
            Trace.WriteLine("stripe country specs...");

            using (ModelContext context = CreateModelContext())
            {
                // Get all Stripe Country Spec records
                var stripeCountrySpecsService = new Stripe.StripeCountrySpecsService(ConfigurationManager.AppSettings["StripeSecretKey"]);
                // The secret key comes from the StripeSecretKey app setting, and the request
                // passes a limit of 50 country specs.
                IEnumerable<Stripe.StripeCountrySpec> stripeCountrySpecs = stripeCountrySpecsService.List(new Stripe.StripeListOptions {Limit = 50});

                // Create linq expressions to use later
                IEnumerable<AddressCountry> countries = context.AddressCountries.AsEnumerable();
                // AsEnumerable keeps the lookups below in memory: every FirstOrDefault enumerates
                // the set again, which runs a fresh query, and compares codes ignoring case.
                IEnumerable<Currency> currencies = context.Currencies.AsEnumerable();

                // Solution to extract the data and insert it proper table/fields
                var stripeBankAccountCurrencyCountires = new List<Lanritra.Data.StripeBankAccountCurrency>();
                foreach (Stripe.StripeCountrySpec countrySpec in stripeCountrySpecs)
                {
                    // accountCountry is null when no country's two-letter code equals the spec Id
                    // ignoring case.
                    AddressCountry accountCountry = countries.FirstOrDefault(c => c.Code2.Equals(countrySpec.Id, StringComparison.OrdinalIgnoreCase));

                    // Each supported currency maps to the bank countries that accept it, and one
                    // row is built per account country, currency and bank country; a spec 'US'
                    // listing 'usd' with bank countries ['US'] yields one row.
                    foreach (string currencyCode in countrySpec.SupportedBankAccountCurrencies.Keys)
                    {
                        Currency currency = currencies.FirstOrDefault(c => c.Id.Equals(currencyCode, StringComparison.OrdinalIgnoreCase));

                        stripeBankAccountCurrencyCountires.AddRange(countrySpec.SupportedBankAccountCurrencies[currencyCode]
                            .Select(sbc =>
                            {
                                return new Lanritra.Data.StripeBankAccountCurrency {AccountCountry = accountCountry, Currency = currency, BankCountry = countries.FirstOrDefault(c => c.Code2.Equals(sbc, StringComparison.OrdinalIgnoreCase))};
                            }));
                    }
                }

                // Keyed by the three entity references with no property map and no comparer, so
                // stored combinations are left as they are and only new ones are added; the tuple
                // compares each reference with its default equality.
                Merge(context,
                    context.StripeBankAccountCurrencies,
                    stripeBankAccountCurrencyCountires,
                    map: null,
                    sbc => Tuple.Create(sbc.AccountCountry, sbc.Currency, sbc.BankCountry),
                    null,
                    null);
            }
        }

        /// <summary>
        ///   Creates a new model context object with the correct AutoDetectChangedEnabled and ValidateOnSaveEnabled values.
        /// </summary>
        /// <returns> Returns a new model context object. </returns>
        private ModelContext CreateModelContext()
        {
            var context = new ModelContext();
            // Same settings Seed gives its own context: no automatic change detection during bulk
            // adds, validation on save.
            context.Configuration.AutoDetectChangesEnabled = false;
            context.Configuration.ValidateOnSaveEnabled = true;

            return context;
        }

        /// <summary>
        ///   Create a caching web client with configured values: encoding.
        /// </summary>
        /// <returns> A new caching web client. </returns>
        private CachingWebClient CreateWebClient()
        {
            // UTF-8 is set so downloaded text such as names with accents decodes correctly.
            var webClient = new CachingWebClient {Encoding = Encoding.UTF8};

            return webClient;
        }

        /// <summary>
        ///   Wrapper to call SaveChanges passing false to AcceptAllChangesOnSuccess.
        /// </summary>
        /// <param name="context"> The context. </param>
        private void SaveChanges(ModelContext context)
        {
            try
            {
                context.SaveChanges(false);
            }
            catch (DbEntityValidationException ex)
            {
                // The failures are gathered into one message listing each failing entity type and
                // each property with its error, then rethrown with the original exception inside,
                // so the details appear in the exception text itself.
                var sb = new StringBuilder();

                foreach (DbEntityValidationResult entity in ex.EntityValidationErrors)
                {
                    sb.AppendFormat("{0} failed validation\n", entity.Entry.Entity.GetType());

                    foreach (DbValidationError error in entity.ValidationErrors)
                    {
                        sb.AppendFormat("- {0} : {1}", error.PropertyName, error.ErrorMessage);
                        sb.AppendLine();
                    }
                }

                throw new DbEntityValidationException("Entity Validation Failed - errors follow:\n" + sb.ToString(), ex);
            }
        }

        /// <summary>
        ///   Given two sets of T, given a predicate of a value type U, based on a function from T to U, will find the instance T in the first set based on the value of U and either update or add.
        /// </summary>
        /// <typeparam name="T"> Any class type. </typeparam>
        /// <typeparam name="TKey"> Any type you wish to use to match sets of T. </typeparam>
        /// <remarks>
        ///   Dictionaries are supported for key reference updates when matching TKeys in two sets of T. A driving use of this method is for merging library data. For example, there may be significant library data for countries, addresses, etc. At certain steps in the initialization process, this method of merging the list of values is useful, since sometimes there's no other easy way to get a reference to an inserted object.
        /// </remarks>
        public IDictionary<TKey, T> Merge<T, TKey>(ModelContext context, DbSet<T> dbset, IEnumerable<T> rgNew, IDictionary<string, T> map, Func<T, TKey> keyFunc, Expression<Func<T, object>> exprMap = null, IEqualityComparer<TKey> keyComparer = null, Func<T, bool> predShouldUpdate = null, Func<DbSet<T>, IQueryable<T>> transformQuery = null, Action<T, T> fnCopy = null)
            where T : class
        {
            // check for duplicate old keys

            var rgDuplicateOldKeys = from g in dbset.GroupBy(keyFunc, keyComparer)
                                     where g.Count() > 1
                                     select g;

            // keyFunc is a delegate, so this grouping loads the whole table and runs in memory.
            // Any key held by more than one stored row throws with every such key and its rows,
            // since the dictionary built below needs unique keys.
            if (rgDuplicateOldKeys.Any())
            {
                var sb = new StringBuilder("Duplicate old keys:\n");

                foreach (var g in rgDuplicateOldKeys)
                {
                    sb.AppendLine("key: " + g.Key);

                    foreach (T value in g)
                        sb.AppendLine("  value: " + value);
                }

                throw new Exception(sb.ToString());
            }

            // get old set

            IQueryable<T> rgT = transformQuery == null ? dbset : transformQuery(dbset);
            // mapOld holds stored rows, narrowed by transformQuery when given, by key under
            // keyComparer; added objects join it too, so a repeated key later in rgNew matches the
            // object just added instead of being added twice.
            Dictionary<TKey, T> mapOld = rgT.ToDictionary(keyFunc, keyComparer);

            // build inverse map of keys to map keys in map to keys with key compariers

            Dictionary<TKey, string> mapKeys;

            if (map == null)
            {
                mapKeys = null;
            }
            else
            {
                // For a caller's name map, builds the reverse direction, from key to the first
                // name whose object has that key, so each merged object can be written back under
                // that name. Keys repeated in map keep the first name.
                mapKeys = new Dictionary<TKey, string>();

                foreach (KeyValuePair<string, T> p in map)
                {
                    TKey tkey = keyFunc(p.Value);

                    // these can be used to update external references

                    if (!mapKeys.ContainsKey(tkey))
                        mapKeys[tkey] = p.Key;
                }
            }

            // merge new set into current state

            Action<T, T> fnUpdate = null;
            // n starts at 1 and grows only on additions; the save below fires when n reaches 1000,
            // 2000 and so on, that is after 999 or 1999 additions, and again on each matched
            // object while n stays at such a value.
            var n = 1;

            foreach (T obj in rgNew)
            {
                TKey key = keyFunc(obj);
                T objOld;

                // On a match, exprMap's listed properties are copied from the new object onto the
                // stored one when predShouldUpdate is absent or returns true, and fnCopy then runs
                // regardless; the copier is built once, on first need.
                if (mapOld.TryGetValue(key, out objOld))
                {
                    if (exprMap != null)
                    {
                        if (predShouldUpdate == null || predShouldUpdate(objOld))
                        {
                            if (fnUpdate == null)
                                fnUpdate = ReflectionUtils.CreateCopier(exprMap);

                            fnUpdate(obj, objOld);
                        }
                    }

                    if (fnCopy != null)
                        fnCopy(obj, objOld);
                }
                else
                {
                    // An unmatched object is added to the set and to mapOld, and becomes the
                    // object written back into map.
                    dbset.Add(obj);
                    mapOld.Add(key, obj);

                    objOld = obj;

                    n++;
                }

                // When a map entry held an object with this key, that entry is repointed to the
                // stored or newly added object.
                if (map != null)
                {
                    string strOld;

                    if (mapKeys.TryGetValue(key, out strOld))
                        map[strOld] = objOld;
                }

                if (n % 1000 == 0)
                    SaveChanges(context);
            }

            // Saves whatever the batches left unsaved.
            SaveChanges(context);

            // The result covers the whole set, ignoring transformQuery, and uses TKey's default
            // equality instead of keyComparer; ToDictionary throws if two stored rows share a key
            // under that equality.
            IDictionary<TKey, T> mapChanged = dbset.ToDictionary(keyFunc);

            return mapChanged;
        }

        /// <summary>
        ///   Version of Merge that matches existing entities with the given finders.
        /// </summary>
        public void Merge<T>(ModelContext context, DbSet<T> dbset, IEnumerable<T> rgNew, IEntityFinder<T>[] rgFinders, Expression<Func<T, object>> exprMap = null, Func<T, bool> predShouldUpdate = null, Func<DbSet<T>, IQueryable<T>> transformQuery = null, Action<T, T> fnCopy = null)
            where T : class
        {
            // map current state

            IQueryable<T> rgT = transformQuery == null ? dbset : transformQuery(dbset);
            // Stored rows, narrowed by transformQuery when given, are loaded into EntityFinders
            // with the finder list; its TryGetValue and Add decide matching here instead of a
            // single key.
            var mapFinders = new EntityFinders<T>(rgT.ToList(), rgFinders);

            // merge new set into current state

            Action<T, T> fnCopy2 = null;
            var n = 1;

            foreach (T obj in rgNew)
            {
                T objOld;

                if (mapFinders.TryGetValue(obj, out objOld))
                {
                    // A successful lookup that yields null means skip: nothing is copied and
                    // nothing is added.
                    if (objOld == null)
                    {
                        // just skip/ignore this value
                        continue;
                    }

                    // Same copy rules as the keyed overload: exprMap properties when
                    // predShouldUpdate allows, then fnCopy.
                    if (exprMap != null)
                    {
                        if (predShouldUpdate == null || predShouldUpdate(objOld))
                        {
                            if (fnCopy2 == null)
                                fnCopy2 = ReflectionUtils.CreateCopier(exprMap);

                            fnCopy2(obj, objOld);
                        }
                    }

                    if (fnCopy != null)
                        fnCopy(obj, objOld);
                }
                else
                {
                    dbset.Add(obj);
                    // Added objects join the finders, so later objects in rgNew can match them.
                    mapFinders.Add(obj);

                    objOld = obj;

                    n++;
                }

                // Same batching as the keyed overload: n grows only on additions, and a save runs
                // whenever it sits on a multiple of 1000.
                if (n % 1000 == 0)
                    SaveChanges(context);
            }

            // Saves what the batches left unsaved; unlike the keyed overload, nothing is returned.
            SaveChanges(context);
        }
    }
}
