// Stand-in for Elmah (classic, ErrorSignal), which no package registry serves here.
// Written from its callers (Utils.WebUtils.RaiseElmah): an error raised in a request goes to the default log.
using System;
using System.Web;

namespace Elmah
{
    public sealed class ErrorSignal
    {
        private readonly HttpContext _context;

        private ErrorSignal(HttpContext context)
        {
            _context = context;
        }

        public static ErrorSignal FromContext(HttpContext context)
        {
            if (context == null)
                throw new ArgumentNullException("context");
            return new ErrorSignal(context);
        }

        public void Raise(Exception e)
        {
            ErrorLog.GetDefault(_context).Log(new Error(e));
        }
    }
}
