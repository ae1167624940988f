/*
 * Talks to a remote film-market service in two ways: an XML API reached through signed query
 * strings, and web pages and JSON endpoints scraped through a logged-in web client. API calls
 * start from GetQuery, which stamps each request with a fresh encrypted key, the partner id and an
 * action name; Query sends the request, and the XML reply is parsed into AccountDetails or
 * FilmDetails. Scraping calls get their client from GetScraper, which reuses session cookies kept
 * in a static field or logs in again and stores the new ones. GetCompanyDetails first resolves a
 * page path through GetCompanyUrl and then uses GetCinandoCountries to split the address line into
 * country, city and postal code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Xml.Linq;
using Fizzler.Systems.HtmlAgilityPack;
using HtmlAgilityPack;
using Utils.Property;
using System.Web.Routing;

namespace Utils
{
    public static class Cinando
    {
        /// <summary>
        /// Read once, when the class is first used, so a change to the app setting takes effect
        /// only after a restart; scraping URLs are built by appending paths to it.
        /// </summary>
        private static readonly string CinandoUrl = System.Configuration.ConfigurationManager.AppSettings["CinandoUrl"] ?? "https://cinando.com";
        /// <summary>
        /// The {0} slot gets "api" or "beta-api" from Query, giving the host label of the endpoint.
        /// </summary>
        private static readonly string CinandoApiUrl = System.Configuration.ConfigurationManager.AppSettings["CinandoApiUrl"] ?? "https://{0}.cinando.com/Services.ashx";
        /// <summary>
        /// Used as plaintext prefix in GetKey, as AES key bytes in Encrypt, as salt in GenerateHash
        /// and as the first field signed in GetAuthenticated; for Encrypt its UTF-8 bytes must
        /// number 16, 24 or 32.
        /// </summary>
        public const string CinandoKey = "YOUR_CINANDO_KEY";
        public const string CinandoPartner = "YOUR_PARTNER_ID";
        /// <summary>
        /// Passed to Encrypt as the CBC initialization vector, so its UTF-8 bytes must number
        /// exactly 16, the default Rijndael block size.
        /// </summary>
        public const string CinandoIV = "YOUR_CINANDO_IV_";

        public static string GetKey()
        {
            // The plaintext is the key, a pipe, then the UTC time as day, month, four-digit year,
            // hour, minute and second with no separators, so the result changes every second and
            // each request carries a new value.
            return Encrypt(String.Format("{0}|{1:ddMMyyyyHHmmss}", CinandoKey, DateTime.UtcNow), CinandoKey, CinandoIV);
        }

        public static string Encrypt(string chaine, string CryptoKey, string CryptoInitializationVector)
        {
            // Null or empty input yields null, not an encrypted empty block.
            if (String.IsNullOrEmpty(chaine)) return null;
            byte[] cha = Encoding.UTF8.GetBytes(chaine);
            byte[] ckey = Encoding.UTF8.GetBytes(CryptoKey);
            byte[] civ = Encoding.UTF8.GetBytes(CryptoInitializationVector);
            using (var rm = new RijndaelManaged())
            {
                // With the default 128-bit block and PKCS7 padding, output is padded to whole
                // 16-byte blocks: a 30-byte input becomes 32 bytes, which Base64 turns into 44
                // characters.
                rm.Mode = CipherMode.CBC;
                using (ICryptoTransform e = rm.CreateEncryptor(ckey, civ))
                {
                    using (var cs = new MemoryStream())
                    {
                        using (var csc = new CryptoStream(cs, e, CryptoStreamMode.Write))
                        {
                            csc.Write(cha, 0, cha.Length);
                            // FlushFinalBlock writes the padded last block into the memory stream;
                            // reading the stream before this would lose it.
                            csc.FlushFinalBlock();
                            return Convert.ToBase64String(cs.ToArray());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Filled by GetCompanyDetails from the scraped company page; any field whose element is
        /// absent stays null.
        /// </summary>
        public class CompanyDetails
        {
            public string Name { get; set; }
            public string Address { get; set; }
            public string City { get; set; }
            public string State { get; set; }
            public string Country { get; set; }
            public string PostalCode { get; set; }
            public string Phone { get; set; }
            public string Fax { get; set; }
            public string Type { get; set; }
            public string LogoUrl { get; set; }
            public string WebSite { get; set; }
        }

        public class AccountDetails
        {
            public int cAccount { get; set; }
            public string FirstName { get; set; }
            public string LastName { get; set; }
            /// <summary>
            /// Holds the deferred query built in GetAccountDetails, so each enumeration, through
            /// GetPeopleIds or CountryCode, re-runs the projection and its int.Parse outside
            /// GetAccount's try block.
            /// </summary>
            public IEnumerable<AccountPersonDetails> People { get; set; }

            public int[] GetPeopleIds()
            {
                return People.Select(p => p.cPerson).ToArray();
            }

            public string CountryCode
            {
                get
                {
                    // Groups people by country code and returns the code shared by the most
                    // people; for FR, US, FR this gives FR. Ties go to the code seen first, since
                    // the lookup keeps first-seen order and OrderByDescending is stable. No people
                    // makes First throw.
                    string strCountryCode = People.ToLookup(p => p.CountryCode).OrderByDescending(g => g.Count()).Select(g => g.Key).First();
                    return strCountryCode;
                }
            }
        }

        public class AccountPersonDetails
        {
            public int cPerson { get; set; }
            public int? cCompany { get; set; }
            public string CountryCode { get; set; }
        }

        /// <summary>
        /// Logs in through the API, sending the password only as a salted hash. Returns null for
        /// null arguments, for the two plain-text failure replies and for any exception, which is
        /// logged first.
        /// </summary>
        public static AccountDetails GetAccount(string account, string password)
        {
            if (account == null || password == null) return null;
            try
            {
                var qs = GetQuery("0-GetAccountCrypto");
                qs["login"] = account;
                qs["password"] = GenerateHash(password, CinandoKey);

                string xml = Query(qs);
                // These failures come back as plain text, not XML; testing for them first keeps
                // XDocument.Parse from throwing and logging a normal bad login as an error.
                if (xml == "login unknown" || xml == "password not valid") return null;

                return GetAccountDetails(XDocument.Parse(xml));
            }
            catch (Exception e)
            {
                WebUtils.RaiseElmah(e);
                return null;
            }
        }

        /// <summary>
        /// Has no plain-text check, so any non-XML reply fails in XDocument.Parse and is logged
        /// before null is returned.
        /// </summary>
        public static AccountDetails GetAccount(int cAccount)
        {
            try
            {
                var qs = GetQuery("0-GetAccountBycAccount");
                qs["cAccount"] = cAccount.ToString();

                string xml = Query(qs);

                return GetAccountDetails(XDocument.Parse(xml));
            }
            catch (Exception e)
            {
                WebUtils.RaiseElmah(e);
                return null;
            }
        }

        private static AccountDetails GetAccountDetails(XDocument doc)
        {
            // Descendants matches people elements at any depth; the projection runs only when
            // People is enumerated.
            var people =
                from elt in doc.Descendants("people")
                select new AccountPersonDetails()
                {
                    // cPeople goes through int.Parse and must be numeric, while cCompany goes
                    // through ParseNullableInt32.
                    cPerson = int.Parse(elt.Element("cPeople").GetSafeValue()),
                    cCompany = elt.Element("cCompany").GetSafeValue().ParseNullableInt32(),
                    CountryCode = elt.Element("CodeCountry").GetSafeValue()
                };

            // A missing cAccount element throws here; both callers catch it inside their try
            // blocks and return null.
            return new AccountDetails()
            {
                cAccount = int.Parse(doc.Root.Element("cAccount").Value),
                FirstName = doc.Root.Element("FirstName").GetSafeValue(),
                LastName = doc.Root.Element("LastName").GetSafeValue().Capitalize(),
                People = people
            };
        }

        /// <summary>
        /// Maps country names as the site lists them to other spellings; lookups ignore case but
        /// otherwise need the exact text, spaces included.
        /// </summary>
        private static readonly Dictionary<string, string> _mapCinandoCountries = new[] {
            Tuple.Create("ACORES", "portugal"),
            Tuple.Create("BIRMANIE", "Myanmar"),
            Tuple.Create("CANARY ISLANDS", "spain"),
            Tuple.Create("CENTRAL AFRICAN REP.", "Central African Republic"),
            Tuple.Create("CONGO", "Republic of the Congo"),
            Tuple.Create("HONG KONG (CHINA)", "HONG KONG"),
            Tuple.Create("KOREA (North)", "North Korea"),
            Tuple.Create("KOREA (South)", "South Korea"),
            Tuple.Create("PALESTINE", "Palestinian Territory"),
            Tuple.Create("REUNION Island", "France"),
            Tuple.Create("SAO TOME & PRINCIPE", "Sao Tome and Principe"),
            Tuple.Create("ST KITTS & NEVIS", "Saint Kitts and Nevis"),
            Tuple.Create("ST LUCIA", "Saint Lucia"),
            Tuple.Create("ST VINCENT/GRENADINES", "Saint Vincent and the Grenadines"),
            Tuple.Create("TRINIDAD  & TOBAGO", "Trinidad and Tobago"),
            Tuple.Create("TURKS/CAICOS ISLANDS", "Turks and Caicos Islands"),
            Tuple.Create("USA", "United States"),
            Tuple.Create("ZAIRE", "Democratic Republic of the Congo")
        }.ToDictionary(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Shared by every scraper in the process; GetScraper writes it after each login and reads
        /// it to skip logging in again.
        /// </summary>
        private static CookieCollection _cookies;
        /// <summary>
        /// Hidden form fields copied from the home page into the login post, so the form token and
        /// options match what the site issued.
        /// </summary>
        private static readonly string[] _rgstrLoginFields = {
            "__RequestVerificationToken",
            "validationDone",
            "RememberMe",
            "CacheTest",
            "jsPopupInfoDuration",
            "jsNbSecCarrousel",
            "ReturnURL"
        };

        /// <summary>
        /// Returns the mapped name when one exists, and the input unchanged otherwise, including
        /// for null or blank input.
        /// </summary>
        private static string FixCountry(string country)
        {
            string strFixedCountry;
            if (!String.IsNullOrWhiteSpace(country) && _mapCinandoCountries.TryGetValue(country, out strFixedCountry)) return strFixedCountry;
            return country;
        }

        /// <summary>
        /// Runs a people search filtered by company and reads the actionLink of the JSON reply.
        /// Only a link ending in /Staff is accepted; that suffix is trimmed to give the company
        /// page path, to which GetCompanyDetails appends /Detail.
        /// </summary>
        private static string GetCompanyUrl(int companyId)
        {
            using (var wc = GetScraper())
            {
                var qs = new NameValueCollection
                {
                    {"criteria[Company]", companyId.ToString()},
                    {"SortColumn", "name"},
                    {"SortDir", "asc"},
                };
                // The reply is dynamic, so "as string" yields null when actionLink is absent or
                // not a string, and the null check then returns null.
                var results = wc.DownloadJson(CinandoUrl + "/en/People/SearchPeople", qs);
                var r = results.actionLink as string;
                if (r == null || !r.EndsWith("/Staff")) return null;
                return r.TrimEnd("/Staff");
            }
        }

        /// <summary>
        /// Builds a country name to numeric id map from the country dropdown of the companies
        /// search page, requested with a one-day TimeSpan.
        /// </summary>
        public static IDictionary<string, int> GetCinandoCountries()
        {
            using (var wc = GetScraper())
            {
                // HtmlAgilityPack treats option as an empty element by default, leaving its text
                // outside the node; removing the flag makes the text its inner text. ElementsFlags
                // is static, so this holds for every later parse in the process.
                HtmlNode.ElementsFlags.Remove("option");
                var doc = wc.DownloadWebPage(CinandoUrl + "/en/Search/Companies", null, TimeSpan.FromDays(1));
                return doc.DocumentNode.QuerySelectorAll("select.SelectCountry option").Select(n =>
                {
                    var strName = n.GetSafeInnerText();
                    var strValue = n.GetSafeAttributeValue("value");
                    if (strName == null || strValue == null) return null;
                    // Only values shaped as "C-" plus a number are kept: "C-42" gives 42, while
                    // "C-x" or any other value is dropped.
                    if (!strValue.StartsWith("C-")) return null;
                    int? value = strValue.Substring(2).ParseNullableInt32();
                    if (!value.HasValue) return null;
                    return Tuple.Create(strName.Trim(), value.Value);
                }).WhereNotNull().ToDictionary();
            }
        }

        /// <summary>
        /// Uses two scrapers in turn: one inside GetCompanyUrl to find the page path, then one here
        /// for the detail page. Returns null when no path is found.
        /// </summary>
        public static CompanyDetails GetCompanyDetails(int companyId)
        {
            string strCompanyUrl = GetCompanyUrl(companyId);
            if (strCompanyUrl == null) return null;
            using (var wc = GetScraper())
            {
                var doc = wc.DownloadWebPage(CinandoUrl + strCompanyUrl + "/Detail", null, TimeSpan.FromDays(1));
                var details = new CompanyDetails()
                {
                    Name = doc.DocumentNode.QuerySelector(".cover__large--title").GetSafeInnerText().Capitalize()
                };

                // City comes from a separate header element and is used below to split the postal
                // code off the address line.
                details.City = doc.DocumentNode.QuerySelector(".cover__info--cover--clock strong").GetSafeInnerText().SafeTrim();
                var cityNode = doc.DocumentNode.QuerySelectorAll(".cover__info .content .address > p").FirstOrDefault();
                var cityNodes = cityNode?.QuerySelectorAll("span").ToArray();
                // Needs at least two spans: the first is read as the street address and the last
                // as the postal code, city and country line.
                if (cityNodes != null && cityNodes.Length >= 2)
                {
                    var strAddress = cityNodes[0].GetSafeInnerText().SafeTrim();
                    if (!String.IsNullOrWhiteSpace(strAddress)) details.Address = strAddress;

                    string strCityLine = cityNodes.Last().GetSafeInnerText().SafeTrim();
                    if (!String.IsNullOrWhiteSpace(strCityLine))
                    {
                        // Takes the first country name the line ends with; if two names both fit,
                        // whichever the dictionary yields first is used.
                        var dictCinandoCountries = GetCinandoCountries();
                        var kvCountry = dictCinandoCountries.FirstOrDefault(cc => strCityLine.EndsWith(cc.Key, StringComparison.InvariantCultureIgnoreCase));
                        // FirstOrDefault on no match returns a pair with a null key and value 0,
                        // so 0 means no country was found; a real entry with id 0 would be treated
                        // the same way.
                        if (kvCountry.Value != 0)
                        {
                            details.Country = FixCountry(kvCountry.Key);
                            // For "12345 Townsville, Countryland" the country is stripped, then
                            // the trailing comma, leaving "12345 Townsville".
                            strCityLine = strCityLine.TrimEnd(kvCountry.Key, StringComparison.InvariantCultureIgnoreCase).Trim();
                            strCityLine = strCityLine.TrimEnd(",").Trim();
                        }
                        else
                        {
                            // Without a known country, the text after the last comma is dropped as
                            // the country; with no comma, nothing is left and no postal code is
                            // set.
                            int iLastComma = strCityLine.LastIndexOf(",");
                            if (iLastComma < 0) strCityLine = null;
                            else strCityLine = strCityLine.Substring(0, iLastComma).Trim();
                        }

                        // Postal code is set only when the rest ends with City: "12345 Townsville"
                        // with City "Townsville" gives "12345", and "Townsville" alone gives an
                        // empty string.
                        if (!String.IsNullOrWhiteSpace(strCityLine) && !String.IsNullOrWhiteSpace(details.City) && strCityLine.EndsWith(details.City, StringComparison.InvariantCultureIgnoreCase))
                        {
                            strCityLine = strCityLine.TrimEnd(details.City, StringComparison.InvariantCultureIgnoreCase).Trim().TrimEnd(",").Trim();
                            details.PostalCode = strCityLine;
                        }
                    }
                }

                var phone = doc.DocumentNode.QuerySelector(".cover__info .content .address span.phone");
                // The text comes from the parent node, so any label text sharing that parent is
                // included with the number.
                if (phone != null) details.Phone = phone.ParentNode.GetSafeInnerText().SafeTrim();

                var fax = doc.DocumentNode.QuerySelector(".cover__info .content .address span.fax");
                if (fax != null) details.Fax = fax.ParentNode.GetSafeInnerText().SafeTrim();

                // Website is the href of the first link in the links block that has a target
                // attribute.
                details.WebSite = doc.DocumentNode.QuerySelector(".cover__info .content .links a[target]").GetSafeAttributeValue("href");
                // The src attribute is cut with TrimAfterLast on "?" before CleanImageUrl turns it
                // into an absolute URL.
                var strLogoUrl = doc.DocumentNode.QuerySelector(".cover__info--cover--thumb img").GetSafeAttributeValue("src").TrimAfterLast("?");
                details.LogoUrl = CleanImageUrl(strLogoUrl);
                return details;
            }
        }

        /// <summary>
        /// Makes an image path absolute: full http or https URLs pass through, "//host/a.jpg" gets
        /// "http:" in front, and "img/a.jpg" becomes the fixed http site root plus "/img/a.jpg".
        /// Blank input gives null.
        /// </summary>
        private static string CleanImageUrl(string str)
        {
            if (String.IsNullOrWhiteSpace(str)) return null;
            if (str.StartsWith("http://") || str.StartsWith("https://")) return str;
            if (str.StartsWith("//")) return "http:" + str;
            if (!str.StartsWith("/")) str = "/" + str;
            return "http://cinando.com" + str;
        }

        /// <summary>
        /// Built by SearchPeople from the JSON search results; IsAdmin is not set there.
        /// </summary>
        public class PersonDetails
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public string Position { get; set; }
            public string Email { get; set; }
            public bool IsAdmin { get; set; }
            public int? CompanyId { get; set; }
            public string Phone { get; set; }
            public string ThumbmailUrl { get; set; }
        }

        public class StaffDetails
        {
            public int Id { get; set; }
            public ICollection<PersonDetails> Details { get; set; }
        }

        /// <summary>
        /// An iterator: no request is sent until enumeration begins, and the scraper is disposed
        /// when enumeration ends or the enumerator is disposed.
        /// </summary>
        public static IEnumerable<PersonDetails> SearchPeople(int companyId)
        {
            using (var wc = GetScraper())
            {
                var qs = new NameValueCollection
                {
                    {"criteria[Company]", companyId.ToString()},
                    {"SortColumn", "name"},
                    {"SortDir", "asc"},
                    {"Length", "0"}
                };
                var results = wc.DownloadJson(CinandoUrl + "/en/People/SearchPeople", qs);
                // Results are dynamic; a member missing from an entry, or an Id that cannot
                // convert to int, fails at runtime with a binder exception.
                foreach (dynamic res in (IEnumerable)results.results)
                {
                    yield return new PersonDetails()
                    {
                        Id = res.Id,
                        CompanyId = companyId,
                        Email = res.Mail,
                        Phone = (string) res.Mobile ?? (string) res.Phone,
                        Name = res.Name,
                        Position = res.Position,
                        ThumbmailUrl = CleanImageUrl(res.Landscape as string)
                    };
                }
            }
        }

        /// <summary>
        /// Parsed from the API's film detail XML by ParseFilmDetails; the constructor creates the
        /// lists so parsing can add to them straight away.
        /// </summary>
        public class FilmDetails
        {
            public class ImagesAsset
            {
                /// <summary>
                /// The same content type is reported for every image, whatever the URL points to.
                /// </summary>
                public static readonly string ContentType = "image/jpeg";
                public string Name { get; set; }
                public string Url { get; set; }
            }

            public FilmDetails()
            {
                Languages = new List<string>();
                Genres = new List<string>();
                Images = new List<ImagesAsset>();
                // Left null so ParseFilmDetails takes the first image it sees unless a portrait
                // image follows.
                ProfileImage = null;
            }

            public int Id { get; set; }
            public int CompanyId { get; set; }
            public string CompanyName { get; set; }
            public string Title { get; set; }
            public string Synopsis { get; set; }
            public string Logline { get; set; }
            public string ProductionStatus { get; set; }
            public int? YearOfProduction { get; set; }
            public short? Duration_Min { get; set; }
            public ICollection<string> Languages { get; set; }
            public ICollection<string> Genres { get; set; }
            public string Url { get; set; }
            public ICollection<ImagesAsset> Images { get; set; }
            public ImagesAsset ProfileImage { get; set; }
        }

        /// <summary>
        /// Lazy: the search runs, and its key is generated, only when enumeration starts. One
        /// search returns up to 100 films, then each film costs one more request through
        /// GetFilmDetails, so N results mean N+1 calls. Films whose details fail are skipped, while
        /// errors from the search itself reach the caller.
        /// </summary>
        public static IEnumerable<FilmDetails> SearchFilms(int? companyId, string text = null)
        {
            NameValueCollection qs = GetQuery("1-searchFilms");
            if (companyId.HasValue) qs["CompanyId"] = companyId.Value.ToString();
            if (!String.IsNullOrWhiteSpace(text)) qs["searchterm"] = text;

            qs["projects"] = "1";
            qs["nbresults"] = "100";
            qs["role"] = "all";
            qs["pastfilms"] =  "1";

            string resp = Query(qs);
            // The API answers this plain text instead of XML when nothing matches, so it is
            // checked before parsing.
            if (resp != "No data found")
            {
                var xml = XDocument.Parse(resp);
                foreach (var film in xml.Root.Elements("film"))
                {
                    int filmId = int.Parse(film.Element("cFilm").Value);
                    var filmDetails = GetFilmDetails(filmId);
                    if (filmDetails != null) yield return filmDetails;
                }
            }
        }

        /// <summary>
        /// Returns null and logs when the request, the XML parse or ParseFilmDetails throws.
        /// </summary>
        public static FilmDetails GetFilmDetails(int filmId)
        {
            var qs = GetQuery("1-GetFilmDetails");
            qs["cfilm"] = filmId.ToString();

            try
            {
                string respFilmDetails = Query(qs);
                XDocument xmlFilmDetails = XDocument.Parse(respFilmDetails);
                return ParseFilmDetails(xmlFilmDetails.Root);
            }
            catch (Exception e)
            {
                WebUtils.RaiseElmah(e);
                return null;
            }
        }

        /// <summary>
        /// cFilm, cCompany and Company are required: a missing one throws here and GetFilmDetails
        /// turns that into null. All other fields are optional.
        /// </summary>
        private static FilmDetails ParseFilmDetails(XElement filmDetailXml)
        {
            var filmDetails = new FilmDetails()
            {
                Id = int.Parse(filmDetailXml.Element("cFilm").Value),
                CompanyId = int.Parse(filmDetailXml.Element("cCompany").Value),
                CompanyName = filmDetailXml.Element("Company").Value
            };

            if (filmDetailXml.Element("titleVA") != null) filmDetails.Title = filmDetailXml.Element("titleVA").Value;
            if (filmDetailXml.Element("ProductionStatus") != null) filmDetails.ProductionStatus = filmDetailXml.Element("ProductionStatus").Value;
            // Elements returns a sequence, possibly empty, so this test passes whenever a genres
            // element exists.
            if (filmDetailXml.Element("genres")?.Elements("movie_genre")?.Elements("txtKind") != null)
            {
                foreach (var movieGenretxtKind in filmDetailXml.Element("genres").Elements("movie_genre").Elements("txtKind").AsEnumerable())
                    filmDetails.Genres.Add(movieGenretxtKind.Value);
            }

            if (filmDetailXml.Element("synopsisVA") != null) filmDetails.Synopsis = filmDetailXml.Element("synopsisVA").Value;
            if (filmDetailXml.Element("logline") != null) filmDetails.Logline = filmDetailXml.Element("logline").Value;
            if (filmDetailXml.Element("url") != null) filmDetails.Url = filmDetailXml.Element("url").Value;
            if (filmDetailXml.Element("duration") != null)
            {
                short duration;
                // A non-numeric value or one beyond the short range leaves Duration_Min null.
                if (short.TryParse(filmDetailXml.Element("duration").Value, out duration)) filmDetails.Duration_Min = duration;
            }

            if (filmDetailXml.Element("YearOfProduction") != null)
            {
                int year;
                if (int.TryParse(filmDetailXml.Element("YearOfProduction").Value, out year)) filmDetails.YearOfProduction = year;
            }

            var images = filmDetailXml.Element("images");
            if (images != null && images.HasElements)
            {
                // Descendants also walks nested elements, each becoming an asset named by its tag.
                // ProfileImage is the first asset unless one is named "portrait", and a later
                // "portrait" replaces an earlier one.
                foreach (var image in images.Descendants().AsEnumerable())
                {
                    string strImageName = image.Name.ToString();
                    string strImageUrl = CleanImageUrl(image.Value);
                    var imageAsset = new FilmDetails.ImagesAsset()
                    {
                        Name = strImageName,
                        Url = strImageUrl
                    };
                    filmDetails.Images.Add(imageAsset);

                    if (filmDetails.ProfileImage == null || strImageName == "portrait") filmDetails.ProfileImage = imageAsset;
                }
            }

            var languages = filmDetailXml.Element("languages");
            if (languages?.Element("language") != null)
            {
                // Every language element needs a NameEN child; a missing one throws and the whole
                // film comes back null from GetFilmDetails.
                foreach (var language in languages.Elements("language").AsEnumerable()) filmDetails.Languages.Add(language.Element("NameEN").Value);
            }

            return filmDetails;
        }

        /// <summary>
        /// Returns a new client that the caller must dispose. It reuses the stored cookies while
        /// the session cookie has no expiry or more than five minutes left; otherwise it logs in
        /// through the home page form and stores the resulting cookies for later calls.
        /// </summary>
        private static CachingWebClient GetScraper()
        {
            var wc = new CachingWebClient("cinando", TimeSpan.FromMinutes(1));
            wc.Headers["Accept"] = "text/html";
            // Copies the field once so the checks and the Add below all see the same collection
            // even if another thread replaces it.
            var cookies = _cookies;
            if (cookies != null)
            {
                var cook = cookies["ASP.NET_SessionId"];
                if (cook != null)
                {
                    // A session cookie has no expiry; Expires is local time.
                    if (cook.Expires == DateTime.MinValue || cook.Expires > DateTime.Now.AddMinutes(5))
                    {
                        wc.Cookies.Add(cookies);
                        return wc;
                    }
                }
            }

            // TimeSpan.Zero asks for a fresh page, so the form token copied from it is current.
            var doc = wc.DownloadWebPage(CinandoUrl + "/", null, TimeSpan.Zero);
            var values = new NameValueCollection();
            foreach (string fieldName in _rgstrLoginFields) {
                var input = doc.DocumentNode.QuerySelector("input[name='" + fieldName + "']");
                if (input == null) continue;
                var attr = input.Attributes["value"];
                // Fields with no value attribute are skipped rather than posted empty.
                if (attr != null) values[input.Attributes["name"].Value] = attr.Value;
            }

            // Set after the copy loop so it overrides whatever the page held.
            values["RememberMe"] = "true";
            values["Email"] = "contact@partner.example";
            values["Password"] = "YOUR_PASSWORD";

            string strResult = wc.UploadValues(CinandoUrl + "/", values).ToUTF8String();
            // Keeps every cookie the client now holds for the site, including those set by the
            // login reply, for later GetScraper calls.
            _cookies = wc.Cookies.GetCookies(new Uri(CinandoUrl));
            return wc;
        }

        /// <summary>
        /// Builds the four fields every API call needs; callers add their own parameters. The key
        /// is made here and goes stale after a short time, so build the query just before calling
        /// Query.
        /// </summary>
        public static NameValueCollection GetQuery(string action)
        {
            var qs = new NameValueCollection
            {
                {"key", GetKey()},
                {"partner", CinandoPartner},
                {"format", "xml"},
                {"action", action}
            };
            return qs;
        }

        /// <summary>
        /// Sends qs as a GET and returns the body decoded as UTF-8; HTTP errors surface as
        /// WebException from DownloadString.
        /// </summary>
        public static string Query(NameValueCollection qs, bool beta = false)
        {
            string strBase = beta ? "beta-api" : "api";
            using (var wc = new WebClient())
            {
                wc.Encoding = Encoding.UTF8;
                return wc.DownloadString(String.Format(CinandoApiUrl, strBase) + "?" + qs.ToQueryString());
            }
        }

        public static string GenerateHash(string value, string salt)
        {
            // Salt comes first; Encoding.ASCII turns any non-ASCII character into "?" before
            // hashing.
            byte[] bytes = Encoding.ASCII.GetBytes(salt + value);
            using (var crypt = MD5.Create())
            {
                // MD5 yields 16 bytes, so the result is always 24 Base64 characters.
                return Convert.ToBase64String(crypt.ComputeHash(bytes));
            }
        }

        /// <summary>
        /// Builds route values carrying the account id, the current time from ToUnix and a
        /// signature over both; whoever checks the signature must rebuild the same
        /// "key|account|time" string.
        /// </summary>
        public static RouteValueDictionary GetAuthenticated(int cAccount)
        {
            long now = DateTimeOffset.UtcNow.ToUnix();
            // For account 42 the signed text is the key, then "|42|", then the time value.
            string strHash = Security.ToBase64Hash(string.Join("|", CinandoKey, cAccount, now));
            return new RouteValueDictionary(new
            {
                cAccount,
                now,
                sig = strHash
            });
        }
    }
}
