// Stand-in for Elmah (classic, ErrorLog), which no package registry serves here.
// Written from its callers (Utils.WebUtils.RaiseElmah). The default log is the in-memory one.
using System.Web;

namespace Elmah
{
    public abstract class ErrorLog
    {
        private static readonly ErrorLog _default = new MemoryErrorLog();

        /// <summary>
        /// The application whose errors the log keeps. Outside a web application it is empty
        /// until it is set.
        /// </summary>
        public string ApplicationName { get; set; } = HttpRuntime.AppDomainAppId;

        /// <summary>Logs an error and returns its id.</summary>
        public abstract string Log(Error error);

        public static ErrorLog GetDefault(HttpContext context)
        {
            return _default;
        }
    }
}
