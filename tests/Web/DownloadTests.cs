/*
 * Exercises the download helpers against a LocalServer whose requests all go to Answer, which
 * routes on the URL path. Each echo path reports the HTTP method and the "name" field back as
 * text, JSON or XML, so a test can tell a form POST from a GET and check that the value survived
 * encoding. The redirect and dated paths give the status codes that GetRedirect and the
 * If-Modified-Since support are checked against.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Net;
using System.Web;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using Utils;
using Xunit;

namespace Tests.Web
{
    /// <summary>WebUtils' download helpers, CachingWebClient and ExtendedWebClient against a server on 127.0.0.1.</summary>
    public class DownloadTests
    {
        /// <summary>
        /// Whole seconds only, since If-Modified-Since carries no fractions; sending this exact
        /// value must compare equal and give 304.
        /// </summary>
        private static readonly DateTime _dtModified = new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc);
        /// <summary>
        /// The ampersand and spaces must be form-encoded to arrive intact; sent raw, the body would
        /// split into two fields.
        /// </summary>
        private static readonly NameValueCollection _form = new NameValueCollection { { "name", "a & b" } };

        private void Answer(HttpListenerContext ctx)
        {
            var request = ctx.Request;
            string strName;
            // A GET has an empty body, so the parsed body has no name and the query string is used
            // instead.
            using (var r = new StreamReader(request.InputStream))
                strName = HttpUtility.ParseQueryString(r.ReadToEnd())["name"] ?? request.QueryString["name"];
            switch (request.Url.AbsolutePath)
            {
                case "/echo.txt":
                    LocalServer.Reply(ctx, "text/plain", request.HttpMethod + " " + strName);
                    break;
                case "/echo.json":
                    LocalServer.Reply(ctx, "application/json", new JObject { ["method"] = request.HttpMethod, ["name"] = strName }.ToString());
                    break;
                case "/echo.xml":
                    LocalServer.Reply(ctx, "text/xml", new XElement("echo", new XAttribute("method", request.HttpMethod), strName).ToString());
                    break;
                case "/page.html":
                    LocalServer.Reply(ctx, "text/html", "<html><body><h1 id=\"title\">Café</h1></body></html>");
                    break;
                case "/redirect":
                    ctx.Response.StatusCode = 302;
                    // No body is written; LocalServer closes the response after the handler
                    // returns.
                    ctx.Response.RedirectLocation = new Uri(request.Url, "/page.html").ToString();
                    break;
                case "/dated":
                    DateTime dt;
                    // A header one day before the modified time gives fresh content; one at or
                    // after it, such as the exact time, gives 304 with no body.
                    if (DateTime.TryParse(request.Headers["If-Modified-Since"], CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out dt) && dt >= _dtModified)
                        ctx.Response.StatusCode = 304;
                    else
                        LocalServer.Reply(ctx, "text/plain", "fresh");
                    break;
                default:
                    ctx.Response.StatusCode = 404;
                    break;
            }
        }

        [Fact]
        public void WebUtilsHelpersPostFormsFollowNoRedirectAndParseJsonXmlAndHtml()
        {
            using (var server = new LocalServer(Answer))
            using (var wc = new WebClient())
            {
                Assert.Equal("POST a & b", wc.DownloadString(server.Url + "echo.txt", _form));
                Assert.Equal("GET", (string)wc.DownloadJson(server.Url + "echo.json").method);
                Assert.Equal("a & b", (string)wc.DownloadJson(server.Url + "echo.json", _form).name);
                Assert.Equal("a & b", wc.DownloadXml(server.Url + "echo.xml", _form).Root.Value);
                Assert.Equal("GET", wc.DownloadXmlDocument(server.Url + "echo.xml").DocumentElement.GetAttribute("method"));
                // The non-ASCII title checks that the page is decoded with the UTF-8 charset the
                // server sends.
                Assert.Equal("Café", wc.DownloadWebPage(server.Url + "page.html").GetElementbyId("title").InnerText);

                Assert.Equal(server.Url + "page.html", WebUtils.GetRedirect(server.Url + "redirect"));
                // A page that answers 200 has no redirect, for both the string and the Uri
                // overloads.
                Assert.Null(WebUtils.GetRedirect(server.Url + "page.html"));
                Assert.Null(WebUtils.GetRedirect(new Uri(server.Url + "page.html")));
            }
        }

        [Fact]
        public void CachingWebClientPostsFormsAndQueriesAndExtendedWebClientSendsIfModifiedSince()
        {
            using (var server = new LocalServer(Answer))
            using (var wc = new CachingWebClient())
            using (var ewc = new ExtendedWebClient())
            {
                using (var r = new StreamReader(wc.StreamPost(new Uri(server.Url + "echo.txt"), _form)))
                    Assert.Equal("POST a & b", r.ReadToEnd());
                Assert.Equal("a & b", wc.DownloadXml(server.Url + "echo.xml", _form).Root.Value);

                ewc.IfModifiedSince = _dtModified.AddDays(-1);
                Assert.Equal("fresh", ewc.DownloadString(server.Url + "dated"));
                ewc.IfModifiedSince = _dtModified;
                // The 304 surfaces as a WebException whose response carries the status.
                var ex = Assert.Throws<WebException>(() => ewc.DownloadString(server.Url + "dated"));
                Assert.Equal(HttpStatusCode.NotModified, ((HttpWebResponse)ex.Response).StatusCode);
            }
        }
    }
}
