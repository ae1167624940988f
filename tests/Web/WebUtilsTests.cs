using System;
using System.Collections.Specialized;
using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.WebPages;
using Elmah;
using Utils;
using Xunit;

namespace Tests.Web
{
    public class WebUtilsTests
    {
        private class FakeRequest : HttpRequestBase
        {
            private readonly NameValueCollection _headers = new NameValueCollection();
            public override NameValueCollection Headers { get { return _headers; } }
        }

        private class FakeResponse : HttpResponseBase
        {
            private readonly StringWriter _output = new StringWriter();
            public readonly NameValueCollection AddedHeaders = new NameValueCollection();
            public override string ContentType { get; set; }
            public override bool BufferOutput { get; set; }
            public override TextWriter Output { get { return _output; } }
            /// <summary>
            /// Headers are kept so the Content-Disposition value can be checked afterwards.
            /// </summary>
            public override void AddHeader(string name, string value) { AddedHeaders.Add(name, value); }
            public override void Flush() { }
        }

        private class FakeContext : HttpContextBase
        {
            private readonly FakeResponse _response = new FakeResponse();
            public override HttpResponseBase Response { get { return _response; } }
        }

        private class Page : WebViewPage
        {
            public override void Execute() { }
        }

        [Fact]
        public void RaiseElmahOutsideRequestLogsToDefaultLogOnlyWhenItHasAnApplicationName()
        {
            // The test relies on the default log being a MemoryErrorLog; the cast throws
            // otherwise.
            var log = (MemoryErrorLog)ErrorLog.GetDefault(null);
            var unnamed = new InvalidOperationException("unnamed");
            // With no application name, an error raised outside a request is not logged.
            log.ApplicationName = null;
            unnamed.RaiseElmah();
            Assert.DoesNotContain(log.GetErrors(), e => e.Exception == unnamed);

            var named = new InvalidOperationException("named");
            log.ApplicationName = "Tests";
            named.RaiseElmah();
            Assert.Contains(log.GetErrors(), e => e.Exception == named && e.Message == "named");
        }

        [Fact]
        public void PjaxHeadersAndPartialResult()
        {
            var request = new FakeRequest();
            Assert.False(request.IsPjaxRequest());
            // Null matches even without any PJAX header, while the parameterless call needs
            // X-PJAX.
            Assert.True(request.IsPjaxRequest(null));

            request.Headers["X-PJAX"] = "true";
            request.Headers["X-PJAX-Container"] = "#main";
            Assert.True(request.IsPjaxRequest());
            Assert.True(request.IsPjaxRequest("#main"));
            // The container comparison is case-sensitive.
            Assert.False(request.IsPjaxRequest("#MAIN"));

            var page = new Page { ViewData = new ViewDataDictionary() };
            var pageContext = new WebPageContext(new FakeContext(), page, null);
            Assert.False(pageContext.IsPartialResult());
            page.ViewData["IsPartial"] = "true";
            // Only a boolean true marks a partial result; the string "true" does not.
            Assert.False(pageContext.IsPartialResult());
            page.ViewData["IsPartial"] = true;
            Assert.True(pageContext.IsPartialResult());
            // A context without a page gives false instead of throwing.
            Assert.False(new WebPageContext(new FakeContext(), null, null).IsPartialResult());
        }

        [Fact]
        public void TextWriterResultWritesGeneratedTextAsNamedDownload()
        {
            var context = new FakeContext();
            // buffer: false is what turns BufferOutput off, as checked below.
            new TextWriterResult("report.txt", w => w.Write("a,b"), buffer: false)
                .ExecuteResult(new ControllerContext(context, new RouteData(), new EmptyController()));

            var response = (FakeResponse)context.Response;
            Assert.Equal("a,b", response.Output.ToString());
            Assert.Equal("text/plain", response.ContentType);
            // The given file name is sent in the Content-Disposition header.
            Assert.Contains("report.txt", response.AddedHeaders["Content-Disposition"]);
            Assert.False(response.BufferOutput);
        }

        /// <summary>
        /// ControllerContext needs a controller instance; this one has no actions.
        /// </summary>
        private class EmptyController : Controller
        {
        }
    }
}
