/*
 * Holds web helpers: settings read from app configuration, PJAX and partial-view checks for MVC
 * requests, and a redirect probe. Its WebClient extensions fetch a URL, by GET through
 * DownloadData or by POSTing a form through UploadValues, and parse the body as text, JSON, XML or
 * HTML. Error reporting enriches a WebException with its response body before logging through
 * Trace and Elmah.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Web;
using System.Web.Helpers;
using System.Web.Mvc;
using System.Web.WebPages;
using System.Xml;
using System.Xml.Linq;
using Configuration = System.Configuration.ConfigurationManager;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;

namespace Utils
{
    /// <summary>
    /// The static fields read configuration once, when the class is first used, so later changes to
    /// app settings are not seen by them.
    /// </summary>
    public static class WebUtils
    {
        /// <summary>
        /// Sender address used for system emails.
        /// </summary>
        public static readonly MailAddress SystemEmailAddress =
            new MailAddress(Configuration.AppSettings["LanritraFromMailAddress"] ?? "development@mail.example",
                Configuration.AppSettings["LanritraFromMailDisplayName"] ?? "Development");

        /// <summary>
        /// If true, then all emails are sent to DevelopmentEmailAddress.
        /// </summary>
        public static readonly bool TestEmail = ParseUtils.ParseNullableBoolean(Configuration.AppSettings["TestEmail"]) == true;
        /// <summary>
        /// Administrator email address.
        /// </summary>
        public static readonly MailAddress AdminEmail = new MailAddress(
            Configuration.AppSettings["AdminEmail"] ?? "admin@mail.example", "LANRITRA Admin");

        /// <summary>
        /// If running from a branch (not master or null) then this is the branch name.
        /// </summary>
        public static readonly string BranchName = Configuration.AppSettings["BranchName"];

        /// <summary>
        /// A Date that is less than the marketplace rider last updated date.
        /// </summary>
        public static readonly DateTimeOffset? DateMarketplaceRiderUpdated =
            ParseUtils.ParseNullableDateTimeOffset(Configuration.AppSettings["DateMarketplaceRiderUpdated"]);

        /// <summary>
        /// Passed through StringUtils.IfNullOrWhiteSpace with a null fallback, and HostName uses
        /// the configured value only when this ends up non-null.
        /// </summary>
        private static readonly string _hostName = StringUtils.IfNullOrWhiteSpace(Configuration.AppSettings["HostName"], null);

        public static string HostName
        {
            get
            {
                if (_hostName != null)
                    return _hostName;
                HttpContext httpContext = HttpContext.Current;
                // Without a configured name, falls back to the current request's authority, which
                // is the host plus any non-default port. Outside a request, such as in background
                // work, the result is null.
                if (httpContext != null)
                    return httpContext.Request.Url.Authority;
                return null;
            }
        }

        /// <summary>
        /// Checks if request is a partial request.
        /// </summary>
        public static bool IsPjaxRequest(this HttpRequestBase @this)
        {
            // Any non-empty X-PJAX header marks a partial request, and its value is ignored.
            return !String.IsNullOrEmpty(@this.Headers["X-PJAX"]);
        }

        /// <summary>
        /// Checks if request is a partial request, and has the given target container.
        /// </summary>
        public static bool IsPjaxRequest(this HttpRequestBase @this, string containerName)
        {
            // Plain string equality, so a null containerName also matches when the header is
            // absent.
            return containerName == @this.Headers["X-PJAX-Container"];
        }

        /// <summary>
        /// Does the current response have IsPartial defined as true?
        /// </summary>
        public static bool IsPartialResult(this WebPageContext @this)
        {
            var webViewPage = @this.Page as WebViewPage;
            if (webViewPage == null)
                return false;
            // true.Equals(object) is true only for a boxed bool true, so a missing entry, false or
            // the string "true" all yield false.
            return true.Equals(webViewPage.ViewData["IsPartial"]);
        }

        public static Uri GetRedirect(Uri uri)
        {
            var redirect = GetRedirect(uri.ToString());
            // A null Location passes through as null instead of being turned into a Uri.
            return redirect == null ? null : new Uri(redirect);
        }

        public static string GetRedirect(string uri)
        {
            var httpRequest = WebRequest.CreateHttp(uri);
            // With auto-redirect off, a 3xx response is returned as-is so its Location header can
            // be read. A non-redirect answer yields null, and error statuses surface as a
            // WebException from GetResponse.
            httpRequest.AllowAutoRedirect = false; // find out if this is a redirection
            using (var webResponse = httpRequest.GetResponse())
            {
                return webResponse.Headers["Location"];
            }
        }

        public static string DownloadString(this WebClient @this, string url, NameValueCollection form)
        {
            // UploadValues posts the form, and the reply bytes are decoded with the client's
            // Encoding, not with a charset taken from the response.
            var r = @this.UploadValues(url, form);
            return @this.Encoding.GetString(r);
        }

        public static dynamic DownloadJson(this WebClient @this, string url)
        {
            var t = @this.DownloadString(url);
            // Json.Decode returns a dynamic object, so member names are checked only at run time.
            return Json.Decode(t);
        }

        public static dynamic DownloadJson(this WebClient @this, string url, NameValueCollection form)
        {
            var t = DownloadString(@this, url, form);
            return Json.Decode(t);
        }

        public static XDocument DownloadXml(this WebClient @this, string url, NameValueCollection qs = null)
        {
            // The parameter named qs is sent as a POST form body, not as a query string, and when
            // it is null a plain GET is made. The raw bytes go to XDocument.Load, so the
            // document's own declaration or byte order mark decides the encoding rather than
            // WebClient.Encoding.
            var t = qs == null ? @this.DownloadData(url) : @this.UploadValues(url, qs);
            using (var s = new MemoryStream(t))
                return XDocument.Load(s);
        }

        public static XmlDocument DownloadXmlDocument(this WebClient @this, string url, NameValueCollection qs = null)
        {
            // Uses the same GET-or-POST rule as DownloadXml, but returns the XmlDocument model.
            var t = qs == null ? @this.DownloadData(url) : @this.UploadValues(url, qs);
            using (var s = new MemoryStream(t))
            {
                var xmlDocument = new XmlDocument();
                xmlDocument.Load(s);
                return xmlDocument;
            }
        }

        public static HtmlDocument DownloadWebPage(this WebClient @this, string url, NameValueCollection qs = null)
        {
            // The HTML is read as UTF-8 whatever charset the server reports, though a byte order
            // mark in the body can still change it because StreamReader detects one by default.
            var t = qs == null ? @this.DownloadData(url) : @this.UploadValues(url, qs);
            using (var s = new MemoryStream(t))
            using (var r = new StreamReader(s, Encoding.UTF8))
            {
                var wp = new HtmlDocument();
                wp.Load(r);
                return wp;
            }
        }

        public static bool TryCreateUri(string uriString, UriKind uriKind, out Uri result)
        {
            try
            {
                // Uri.TryCreate already reports bad input by returning false. The catch only turns
                // an unexpected exception into the same false-and-null result.
                return Uri.TryCreate(uriString, uriKind, out result);
            }
            catch (Exception e) // should never happen
            {
                Debug.WriteLine("WebUtils.TryCreateUri threw " + e);
                result = null;
                return false;
            }
        }

        public static void RaiseElmah(this Exception ex)
        {
            // A null exception is ignored rather than logged.
            if (ex == null)
                return;

            WebException wx;
            // For a WebException whose response is text, the body is read and wrapped into a new
            // exception carrying the message, the response URI and the body after Left(1000), with
            // the original as its InnerException. Any failure here, such as a missing response, is
            // swallowed, and the original exception is logged unchanged.
            if ((wx = ex as WebException) != null)
                try
                {
                    var r = wx.Response;
                    if (r.ContentType.StartsWith("text/", StringComparison.InvariantCultureIgnoreCase))
                        using (var s = new StreamReader(r.GetResponseStream()))
                        {
                            var t = s.ReadToEnd();
                            ex = new Exception(wx.Message + " : " + r.ResponseUri + "\n" + t.Left(1000), ex);
                        }
                }
                catch
                {
                    // do nothing.
                }

            // Write to debug output first
            Trace.WriteLine(ex);

            // Then log to elmah.error
            var httpContext = HttpContext.Current;
            // Inside a request, the error is raised through Elmah's signal for that context, so
            // the configured Elmah modules handle it. Otherwise it goes straight to the default
            // error log, and only when that log has a non-blank ApplicationName.
            if (httpContext != null)
                Elmah.ErrorSignal.FromContext(httpContext).Raise(ex);
            else
            {
                // Try to log to the default site, for background jobs
                var log = Elmah.ErrorLog.GetDefault(null);
                if (log != null && !string.IsNullOrWhiteSpace(log.ApplicationName))
                    log.Log(new Elmah.Error(ex));
            }
        }
    }
}
