// Stand-in for System.Web.Helpers (Json), which neither a package registry nor Mono serves here.
// Written from its callers (Utils.WebUtils.DownloadJson and its users in Utils.Cinando); the parsing
// is handed on to Newtonsoft.Json.
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace System.Web.Helpers
{
    public static class Json
    {
        /// <summary>
        /// Decodes JSON text into plain values: objects become <see cref="DynamicJsonObject"/>,
        /// arrays object[], strings string (dates are left as text), whole numbers int or long,
        /// other numbers double.
        /// </summary>
        public static dynamic Decode(string value)
        {
            using (var reader = new JsonTextReader(new StringReader(value)) { DateParseHandling = DateParseHandling.None })
                return ToValue(JToken.ReadFrom(reader));
        }

        private static object ToValue(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    return new DynamicJsonObject(((JObject)token).Properties().ToDictionary(p => p.Name, p => ToValue(p.Value)));
                case JTokenType.Array:
                    return token.Select(ToValue).ToArray();
                case JTokenType.Integer:
                    var number = (JValue)token;
                    return number.Value is long && (long)number.Value >= int.MinValue && (long)number.Value <= int.MaxValue ? (int)(long)number.Value : number.Value;
                default:
                    return ((JValue)token).Value;
            }
        }
    }
}
