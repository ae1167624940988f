/*
 * Covers the ParseUtils string extensions: integer lists with ranges, nullable parsers that return
 * null on bad input, a parse with a default value, partial ISO dates, XML durations and URIs
 * resolved against a base.
 */
using System;
using System.Linq;
using Utils;
using Xunit;

namespace Tests.Utils
{
    public class ParseUtilsTests
    {
        private enum Colour { Red = 1, Green = 2 }

        [Fact]
        public void ParseIntsExpandsRangesAndSkipsWhatIsNotANumber()
        {
            // "3-7" expands to 3, 4, 5, 6 and 7, with both ends included; "x" is skipped and order
            // is kept; whitespace alone gives nothing.
            Assert.Equal(new[] { 1, 3, 4, 5, 6, 7, 18 }, "1, 3-7, x, 18".ParseInts());
            Assert.Empty(" ".ParseInts());
        }

        [Fact]
        public void BadRangesThrow()
        {
            // ToList forces enumeration, so the exception is caught whether parsing runs at once
            // or lazily. Unlike a plain non-number, a range with three parts or a non-numeric end
            // throws.
            Assert.Throws<FormatException>(() => "1-2-3".ParseInts().ToList());
            Assert.Throws<FormatException>(() => "a-3".ParseInts().ToList());
        }

        [Fact]
        public void NullableParsersGiveNullForBadInput()
        {
            Assert.Equal(42, "42".ParseNullableInt32());
            Assert.Null("4x2".ParseNullableInt32());
            // 99999 is above Int16's maximum of 32767, so the result is null.
            Assert.Null("99999".ParseNullableInt16());
            Assert.Equal(255, "ff".ParseNullableHexInt32());
            Assert.Null("".ParseNullableDecimal());
            // When the input does not parse, TryParse returns the given default, 7.
            Assert.Equal(7, "x".TryParse(7));
            Assert.Equal(Colour.Green, "green".ParseNullableEnum<Colour>(ignoreCase: true));
            // Enum parsing also accepts the numeric value: "1" gives Red = 1.
            Assert.Equal(Colour.Red, "1".ParseNullableEnum<Colour>());
            Assert.Null("blue".ParseNullableEnum<Colour>());
        }

        [Fact]
        public void DatesTakePartialIsoFormsAndDurationsTakeXml()
        {
            // A missing month or day becomes 1.
            Assert.Equal(new DateTime(2019, 5, 1), "2019-05".ParseNullableDateTime());
            Assert.Equal(new DateTime(2019, 1, 1), "2019".ParseNullableDateTime());
            Assert.Null("someday".ParseNullableDateTime());
            // Only the xs:duration form parses: PT1H30M is 90 minutes.
            Assert.Equal(TimeSpan.FromMinutes(90), "PT1H30M".ParseNullableXmlTimespan());
            Assert.Null("90 minutes".ParseNullableXmlTimespan());
            Assert.Null("not a uri".ParseNullableUri());
            // A relative string is resolved against the base URI: "c" under "/b/" becomes "/b/c".
            Assert.Equal("http://a.example/b/c", "c".ParseNullableUri(new Uri("http://a.example/b/")).ToString());
        }
    }
}
