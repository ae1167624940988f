/*
 * An MVC file result whose body is written by a caller-supplied callback into the response's
 * TextWriter. When no content type is given, it is mapped from the file name.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Mvc;

namespace Utils
{
    public class TextWriterResult : FileResult
    {
        readonly Action<TextWriter> _generator;
        readonly bool _buffer;

        public TextWriterResult(string fileName, Action<TextWriter> generator, string contentType = null, bool buffer = true)
                  : base(contentType ?? MimeMapping.GetMimeMapping(fileName))
        {
            _buffer = buffer;
            _generator = generator ?? throw new ArgumentNullException("generator");
            if (fileName != null) FileDownloadName = fileName;
        }

        protected override void WriteFile(HttpResponseBase response)
        {
            // Buffering is set and the response flushed before the callback runs, so with buffer
            // false the output streams out as it is written.
            response.BufferOutput = _buffer;
            response.Flush();
            _generator(response.Output);
        }
    }
}
