using System;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Web;
using Xunit;

namespace Tests.Web
{
    /// <summary>Tests that set app settings run alone, after the others.</summary>
    [CollectionDefinition(Name, DisableParallelization = true)]
    public class AppSettingsReaders
    {
        public const string Name = "App settings readers";
    }

    /// <summary>An HTTP server on a free 127.0.0.1 port that answers each request through a handler.</summary>
    internal sealed class LocalServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        public readonly string Url;

        public LocalServer(Action<HttpListenerContext> handler)
        {
            Url = "http://127.0.0.1:" + FreePort() + "/";
            _listener.Prefixes.Add(Url);
            _listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext ctx;
                    try { ctx = _listener.GetContext(); }
                    catch (Exception) { return; } // closed
                    try { handler(ctx); }
                    catch (Exception) { ctx.Response.StatusCode = 500; }
                    ctx.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        public static void Reply(HttpListenerContext ctx, string strType, string strBody)
        {
            var buf = Encoding.UTF8.GetBytes(strBody);
            ctx.Response.ContentType = strType + "; charset=utf-8";
            ctx.Response.OutputStream.Write(buf, 0, buf.Length);
        }

        public static int FreePort()
        {
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            int port = ((IPEndPoint)tcp.LocalEndpoint).Port;
            tcp.Stop();
            return port;
        }

        /// <summary>
        /// Sets an app setting in memory. Under Mono, once System.Web's runtime has started, ConfigurationManager serves
        /// app settings from the web configuration (the test's own config file is no longer read) and lets them be set;
        /// it is started here so that this holds whichever test ran first.
        /// </summary>
        public static void SetAppSetting(string strKey, string strValue)
        {
            RuntimeHelpers.RunClassConstructor(typeof(HttpRuntime).TypeHandle);
            ConfigurationManager.AppSettings[strKey] = strValue;
        }
    }
}
