/*
 * Configures every request this WebClient creates. WebClient calls GetWebRequest for each download
 * or upload, so the timeout, cookie container, buffering flag, browser-like headers and optional
 * If-Modified-Since set on an instance apply to all later calls made through it.
 */
using System;
using System.Net;

namespace Utils
{
    public class ExtendedWebClient : WebClient
    {
        public CookieContainer Cookies;
        public DateTime? IfModifiedSince { get; set; }
        public int Timeout { get; set; }
        public bool AllowWriteStreamBuffering { get; set; }

        public ExtendedWebClient()
        {
            Timeout = 100000; // 100 seconds by default
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            // The base call copies the client's Headers onto the request first, which is why
            // Accept below is only defaulted when still null and any Accept the caller set is
            // kept.
            var request = base.GetWebRequest(address);
            if (request != null)
            {
                request.Timeout = Timeout;

                var httpWebRequest = request as HttpWebRequest;
                if (httpWebRequest != null)
                {
                    // Reusing one CookieContainer across calls keeps cookies between requests,
                    // while a null container means none are sent or stored.
                    httpWebRequest.CookieContainer = Cookies;
                    httpWebRequest.AllowWriteStreamBuffering = AllowWriteStreamBuffering;
                    httpWebRequest.Headers[HttpRequestHeader.AcceptLanguage] = "en-US,en;q=0.8";
                    httpWebRequest.UserAgent = "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/49.0.2623.110 Safari/537.36";
                    if (httpWebRequest.Accept == null) // Asda fails if Accept is not at least "*/*"
                        httpWebRequest.Accept = "*/*";
                    if (IfModifiedSince != null)
                        httpWebRequest.IfModifiedSince = IfModifiedSince.Value;
                }
            }
            return request;
        }
    }
}
