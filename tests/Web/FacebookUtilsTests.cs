/*
 * Checks that the app access token is fetched from the Graph URL set in app settings, with a local
 * server standing in for the Graph: it answers with a token only for the expected client id and
 * secret, and with a 400 error otherwise.
 */
using Utils;
using Xunit;

namespace Tests.Web
{
    /// <summary>
    /// Setting FacebookGraphUrl changes process-wide configuration, so this runs in the
    /// non-parallel collection.
    /// </summary>
    [Collection(AppSettingsReaders.Name)]
    public class FacebookUtilsTests
    {
        [Fact]
        public void GetAppAccessTokenAsksTheGraphForClientCredentials()
        {
            using (var server = new LocalServer(ctx =>
            {
                var qs = ctx.Request.QueryString;
                if (ctx.Request.Url.AbsolutePath == "/oauth/access_token" && qs["grant_type"] == "client_credentials" &&
                    qs["client_id"] == "1234" && qs["client_secret"] == "s3cret")
                    LocalServer.Reply(ctx, "application/json", "{\"access_token\":\"1234|token\",\"token_type\":\"bearer\"}");
                else
                {
                    ctx.Response.StatusCode = 400;
                    LocalServer.Reply(ctx, "application/json", "{\"error\":{\"message\":\"Error validating client secret.\"}}");
                }
            }))
            {
                LocalServer.SetAppSetting("FacebookGraphUrl", server.Url);
                Assert.Equal("1234|token", FacebookUtils.GetAppAccessToken(null, "1234", "s3cret"));
                Assert.Null(FacebookUtils.GetAppAccessToken(null, "1234", "wrong"));
                Assert.Null(FacebookUtils.GetAppAccessToken(null, "1234", null));
            }
        }
    }
}
