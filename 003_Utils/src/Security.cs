/*
 * Wraps ASP.NET MachineKey protection and hashing as string helpers: text is UTF-8 encoded, then
 * protected or hashed, and returned as Base64 through StringUtils. Decrypt runs the reverse path.
 * Tokens come from HashParams and are checked by VerifyParams, which recomputes the token from its
 * arguments, so both sides must pass the same arguments in the same order. The hex helpers convert
 * between hex text and bytes, and they chain with the Base64 helpers for format conversion.
 */
using System.Diagnostics.Contracts;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Security;

namespace Utils
{
    public static class Security
    {
        // https://msdn.microsoft.com/en-us/library/dn299373(v=vs.110).aspx
        const string __strProptectionPurpose = "lanritra encryption";

        /// <summary>
        /// Decrypt must be given the same purpose; null or empty input yields null rather than a
        /// ciphertext.
        /// </summary>
        public static string Encrypt(this string text, string purpose = __strProptectionPurpose)
        {
            if (string.IsNullOrEmpty(text)) return null;

            var plainText = Encoding.UTF8.GetBytes(text);
            var cipherText = MachineKey.Protect(plainText, purpose);

            return StringUtils.ToBase64String(cipherText);
        }

        /// <summary>
        /// Only output of Encrypt with a matching purpose can be unprotected; the Base64 text is
        /// decoded first.
        /// </summary>
        public static string Decrypt(this string text, string purpose = __strProptectionPurpose)
        {
            if (string.IsNullOrEmpty(text)) return null;

            var cipherText = StringUtils.FromBase64String(text);
            var plainText = MachineKey.Unprotect(cipherText, purpose);

            Contract.Assume(plainText != null);
            return Encoding.UTF8.GetString(plainText);
        }

        /// <summary>
        /// Each read creates a new SHA1 instance, so no hash state is shared between calls.
        /// </summary>
        private static HashAlgorithm MachineKeyHash { get => HashAlgorithm.Create("SHA1"); }

        public static byte[] ComputeHash(this HashAlgorithm @this, string str, Encoding encoding = null)
        {
            // A null encoding falls back to UTF-8, so a string is hashed as its UTF-8 bytes unless
            // told otherwise.
            if (encoding == null) encoding = Encoding.UTF8;
            byte[] buf = encoding.GetBytes(str);
            byte[] hash = @this.ComputeHash(buf);
            return hash;
        }

        public static string ToBase64Hash(this string @this)
        {
            // Whitespace-only input also yields null, whereas Encrypt rejects only null or empty
            // input.
            if (StringUtils.IsNullOrWhiteSpace(@this)) return null;

            var buf = Encoding.UTF8.GetBytes(@this);
            Contract.Assume(buf != null);

            var hash = MachineKeyHash.ComputeHash(buf);
            return StringUtils.ToBase64String(hash);
        }

        public static bool VerifyParams(this string @this, params object[] args)
        {
            if (string.IsNullOrWhiteSpace(@this)) return false;
            // The incoming token is normalised by CleanBase64 before it is compared with a freshly
            // computed hash.
            return StringUtils.CleanBase64(@this) == HashParams(args);
        }

        /// <summary>
        /// An HMAC keyed with the machine's validation key, so that no token can be made without it.
        /// </summary>
        public static string HashParams(params object[] args)
        {
#pragma warning disable 618 // Encode, unlike Protect, gives the same key bytes on every call.
            // The Encode result is a string, and its ASCII bytes become the HMAC key.
            var key = MachineKey.Encode(Encoding.UTF8.GetBytes(__strProptectionPurpose), MachineKeyProtection.Validation);
#pragma warning restore 618
            using (var hmac = new HMACSHA1(Encoding.ASCII.GetBytes(key)))
                return StringUtils.ToBase64String(hmac.ComputeHash(string.Join("|", args)));
        }

        public static string HexStringToBase64String(string str)
        {
            if (str == null) return null;
            var buf = HexStringToByteArray(str);
            if (buf == null) return null;
            return StringUtils.ToBase64String(buf);
        }

        public static string Base64StringToHexString(string str)
        {
            if (str == null) return null;
            var buf = StringUtils.FromBase64String(str);
            if (buf == null) return null;
            return ToHexString(buf);
        }

        public static byte[] HexStringToByteArray(string str)
        {
            // Each byte needs two hex digits, so odd-length input such as "abc" yields null; str
            // must be non-null.
            if ((str.Length & 1) == 1)
                return null;
            int dst = str.Length / 2;
            var buf = new byte[dst];
            for (int i = 0; i < dst; ++i)
            {
                int val;
                var ch0 = str[i * 2];
                var ch1 = str[i * 2 + 1];

                if (ch0 >= '0' && ch0 <= '9') val = ch0 - '0';
                else if (ch0 >= 'a' && ch0 <= 'f') val = ch0 - 'a' + 10;
                else if (ch0 >= 'A' && ch0 <= 'F') val = ch0 - 'A' + 10;
                else return null;

                // Worked example: for "1F", '1' gives 1, the shift makes 16, then 'F' adds 15,
                // giving 31 (0x1F).
                val <<= 4;
                if (ch1 >= '0' && ch1 <= '9') val += ch1 - '0';
                else if (ch1 >= 'a' && ch1 <= 'f') val += ch1 - 'a' + 10;
                else if (ch1 >= 'A' && ch1 <= 'F') val += ch1 - 'A' + 10;
                else return null;
                buf[i] = (byte)val;
            }
            return buf;
        }

        const string _rgchHexDigits = "0123456789abcdef";

        /// <summary>
        /// Output is always lowercase with two characters per byte; 0x1F gives b&gt;&gt;4 = 1 and
        /// b&amp;15 = 15, which is "1f".
        /// </summary>
        public static string ToHexString(this byte[] buf)
        {
            var sb = new StringBuilder(buf.Length * 2);
            foreach (var b in buf)
            {
                sb.Append(_rgchHexDigits[b >> 4]);
                sb.Append(_rgchHexDigits[b & 15]);
            }
            return sb.ToString();
        }
    }
}
