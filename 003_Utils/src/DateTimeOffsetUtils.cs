/*
 * Converts between DateTimeOffset and whole Unix seconds; fractions of a second are dropped.
 */
using System;

namespace Utils
{
    public static class DateTimeOffsetUtils
    {
        /// <summary>
        /// Seconds since 1970-01-01 UTC.
        /// </summary>
        public static long ToUnix(this DateTimeOffset @this) => @this.ToUnixTimeSeconds();

        /// <summary>
        /// The result has a zero offset.
        /// </summary>
        public static DateTimeOffset FromUnix(long seconds) => DateTimeOffset.FromUnixTimeSeconds(seconds);
    }
}
