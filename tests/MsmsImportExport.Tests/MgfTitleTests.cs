/*
 * Checks that pepXML hits get their titles from an MGF peak list, found through the query's
 * spectrum file, start scan, charge and precursor mass. The peak lists come from an in-memory
 * source that records every name it is asked for. One reader is reused across result files to show
 * the peak list is opened only once. The tests also cover what happens when the peak list is
 * missing or an entry in it is malformed.
 */
using LanveLor;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace MsmsImportExport.Tests
{
    public class MgfTitleTests
    {
        /// <summary>
        /// Gives peak lists from memory and counts how often each name is asked for.
        /// </summary>
        private class PeakLists : IAskForMgfFile
        {
            public readonly Dictionary<string, string> Files = new Dictionary<string, string>();
            /// <summary>
            /// Keeps duplicate requests, so an equality check on this list proves how many times
            /// each file was opened.
            /// </summary>
            public readonly List<string> Asked = new List<string>();

            public Stream Open(string spectrumFile)
            {
                Asked.Add(spectrumFile);
                string text;
                // Each call makes a new stream, so a reader that consumes or disposes it leaves
                // later calls unaffected. An unknown name gives null, which is how a missing peak
                // list is signalled.
                return Files.TryGetValue(spectrumFile, out text) ? new MemoryStream(Encoding.ASCII.GetBytes(text)) : null;
            }
        }

        // Neutral mass 998.0 at charge 2 is m/z 500.00727646688.
        private const string MgfQuery =
            "<spectrum_query spectrum='peaks.mgf' start_scan='7' precursor_neutral_mass='998.0' assumed_charge='2'>" +
            "<search_result><search_hit peptide='SAMPLER' protein='P1'/></search_result></spectrum_query>";

        /// <summary>
        /// Both entries are scan 7 at charge 2, and only the first has a PEPMASS near 500.0073, so
        /// the mass decides the match. The second PEPMASS value is an intensity.
        /// </summary>
        private const string Mgf =
            "MASS=Monoisotopic\n" +
            "BEGIN IONS\nTITLE=peaks.7.7.2\nPEPMASS=500.0073 1234.5\nCHARGE=2+\nSCANS=7\n100.1 20\nEND IONS\n" +
            "BEGIN IONS\nTITLE=other.7.7.2\nPEPMASS=510.5\nCHARGE=2+\nSCANS=7\nEND IONS\n";

        /// <summary>
        /// Reuses the pepXML wrapper and reading helper from the other test class, then keeps only
        /// the titles.
        /// </summary>
        private static List<string> Titles(PeaksPepXmlReader reader, string content)
        {
            return PepXmlReaderTests.Read(reader, PepXmlReaderTests.PepXml(content)).Select(h => h.Title).ToList();
        }

        [Fact]
        public void ResolvesTitlesFromPeakListOnceForAllResultFiles()
        {
            var peakLists = new PeakLists();
            peakLists.Files["peaks.mgf"] = Mgf;
            var reader = new PeaksPepXmlReader(new MgfPepXmlQueryTitleReader(peakLists));

            // The second query has no start_scan and names no peak list, and its expected title is
            // its own spectrum attribute.
            var titles = Titles(reader, MgfQuery +
                "<spectrum_query spectrum='run.9.9.3'><search_result><search_hit peptide='PEPTIDE' protein='P2'/></search_result></spectrum_query>");
            var secondFileTitles = Titles(reader, MgfQuery);

            Assert.Equal(new[] { "peaks.7.7.2", "run.9.9.3" }, titles);
            Assert.Equal(new[] { "peaks.7.7.2" }, secondFileTitles);
            // Two result files and three queries still open "peaks.mgf" just once.
            Assert.Equal(new[] { "peaks.mgf" }, peakLists.Asked);
        }

        [Fact]
        public void MissingPeakListSkipsTheResultFile()
        {
            var reader = new PeaksPepXmlReader(new MgfPepXmlQueryTitleReader(new PeakLists()));

            // The exception comes out of reading the whole result file, not out of a single hit.
            Assert.Throws<SkipFileException>(() => Titles(reader, MgfQuery));
        }

        [Fact]
        public void MalformedEntryGivesNoTitle()
        {
            var peakLists = new PeakLists();
            peakLists.Files["peaks.mgf"] = "BEGIN IONS\nTITLE=peaks.7.7.2\nPEPMASS=500.0073\nCHARGE=2+\nSCANS=seven\nEND IONS\n";
            var reader = new PeaksPepXmlReader(new MgfPepXmlQueryTitleReader(peakLists));

            // SCANS that is not a number drops the hit instead of throwing.
            Assert.Empty(Titles(reader, MgfQuery));
        }
    }
}
