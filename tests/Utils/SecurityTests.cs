using Utils;
using Xunit;

namespace Tests.Utils
{
    public class SecurityTests
    {
        [Fact]
        public void EncryptThenDecryptGivesTheTextBack()
        {
            string strCipher = "Amélie & co".Encrypt();
            Assert.NotEqual("Amélie & co", strCipher);
            Assert.Equal("Amélie & co", strCipher.Decrypt());
            // Empty input gives null rather than a cipher of nothing.
            Assert.Null("".Encrypt());
        }

        [Fact]
        public void VerifyParamsAcceptsTheHashEvenWithPlusReadBackAsSpace()
        {
            // "b|7" hashes to a value holding a '+', which a query string turns into a space.
            string strHash = Security.HashParams("b", 7);
            Assert.Contains("+", strHash);
            Assert.True(strHash.VerifyParams("b", 7));
            // A '+' read back as a space from a query string must still verify against the same
            // parameters.
            Assert.True(strHash.Replace('+', ' ').VerifyParams("b", 7));
            Assert.False(strHash.VerifyParams("b", 8));
            Assert.False("".VerifyParams("b", 7));
        }

        [Fact]
        public void BadHexOrBase64GivesNull()
        {
            // Bytes 01 02 ff encode to Base64 as "AQL/".
            Assert.Equal("AQL/", Security.HexStringToBase64String("0102ff"));
            Assert.Equal("0102ff", Security.Base64StringToHexString("AQL/"));
            // A non-hex digit, or an odd digit count as on the next line, gives null instead of
            // throwing.
            Assert.Null(Security.HexStringToBase64String("0g"));
            Assert.Null(Security.HexStringToBase64String("123"));
            Assert.Null(Security.Base64StringToHexString("not base64!"));
        }
    }
}
