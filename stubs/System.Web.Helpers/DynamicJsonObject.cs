// Stand-in for System.Web.Helpers (DynamicJsonObject), which neither a package registry nor Mono serves here:
// a decoded JSON object whose members are read dynamically; a member it lacks reads as null.
using System.Collections.Generic;
using System.Dynamic;

namespace System.Web.Helpers
{
    public sealed class DynamicJsonObject : DynamicObject
    {
        private readonly IDictionary<string, object> _values;

        public DynamicJsonObject(IDictionary<string, object> values)
        {
            _values = values;
        }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            _values.TryGetValue(binder.Name, out result);
            return true;
        }
    }
}
