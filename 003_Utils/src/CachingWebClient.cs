/*
 * Downloads web resources into files under a temp folder and serves later requests from those
 * files while they are younger than a cache period. Each public download method follows the same
 * path: it works out a cache file name (from the address via GetTempPath, or a caller-supplied
 * name), asks IsCached whether that file is fresh, downloads into it if not, and then reads the
 * file back in the requested form. IsCached also sets the inherited IfModifiedSince value as a
 * side effect, so it is meant to run right before the download it guards. StreamPost is the only
 * method that bypasses the cache.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Xml.Linq;
using HtmlAgilityPack;

namespace Utils
{
    [DesignerCategory("")]
    public class CachingWebClient : ExtendedWebClient
    {
        /// <summary>
        /// Subfolder name under the temp path; the parameterless constructor keeps "misc".
        /// </summary>
        private readonly string _strTempDir = "misc";
        /// <summary>
        /// Default cache period for calls that pass none; if both are null, nothing counts as
        /// cached and every call downloads.
        /// </summary>
        private readonly TimeSpan? _tsCache;
        /// <summary>
        /// Cache folder path, built and created on the first call to GetTempPath and then reused by
        /// this instance.
        /// </summary>
        private string _dir;

        public CachingWebClient()
        {
            IfModifiedSince = DateTime.MinValue;
            // One cookie container per instance, so cookies carry over between this client's
            // requests.
            Cookies = new CookieContainer();
        }

        public CachingWebClient(string strTempDir, TimeSpan? tsCache = null) : this()
        {
            _strTempDir = strTempDir;
            _tsCache = tsCache;
        }

        private void DownloadCacheFile(Uri address, string fileName)
        {
            try
            {
                base.DownloadFile(address, fileName);
            }
            catch (WebException ex)
            {
                // The target file is removed first, so a failed download leaves no file for later
                // calls to read as cached.
                File.Delete(fileName);
                // Only a 304 response with the file still on disk is swallowed; every other
                // WebException is rethrown.
                if (HandleWebException(fileName, ex)) throw;
            }
        }

        private void DownloadCacheFile(string address, string fileName)
        {
            try
            {
                base.DownloadFile(address, fileName);
            }
            catch (WebException ex)
            {
                File.Delete(fileName);
                if (HandleWebException(fileName, ex)) throw;
            }
        }

        private bool HandleWebException(string fileName, WebException ex)
        {
            var response = ex.Response as HttpWebResponse;
            if (response != null && response.StatusCode == HttpStatusCode.NotModified &&
                File.Exists(fileName)) // got the file already
                return false;
            return true;
        }

        private string GetTempPath(string address)
        {
            if (_dir == null)
            {
                var t = Path.Combine(Path.GetTempPath(), "CachingWebClient", _strTempDir);
                if (!Directory.Exists(t)) Directory.CreateDirectory(t);
                _dir = t;
            }
            // The cache file name comes from the full address, so each distinct URL, including its
            // query, gets its own file.
            var result = Path.Combine(_dir, address.CleanFilename());
            return result.Left(259);
        }

        private static string WithQuery(string address, NameValueCollection qs)
        {
            if (qs == null || qs.Count == 0) return address;
            return address + (address.Contains("?") ? "&" : "?") + qs.ToQueryString();
        }

        public string DownloadFile(string address, string fileName = null, TimeSpan? tsCache = null)
        {
            if (fileName == null) fileName = GetTempPath(address);
            if (!IsCached(fileName, tsCache))
                DownloadCacheFile(address, fileName); // make sure we have the file  
            return fileName;
        }

        public string DownloadFile(Uri address, string fileName = null, TimeSpan? tsCache = null)
        {
            if (fileName == null) fileName = GetTempPath(address.AbsoluteUri);
            if (!IsCached(fileName, tsCache))
                base.DownloadFile(address, fileName);
            return fileName;
        }

        public byte[] DownloadData(string address, string fileName = null, TimeSpan? tsCache = null)
        {
            if (fileName == null) fileName = GetTempPath(address);
            if (!IsCached(fileName, tsCache))
                DownloadCacheFile(address, fileName);
            return File.ReadAllBytes(fileName);
        }

        public byte[] DownloadData(string address, TimeSpan? tsCache)
        {
            var strFilename = GetTempPath(address);
            // GetTempPath already returns a rooted path, so Path.Combine yields strFilename
            // unchanged.
            var strPathname = Path.Combine(Path.GetTempPath(), strFilename);
            return DownloadData(address, strPathname, tsCache);
        }

        public string DownloadString(string address, string fileName = null, TimeSpan? tsCache = null)
        {
            if (fileName == null) fileName = GetTempPath(address);
            if (!IsCached(fileName, tsCache))
                DownloadCacheFile(address, fileName);
            // Decodes with the client's Encoding property, unlike DownloadWebPage, which always
            // reads UTF-8.
            return File.ReadAllText(fileName, Encoding);
        }

        public string DownloadString(Uri address, string fileName, TimeSpan? tsCache = null)
        {
            if (!IsCached(fileName, tsCache))
                DownloadCacheFile(address, fileName);
            return File.ReadAllText(fileName, Encoding);
        }

        public Stream DownloadStream(string address, string fileName = null, TimeSpan? tsCache = null)
        {
            if (fileName == null) fileName = GetTempPath(address);
            if (!IsCached(fileName, tsCache))
                DownloadCacheFile(address, fileName);
            // The returned FileStream stays open; the caller must dispose it.
            return File.OpenRead(fileName);
        }

        public XDocument DownloadXml(string address, NameValueCollection qs = null, TimeSpan? tsCache = null)
        {
            // The query is folded into the address before the cache name is built, so different
            // queries do not share a cache file.
            address = WithQuery(address, qs);
            var fileName = GetTempPath(address);
            if (!IsCached(fileName, tsCache))
                DownloadCacheFile(address, fileName);

            using (var fs = File.OpenRead(fileName)) return XDocument.Load(fs);
        }

        public System.Xml.XmlDocument DownloadXmlDocument(string address, NameValueCollection qs = null,
            TimeSpan? tsCache = null)
        {
            address = WithQuery(address, qs);
            var fileName = GetTempPath(address);
            if (!IsCached(fileName, tsCache))
                DownloadCacheFile(address, fileName);

            using (var fs = File.OpenRead(fileName))
            {
                var doc = new System.Xml.XmlDocument();
                doc.Load(fs);
                return doc;
            }
        }

        public HtmlDocument DownloadWebPage(string address, NameValueCollection qs = null, TimeSpan? tsCache = null)
        {
            address = WithQuery(address, qs);
            var fileName = GetTempPath(address);
            if (!IsCached(fileName, tsCache))
                DownloadCacheFile(address, fileName);
            var result = new HtmlDocument();
            // Reads the cached bytes as UTF-8 whatever the Encoding property says.
            result.Load(fileName, System.Text.Encoding.UTF8);
            return result;
        }


        public HtmlDocument DownloadWebPage(string url, TimeSpan tsCache)
        {
            return DownloadWebPage(url, null, tsCache);
        }

        public bool IsCached(string fileName, TimeSpan? tsCache = null)
        {
            // A per-call period overrides the instance default.
            if (!tsCache.HasValue) tsCache = _tsCache;

            // file exists and is younger than the cache period?
            if (fileName != null && tsCache != null)
            {
                var fi = new FileInfo(fileName);
                // Empty files are never treated as cached, so a zero-length download is fetched
                // again.
                if (fi.Exists && fi.Length > 0)
                {
                    IfModifiedSince = fi.LastWriteTimeUtc;
                    var dt = DateTime.UtcNow;
                    // Example: a file written at 10:00 UTC with a one-hour period is fresh at
                    // 10:30 (10:30 < 11:00) and stale at 11:15.
                    if (dt < IfModifiedSince + tsCache)
                        return true;
                }
            }
            // Every path that returns false leaves IfModifiedSince null, including a stale file
            // whose timestamp was set above.
            IfModifiedSince = null;
            return false;
        }

        public Stream StreamPost(Uri uri, NameValueCollection qs)
        {
            var wr = GetWebRequest(uri);

            wr.ContentType = "application/x-www-form-urlencoded";
            var bytes = System.Text.Encoding.ASCII.GetBytes(qs.ToQueryString());
            // ContentLength must be set before the request stream is opened, and it equals the
            // ASCII byte count of the encoded form.
            wr.ContentLength = bytes.Length;
            wr.Method = "POST";

            // The request stream is closed before GetResponse so the body is complete when the
            // response is requested.
            using (Stream requestWriter = wr.GetRequestStream())
                requestWriter.Write(bytes, 0, bytes.Length);

            var response = wr.GetResponse();
            // The result is not cached, and the caller owns the returned stream and must dispose
            // it.
            return response.GetResponseStream();
        }
    }
}
