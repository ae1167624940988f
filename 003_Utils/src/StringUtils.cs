using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using HtmlAgilityPack;
using Newtonsoft.Json;

namespace Utils
{
    public static class StringUtils
    {
        private static readonly Regex _reNotWord = new Regex(@"\W", RegexOptions.Compiled);

        /// <summary>
        /// The first length characters, or the whole string when it is shorter.
        /// </summary>
        public static string Left(this string str, int length)
        {
            if (str == null || str.Length <= length) return str;
            return str.Substring(0, length);
        }

        /// <summary>
        /// Replaces each character not allowed in a file name with '_'.
        /// </summary>
        public static string CleanFilename(this string str)
        {
            if (str == null) return null;
            var invalid = Path.GetInvalidFileNameChars();
            return new string(str.Select(ch => invalid.Contains(ch) ? '_' : ch).ToArray());
        }

        /// <summary>
        /// Drops every leading occurrence of strPrefix, as String.TrimStart does for a char.
        /// </summary>
        public static string TrimStart(this string str, string strPrefix, StringComparison comparison)
        {
            if (str == null || string.IsNullOrEmpty(strPrefix)) return str;
            while (str.StartsWith(strPrefix, comparison)) str = str.Substring(strPrefix.Length);
            return str;
        }

        /// <summary>
        /// Drops every trailing occurrence of strSuffix, as String.TrimEnd does for a char.
        /// </summary>
        public static string TrimEnd(this string str, string strSuffix, StringComparison comparison = StringComparison.CurrentCulture)
        {
            if (str == null || string.IsNullOrEmpty(strSuffix)) return str;
            while (str.EndsWith(strSuffix, comparison)) str = str.Substring(0, str.Length - strSuffix.Length);
            return str;
        }

        /// <summary>
        /// The part before the first strSeparator, or the whole string when there is none.
        /// </summary>
        public static string TrimAfter(this string str, string strSeparator, StringComparison comparison)
        {
            int ich = str?.IndexOf(strSeparator, comparison) ?? -1;
            return ich < 0 ? str : str.Substring(0, ich);
        }

        /// <summary>
        /// The part before the last strSeparator, or the whole string when there is none.
        /// </summary>
        public static string TrimAfterLast(this string str, string strSeparator, StringComparison comparison = StringComparison.CurrentCulture)
        {
            int ich = str?.LastIndexOf(strSeparator, comparison) ?? -1;
            return ich < 0 ? str : str.Substring(0, ich);
        }

        /// <summary>
        /// "Amélie" becomes "Amelie".
        /// </summary>
        public static string RemoveDiacritics(this string str)
        {
            if (str == null) return null;
            var sb = new StringBuilder(str.Length);
            foreach (char ch in str.Normalize(NormalizationForm.FormD))
                if (CharUnicodeInfo.GetUnicodeCategory(ch) != UnicodeCategory.NonSpacingMark) sb.Append(ch);
            return sb.ToString().Normalize(NormalizationForm.FormC);
        }

        public static string GetSafeValue(this XElement elt) => elt?.Value;

        /// <summary>
        /// Each word gets an upper-case first letter and the rest in lower case: "SMITH" becomes "Smith".
        /// </summary>
        public static string Capitalize(this string str)
        {
            if (str == null) return null;
            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(str.ToLower());
        }

        public static string GetSafeInnerText(this HtmlNode node) => node == null ? null : HtmlEntity.DeEntitize(node.InnerText);

        public static string GetSafeAttributeValue(this HtmlNode node, string name) => node?.GetAttributeValue(name, null);

        public static string SafeTrim(this string str) => str?.Trim();

        public static string ToUTF8String(this byte[] buf) => buf == null ? null : Encoding.UTF8.GetString(buf);

        public static bool IsNullOrWhiteSpace(this string str) => string.IsNullOrWhiteSpace(str);

        public static string IfNullOrWhiteSpace(this string str, string strDefault) => string.IsNullOrWhiteSpace(str) ? strDefault : str;

        public static string ToBase64String(this byte[] buf) => buf == null ? null : Convert.ToBase64String(buf);

        /// <summary>
        /// Null when str is null or not valid base64.
        /// </summary>
        public static byte[] FromBase64String(this string str)
        {
            if (str == null) return null;
            try
            {
                return Convert.FromBase64String(str);
            }
            catch (FormatException)
            {
                return null;
            }
        }

        /// <summary>
        /// Undoes what a query string does to base64: a '+' read back as a space.
        /// </summary>
        public static string CleanBase64(this string str) => str?.Trim().Replace(' ', '+');

        /// <summary>
        /// The key names are matched on: non-word characters dropped, then accents (if
        /// fRemoveDiacritics), then lower case, so "Amélie!" becomes "amelie".
        /// </summary>
        public static string CleanName(this string str, bool fRemoveDiacritics)
        {
            if (str == null) return null;
            str = _reNotWord.Replace(str, "");
            if (fRemoveDiacritics) str = str.RemoveDiacritics();
            return str.ToLower();
        }

        public static string ToNullSafeString(this object obj) => obj?.ToString();

        public static string Join(this IEnumerable<string> rgstr, string strSeparator) => string.Join(strSeparator, rgstr);

        /// <summary>
        /// Reads lazily, so the reader must stay open until the lines are enumerated.
        /// </summary>
        public static IEnumerable<string> ReadAllLines(this StreamReader reader)
        {
            string strLine;
            while ((strLine = reader.ReadLine()) != null)
                yield return strLine;
        }

        public static string ToJson(this object obj) => obj == null ? null : JsonConvert.SerializeObject(obj);
    }
}
