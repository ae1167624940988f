/*
 * Inserts spaces at word starts in Pascal-case text.
 */
using System.Text.RegularExpressions;

namespace Utils
{
    public static class MiscUtils
    {
        /// <summary>
        /// Breaks after a lowercase letter or digit before a capital, or before the last capital of
        /// a run: "HTMLParser" gives "HTML Parser".
        /// </summary>
        private static readonly Regex _reWordStart = new Regex(@"(?<=[a-z0-9])(?=[A-Z])|(?<=[A-Z])(?=[A-Z][a-z])", RegexOptions.Compiled);

        /// <summary>
        /// "SomeValue" becomes "Some Value".
        /// </summary>
        public static string ToPascalCaseSplit(this string str) => str == null ? null : _reWordStart.Replace(str, " ");
    }
}
