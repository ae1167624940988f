// Stand-in for Elmah (classic, MemoryErrorLog), which no package registry serves here:
// keeps the logged errors in memory so that they can be read back.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Elmah
{
    public class MemoryErrorLog : ErrorLog
    {
        private readonly List<Error> _errors = new List<Error>();

        public override string Log(Error error)
        {
            lock (_errors)
                _errors.Add(error);
            return Guid.NewGuid().ToString();
        }

        /// <summary>The logged errors, newest first.</summary>
        public IList<Error> GetErrors()
        {
            lock (_errors)
                return Enumerable.Reverse(_errors).ToList();
        }
    }
}
