// Stand-in for Elmah (classic, Error), which no package registry serves here:
// what is kept of an exception when it is logged.
using System;
using System.Web;

namespace Elmah
{
    public sealed class Error
    {
        public Error(Exception e) : this(e, null)
        {
        }

        public Error(Exception e, HttpContext context)
        {
            if (e == null)
                throw new ArgumentNullException("e");
            Exception = e;
            Type = e.GetType().FullName;
            Message = e.Message;
            Source = e.Source;
            Detail = e.ToString();
            Time = DateTime.Now;
            HostName = Environment.MachineName;
            if (context != null)
                Url = context.Request.Url.ToString();
        }

        public Exception Exception { get; private set; }
        public string Type { get; private set; }
        public string Message { get; private set; }
        public string Source { get; private set; }
        public string Detail { get; private set; }
        public DateTime Time { get; private set; }
        public string HostName { get; private set; }
        public string Url { get; private set; }
    }
}
