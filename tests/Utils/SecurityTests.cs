using System.Linq;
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
            Assert.Null("".Encrypt());
        }

        [Fact]
        public void VerifyParamsAcceptsOnlyTheKeyedHashEvenWithPlusReadBackAsSpace()
        {
            // The key changes with the machine: take a value whose hash holds a '+', which a query string turns into a space.
            int i = Enumerable.Range(0, 1000).First(n => Security.HashParams("b", n).Contains("+"));
            string strHash = Security.HashParams("b", i);
            Assert.True(strHash.VerifyParams("b", i));
            Assert.True(strHash.Replace('+', ' ').VerifyParams("b", i));
            Assert.False(strHash.VerifyParams("b", i + 1));
            Assert.False("".VerifyParams("b", i));
            // A plain hash of the values, which anyone can make, is no token.
            Assert.False(Security.ToBase64Hash("b|" + i).VerifyParams("b", i));
        }

        [Fact]
        public void BadHexOrBase64GivesNull()
        {
            Assert.Equal("AQL/", Security.HexStringToBase64String("0102ff"));
            Assert.Equal("0102ff", Security.Base64StringToHexString("AQL/"));
            Assert.Null(Security.HexStringToBase64String("0g"));
            Assert.Null(Security.HexStringToBase64String("123"));
            Assert.Null(Security.Base64StringToHexString("not base64!"));
        }
    }
}
