/*
 * Extension methods that turn strings into numbers, dates, enums, GUIDs, durations and URIs,
 * returning a default or null rather than throwing on bad input. Most nullable parsers reject null
 * or whitespace first and then defer to the framework TryParse with the current culture. The date
 * parsers try a few fixed year-first formats before falling back to general parsing. ParseInts
 * differs: it expands comma-separated numbers and ranges lazily and can throw on a malformed
 * range.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using HtmlAgilityPack;

namespace Utils
{
    public static class ParseUtils
    {
        /// <summary>
        /// Returns defaultValue for null or for any text int.TryParse rejects, including numbers
        /// outside the int range.
        /// </summary>
        public static int TryParse(this string str, int defaultValue)
        {
            if (str != null && int.TryParse(str, out int n)) return n;
            return defaultValue;
        }
        public static int TryParse(this string str, NumberStyles style, IFormatProvider provider, int defaultValue = 0)
        {
            if (str != null && int.TryParse(str, style, provider, out int n)) return n;
            return defaultValue;
        }

        public static long TryParse(this string str, long defaultValue)
        {
            if (str != null && long.TryParse(str, out long n)) return n;
            return defaultValue;
        }

        public static short? ParseNullableInt16(this string str)
        {
            if (string.IsNullOrWhiteSpace(str)) return null;
            // Out-of-range text such as "40000" fails TryParse and yields null rather than a
            // truncated value.
            try { if (short.TryParse(str, out short value)) return value; }
            catch (FormatException) { }
            return null;
        }

        public static int? ParseNullableInt32(this string str)
        {
            if (string.IsNullOrWhiteSpace(str)) return null;
            try { if (int.TryParse(str, out int value)) return value; }
            catch (FormatException) { }
            return null;
        }

        /// <summary>
        /// Reads hex digits without a 0x prefix: "FF" gives 255, and "FFFFFFFF" gives -1 because
        /// HexNumber fills all 32 bits.
        /// </summary>
        public static int? ParseNullableHexInt32(this string str)
        {
            if (string.IsNullOrWhiteSpace(str)) return null;
            try { if (int.TryParse(str, System.Globalization.NumberStyles.HexNumber, null, out int value)) return value; }
            catch (FormatException) { }
            return null;
        }

        public static long? ParseNullableInt64(this string str)
        {
            if (string.IsNullOrWhiteSpace(str)) return null;
            try { if (long.TryParse(str, out long value)) return value; }
            catch (FormatException) { }
            return null;
        }

        /// <summary>
        /// There is no whitespace pre-check here; float.TryParse returns false for null, so null
        /// input still gives null.
        /// </summary>
        public static float? ParseNullableSingle(this string @this)
        {
            if (!float.TryParse(@this, out float result)) return null;
            return result;
        }

        public static double? ParseNullableDouble(this string @this)
        {
            if (!double.TryParse(@this, out double result)) return null;
            return result;
        }

        public static decimal? ParseNullableDecimal(this string str)
        {
            if (string.IsNullOrWhiteSpace(str)) return null;
            try { if (decimal.TryParse(str, out decimal value)) return value; }
            catch (FormatException) { }
            return null;
        }

        public static bool? ParseNullableBoolean(this string str)
        {
            if (string.IsNullOrWhiteSpace(str)) return null;
            try { if (bool.TryParse(str, out bool value)) return value; }
            catch (FormatException) { }
            return null;
        }

        /// <summary>
        /// The year-month-day, year-month and year-only forms are tried first, so a year-month
        /// string becomes the first day of that month at midnight with local kind; anything else
        /// goes to DateTime.TryParse with the current culture.
        /// </summary>
        public static DateTime? ParseNullableDateTime(this string @this)
        {
            if (!DateTime.TryParseExact(@this, new[] { "yyyy-MM-dd", "yyyy-MM", "yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.AllowLeadingWhite | DateTimeStyles.AllowTrailingWhite | DateTimeStyles.AllowInnerWhite | DateTimeStyles.AssumeLocal, out DateTime dateTime) &&
                !DateTime.TryParse(@this, out dateTime))
                return null;
            return dateTime;
        }

        public static DateTimeOffset? ParseNullableDateTimeOffset(this string @this)
        {
            // The same fixed formats are tried first; with AssumeLocal the result carries the
            // local zone's offset for that moment.
            if (!DateTimeOffset.TryParseExact(@this, new[] { "yyyy-MM-dd", "yyyy-MM", "yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.AllowLeadingWhite | DateTimeStyles.AllowTrailingWhite | DateTimeStyles.AllowInnerWhite | DateTimeStyles.AssumeLocal, out DateTimeOffset dateTime) &&
                !DateTimeOffset.TryParse(@this, out dateTime))
                return null;
            return dateTime;
        }

        public static DateTime? ParseNullableDateTime(this string @this, IFormatProvider provider, DateTimeStyles styles)
        {
            if (!DateTime.TryParseExact(@this, new[] { "yyyy-MM-dd", "yyyy-MM", "yyyy" }, provider, styles, out DateTime dateTime) &&
                !DateTime.TryParse(@this, provider, styles, out dateTime))
                return null;
            return dateTime;
        }

        public static TimeSpan? ParseNullableTimeSpan(this string str)
        {
            if (string.IsNullOrWhiteSpace(str)) return null;
            try { if (TimeSpan.TryParse(str, out TimeSpan value)) return value; }
            catch (FormatException) { }
            return null;
        }

        public static Guid? ParseNullableGuid(this string str)
        {
            if (string.IsNullOrWhiteSpace(str)) return null;
            try { if (Guid.TryParse(str, out Guid value)) return value; }
            catch (FormatException) { }
            return null;
        }

        /// <summary>
        /// Enum.TryParse already accepts member names and numeric text. Anything it rejects is
        /// tried as an int and converted without checking that it names a defined member.
        /// </summary>
        public static T? ParseNullableEnum<T>(this string str, bool ignoreCase = false) where T : struct
        {
            if (Enum.TryParse<T>(str, ignoreCase, out T result)) return result;
            if (!int.TryParse(str, out int n)) return null;
            return (T)Enum.ToObject(typeof(T), n);
        }

        /// <summary>
        /// Parses a comma-delimited string of numbers and ranges of numbers
        /// into an IEnumerable of int.
        /// For example: "1, 3-7, 18"
        /// </summary>
        public static IEnumerable<int> ParseInts(this string str)
        {
            // Because this is an iterator, the blank check, all parsing and any FormatException
            // happen only when the result is enumerated, not at the call.
            if (StringUtils.IsNullOrWhiteSpace(str)) yield break;
            foreach (string strSplit in str.Split(','))
            {
                int ich = strSplit.IndexOf('-');
                if (ich < 0)
                {
                    // A piece without '-' that is not a number, such as the empty piece in "1,,2",
                    // is skipped silently.
                    if (int.TryParse(strSplit, out int value))
                        yield return value;
                    continue;
                }
                // The search starts after the first '-', so any later dash gives a positive index
                // and throws.
                if (strSplit.IndexOf('-', ich + 1) > 0) throw new FormatException("multiple '-'s in range specifier");

                string strStart = StringUtils.Left(strSplit, ich);
                string strEnd = strSplit.Substring(ich + 1);
                // Each half goes through int.Parse, so a non-numeric half throws instead of being
                // skipped. For example, "3-7" yields 3, 4, 5, 6, 7, while "7-3" yields nothing
                // because the loop never starts.
                int start = int.Parse(strStart);
                int end = int.Parse(strEnd);
                for (int i = start; i <= end; i++)
                    yield return i;
            }
        }

        public static IEnumerable<int> ParseInts(this IEnumerable<string> rgstr)
        {
            // A null sequence gives an empty result instead of throwing.
            return rgstr?.SelectMany(ParseInts) ?? Enumerable.Empty<int>();
        }

        // https://www.w3.org/TR/xmlschema-2/#duration
        //  Remember that in XML, Duration is NOT a fully qualified datetime
        //  structure, but rather a difference between two date times. A
        //  separate parser should be used to determine the delta between the
        //  release and ship dates in order to calculate the duration.
        //
        // For example:
        //
        //    P0Y6M0D, P6M0D, P6M, 0:06:30
        public static TimeSpan? ParseNullableXmlTimespan(this string str)
        {
            try
            {
                // Any exception from the conversion, including one from null input, becomes null.
                return XmlConvert.ToTimeSpan(str);
            }
            catch
            {
                return null;
            }
        }

        public static Uri ParseNullableUri(this string @this, Uri uriBase = null)
        {
            try
            {
                // A relative string is resolved against uriBase. Without a base only absolute URIs
                // succeed, and anything else, including null, returns null.
                if (uriBase != null)
                    return new Uri(uriBase, @this);
                return new Uri(@this);
            }
            catch
            {
                return null;
            }
        }
    }
}
