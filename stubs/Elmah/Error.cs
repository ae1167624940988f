// Stand-in for Elmah (classic, Error), which no package registry serves here:
// what is kept of an exception when it is logged.
using System;

namespace Elmah
{
    public sealed class Error
    {
        public Error(Exception e)
        {
            Exception = e;
            Message = e.Message;
        }

        public Exception Exception { get; private set; }
        public string Message { get; private set; }
    }
}
