/*
 * Checks that CachingWebClient answers a file: URL from a cache folder under the temp path while
 * the cache time lasts. With a one-hour cache, a rewrite of the source is not seen. With tsCache
 * set to zero the new text comes back, and DownloadFile returns a local path that holds the
 * current content. The source file and the cache folder, which is TEMP/CachingWebClient/ followed
 * by the relative name given to the constructor, are removed in finally.
 */
using System;
using System.IO;
using Utils;
using Xunit;

namespace Tests.Utils
{
    public class CachingWebClientTests
    {
        [Fact]
        public void DownloadsAreServedFromTheCacheUntilItExpires()
        {
            string strSrc = Path.GetTempFileName();
            // The name is relative; the test expects the client to place it under
            // Path.GetTempPath()/CachingWebClient, which is where finally deletes it.
            string strDir = "test" + Guid.NewGuid().ToString("N");
            try
            {
                File.WriteAllText(strSrc, "first");
                string strUrl = new Uri(strSrc).AbsoluteUri;
                using (var wc = new CachingWebClient(strDir, TimeSpan.FromHours(1)))
                {
                    Assert.Equal("first", wc.DownloadString(strUrl));
                    File.WriteAllText(strSrc, "second");
                    Assert.Equal("first", wc.DownloadString(strUrl));
                    Assert.Equal("second", wc.DownloadString(strUrl, tsCache: TimeSpan.Zero));
                    // The cached copy sits in one flat folder: the URL's slashes became '_'.
                    Assert.Single(Directory.GetFiles(Path.Combine(Path.GetTempPath(), "CachingWebClient", strDir)));

                    Assert.Equal("second", File.ReadAllText(wc.DownloadFile(new Uri(strSrc))));
                }
            }
            finally
            {
                File.Delete(strSrc);
                Directory.Delete(Path.Combine(Path.GetTempPath(), "CachingWebClient", strDir), true);
            }
        }
    }
}
