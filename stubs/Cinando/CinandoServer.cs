// Stand-in for the partner's Cinando API (Services.ashx) and web site, which no run or test may reach here.
// Written from its caller (Utils.Cinando): an HTTP server on 127.0.0.1 that answers from a small XML data file.
// API: checks the key the caller sends (AES-CBC of "key|ddMMyyyyHHmmss" UTC, with the key and IV the caller holds)
// and the partner, then answers 0-GetAccountCrypto, 0-GetAccountBycAccount, 1-searchFilms and 1-GetFilmDetails in XML.
// Site: the login page and its form, the company search page (country list), company detail pages and the people
// search (JSON); all but the login page need the session cookie that the login sets (kept a day with RememberMe).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace Stubs.Cinando
{
    public sealed class CinandoServer : IDisposable
    {
        private static readonly Regex _reCompanyDetail = new Regex(@"^/en/Company/(\d+)/[^/]+/Detail$");
        private readonly HttpListener _listener = new HttpListener();
        private readonly XElement _data;
        private readonly string _strKey, _strIV, _strPartner;
        private readonly HashSet<string> _setTokens = new HashSet<string>();
        private readonly HashSet<string> _setSessions = new HashSet<string>();

        /// <summary>How many times the site's login form was answered with a new session.</summary>
        public int Logins { get; private set; }

        /// <summary>Serves strUrl (http://127.0.0.1:port) from the data file until disposed.</summary>
        public CinandoServer(string strUrl, string strDataFile, string strKey, string strIV, string strPartner)
        {
            _data = XElement.Load(strDataFile);
            _strKey = strKey;
            _strIV = strIV;
            _strPartner = strPartner;
            _listener.Prefixes.Add(strUrl.TrimEnd('/') + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try { ctx = _listener.GetContext(); }
                catch (Exception) { return; } // closed
                int status = 200;
                string strType = "text/html", strBody;
                try { strBody = Answer(ctx, ref status, ref strType); }
                catch (Exception e) { status = 500; strType = "text/plain"; strBody = e.ToString(); }
                var buf = Encoding.UTF8.GetBytes(strBody);
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = strType + "; charset=utf-8";
                ctx.Response.ContentLength64 = buf.Length;
                ctx.Response.OutputStream.Write(buf, 0, buf.Length);
                ctx.Response.Close();
            }
        }

        private string Answer(HttpListenerContext ctx, ref int status, ref string strType)
        {
            var request = ctx.Request;
            var form = new NameValueCollection();
            if (request.HttpMethod == "POST")
                using (var r = new StreamReader(request.InputStream, Encoding.UTF8))
                    form = HttpUtility.ParseQueryString(r.ReadToEnd());
            string strPath = request.Url.AbsolutePath;

            if (strPath == "/Services.ashx")
            {
                strType = "text/xml";
                return Api(request.QueryString);
            }
            if (strPath == "/")
            {
                var partner = _data.Element("partner");
                if (request.HttpMethod == "POST" && _setTokens.Remove(form["__RequestVerificationToken"] ?? "") &&
                    form["Email"] == (string)partner.Attribute("email") && form["Password"] == (string)partner.Attribute("password"))
                {
                    string strSession = Guid.NewGuid().ToString("N");
                    _setSessions.Add(strSession);
                    Logins++;
                    // Written by hand: Mono's HttpListener leaves a cookie's expiry out of the header.
                    ctx.Response.AppendHeader("Set-Cookie", "ASP.NET_SessionId=" + strSession + "; path=/" +
                        (form["RememberMe"] == "true" ? "; expires=" + DateTime.UtcNow.AddDays(1).ToString("R") : ""));
                    return "<html><body><p class=\"welcome\">Signed in</p></body></html>";
                }
                string strToken = Guid.NewGuid().ToString("N");
                _setTokens.Add(strToken);
                return "<html><body><form method=\"post\" action=\"/\">" +
                    "<input type=\"hidden\" name=\"__RequestVerificationToken\" value=\"" + strToken + "\" />" +
                    "<input type=\"hidden\" name=\"validationDone\" value=\"false\" />" +
                    "<input type=\"checkbox\" name=\"RememberMe\" value=\"false\" />" +
                    "<input type=\"hidden\" name=\"CacheTest\" value=\"1\" />" +
                    "<input type=\"hidden\" name=\"ReturnURL\" value=\"\" />" +
                    "<input type=\"text\" name=\"Email\" /><input type=\"password\" name=\"Password\" />" +
                    "</form></body></html>";
            }

            var cookie = request.Cookies["ASP.NET_SessionId"];
            if (cookie == null || !_setSessions.Contains(cookie.Value))
            {
                status = 403;
                return "<html><body>Please sign in</body></html>";
            }

            if (strPath == "/en/Search/Companies")
                return "<html><body><select class=\"SelectCountry\" name=\"criteria[Country]\"><option value=\"\">All</option>" +
                    String.Concat(_data.Element("countries").Elements().Select(e => "<option value=\"" + (e.Name == "region" ? "R-" : "C-") +
                        (string)e.Attribute("id") + "\">" + HttpUtility.HtmlEncode(e.Value) + "</option>")) +
                    "</select></body></html>";

            if (strPath == "/en/People/SearchPeople" && request.HttpMethod == "POST")
            {
                strType = "application/json";
                var company = Company(form["criteria[Company]"]);
                var people = company == null ? new XElement[0] : company.Elements("person").ToArray();
                if (form["SortColumn"] == "name") people = people.OrderBy(p => (string)p.Attribute("name")).ToArray();
                return new JObject
                {
                    ["actionLink"] = company == null ? null : "/en/Company/" + (string)company.Attribute("id") + "/" + (string)company.Attribute("slug") + "/Staff",
                    ["results"] = new JArray(people.Select(p => new JObject
                    {
                        ["Id"] = (int)p.Attribute("id"),
                        ["Name"] = (string)p.Attribute("name"),
                        ["Position"] = (string)p.Attribute("position"),
                        ["Mail"] = (string)p.Attribute("mail"),
                        ["Mobile"] = (string)p.Attribute("mobile"),
                        ["Phone"] = (string)p.Attribute("phone"),
                        ["Landscape"] = (string)p.Attribute("landscape")
                    }))
                }.ToString();
            }

            var m = _reCompanyDetail.Match(strPath);
            var detail = m.Success ? Company(m.Groups[1].Value) : null;
            if (detail != null)
            {
                Func<string, string> attr = name => HttpUtility.HtmlEncode((string)detail.Attribute(name));
                string strCountry = _data.Element("countries").Elements("country").Where(c => (string)c.Attribute("id") == (string)detail.Attribute("country")).Select(c => c.Value).FirstOrDefault();
                return "<html><body><div class=\"cover\">" +
                    "<div class=\"cover__large\"><h1 class=\"cover__large--title\">" + attr("name") + "</h1></div>" +
                    "<div class=\"cover__info\"><div class=\"cover__info--cover\">" +
                    "<div class=\"cover__info--cover--thumb\"><img src=\"" + attr("logo") + "\" /></div>" +
                    "<div class=\"cover__info--cover--clock\"><strong>" + attr("city") + "</strong> 10:00</div></div>" +
                    "<div class=\"content\"><div class=\"address\">" +
                    "<p><span>" + attr("address") + "</span><br /><span>" + attr("postalCode") + " " + attr("city") + ", " + HttpUtility.HtmlEncode(strCountry) + "</span></p>" +
                    "<p><span class=\"phone\"></span> " + attr("phone") + "</p>" +
                    "<p><span class=\"fax\"></span> " + attr("fax") + "</p></div>" +
                    "<div class=\"links\"><a href=\"" + attr("website") + "\" target=\"_blank\">Web site</a></div>" +
                    "</div></div></div></body></html>";
            }

            status = 404;
            return "<html><body>Not found</body></html>";
        }

        private XElement Company(string strId)
        {
            return _data.Elements("company").FirstOrDefault(c => (string)c.Attribute("id") == strId);
        }

        /// <summary>Answers one API call: XML, or the text the API gives when it has none.</summary>
        private string Api(NameValueCollection qs)
        {
            if (!IsKeyValid(qs["key"]) || qs["partner"] != _strPartner) return "key not valid";
            var accounts = _data.Elements("account");
            XElement account;
            switch (qs["action"])
            {
                case "0-GetAccountCrypto":
                    account = accounts.FirstOrDefault(a => String.Equals((string)a.Attribute("login"), qs["login"], StringComparison.OrdinalIgnoreCase));
                    if (account == null) return "login unknown";
                    if (Hash((string)account.Attribute("password")) != qs["password"]) return "password not valid";
                    return new XElement("account", account.Elements()).ToString();
                case "0-GetAccountBycAccount":
                    account = accounts.FirstOrDefault(a => (string)a.Element("cAccount") == qs["cAccount"]);
                    return account == null ? "account unknown" : new XElement("account", account.Elements()).ToString();
                case "1-searchFilms":
                    // A film's kind (data only) is "project", "past" or current: projects=1 and pastfilms=1 take in the first two.
                    var films = _data.Elements("film")
                        .Where(f => qs["CompanyId"] == null || (string)f.Element("cCompany") == qs["CompanyId"])
                        .Where(f => qs["searchterm"] == null || ((string)f.Element("titleVA")).IndexOf(qs["searchterm"], StringComparison.OrdinalIgnoreCase) >= 0)
                        .Where(f => (string)f.Attribute("kind") == "project" ? qs["projects"] == "1" : (string)f.Attribute("kind") != "past" || qs["pastfilms"] == "1")
                        .Take(int.Parse(qs["nbresults"]))
                        .Select(f => new XElement("film", f.Element("cFilm"), f.Element("titleVA"))).ToArray();
                    return films.Length == 0 ? "No data found" : new XElement("films", films).ToString();
                case "1-GetFilmDetails":
                    var film = _data.Elements("film").FirstOrDefault(f => (string)f.Element("cFilm") == qs["cfilm"]);
                    return film == null ? "No data found" : new XElement("film", film.Elements()).ToString();
                default:
                    return "action unknown";
            }
        }

        private bool IsKeyValid(string strCrypted)
        {
            try
            {
                var buf = Convert.FromBase64String(strCrypted);
                using (var rm = new RijndaelManaged { Mode = CipherMode.CBC })
                using (var d = rm.CreateDecryptor(Encoding.UTF8.GetBytes(_strKey), Encoding.UTF8.GetBytes(_strIV)))
                {
                    var rgstrParts = Encoding.UTF8.GetString(d.TransformFinalBlock(buf, 0, buf.Length)).Split('|');
                    DateTime dt;
                    return rgstrParts.Length == 2 && rgstrParts[0] == _strKey &&
                        DateTime.TryParseExact(rgstrParts[1], "ddMMyyyyHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out dt) &&
                        Math.Abs((DateTime.UtcNow - dt).TotalMinutes) < 10;
                }
            }
            catch (Exception) // no key, not base 64, wrong key or IV
            {
                return false;
            }
        }

        /// <summary>The password as the caller sends it: base 64 of the MD5 of the key followed by the password.</summary>
        private string Hash(string strPassword)
        {
            using (var md5 = MD5.Create())
                return Convert.ToBase64String(md5.ComputeHash(Encoding.ASCII.GetBytes(_strKey + strPassword)));
        }
    }
}
