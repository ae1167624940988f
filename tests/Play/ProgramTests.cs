/*
 * Runs the Play program's DCP walk on package folders and compares the summary lines it traces
 * with expected text, plus one check of CleanName. Walk adds a listener that writes to a
 * StringWriter to Trace.Listeners, which Debug output also reaches, for the length of a single DCP
 * call. It then keeps only lines that start with CompositionPlaylist or PackingList, so other
 * trace output cannot upset the assertions. The first test reads the sample folder beside the test
 * binaries. The second builds a damaged copy in a fresh temporary folder and deletes it
 * afterwards.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests.Play
{
    public class ProgramTests
    {
        private static readonly string _strSample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dcp");

        /// <summary>
        /// Runs DCP on a folder and returns the lines it wrote through Debug.
        /// </summary>
        private static string[] Walk(string folder)
        {
            StringWriter sw = new StringWriter();
            TextWriterTraceListener listener = new TextWriterTraceListener(sw);
            Trace.Listeners.Add(listener);
            try
            {
                global::Play.Program.DCP(folder);
            }
            finally
            {
                // Removing the listener in finally stops later tests from writing into this
                // writer, even when DCP throws.
                Trace.Listeners.Remove(listener);
            }
            // Splitting on both '\r' and '\n' with RemoveEmptyEntries stops a CRLF from leaving an
            // empty line between entries; line order is kept.
            return sw.ToString().Split(new[] {'\n', '\r'}, StringSplitOptions.RemoveEmptyEntries).Where(l => l.StartsWith("CompositionPlaylist") || l.StartsWith("PackingList")).ToArray();
        }

        [Fact]
        public void DcpReadsSmpteAndInteropPackages()
        {
            Assert.Equal(new[]
                         {
                             "CompositionPlaylist urn:uuid:11111111-0000-0000-0000-000000000003: 2 assets in the first reel",
                             "CompositionPlaylist urn:uuid:22222222-0000-0000-0000-000000000003: 3 assets in the first reel"
                         }, Walk(_strSample));
        }

        [Fact]
        public void DcpReportsMissingPackingListAndWrongId()
        {
            // A GUID-named folder keeps runs from colliding, and finally deletes it with
            // everything in it.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // The SMPTE asset map names a packing list that is not on disk; the Interop packing
                // list carries another Id than the asset map gives it.
                File.Copy(Path.Combine(_strSample, "ASSETMAP.xml"), Path.Combine(folder, "ASSETMAP.xml"));
                // Only the two asset maps, the Interop CPL and a rewritten Interop PKL are copied,
                // with no PKL_smpte.xml, so the expected output has no SMPTE playlist line.
                File.Copy(Path.Combine(_strSample, "ASSETMAP"), Path.Combine(folder, "ASSETMAP"));
                File.Copy(Path.Combine(_strSample, "CPL_interop.xml"), Path.Combine(folder, "CPL_interop.xml"));
                // Swapping the Id makes the Interop packing list disagree with the asset map; the
                // expected lines show the Interop playlist is still read after that mismatch is
                // reported.
                File.WriteAllText(Path.Combine(folder, "PKL_interop.xml"),
                                  File.ReadAllText(Path.Combine(_strSample, "PKL_interop.xml")).Replace("<Id>urn:uuid:22222222-0000-0000-0000-000000000002</Id>", "<Id>urn:uuid:other</Id>"));

                // Expected order: the missing-path line first, then the wrong-Id line, then the
                // Interop playlist summary.
                Assert.Equal(new[]
                             {
                                 "PackingList path missing: PKL_smpte.xml",
                                 "PackingList PKL_interop.xml has wrong Id urn:uuid:other",
                                 "CompositionPlaylist urn:uuid:22222222-0000-0000-0000-000000000003: 3 assets in the first reel"
                             }, Walk(folder));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void CleanNameDropsPunctuationAccentsAndCase()
        {
            // The expected result keeps letters only, lower-cased: 'A' becomes 'a', the accent is
            // removed from 'é' and the '!' is dropped.
            Assert.Equal("amelie", global::Play.Program.CleanName("Amélie!"));
        }
    }
}
