/*
 * Wraps spectrum_query fragments in a minimal pepXML document that carries a fixed search summary.
 * These are read with a reader that takes titles from the spectrum attribute. The tests check the
 * exported dictionary of accepted hits and the messages of InvalidOperationException for broken
 * input. The internal helpers are also used by the MGF title tests.
 */
using LanveLor;
using MsmsImportExport;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace MsmsImportExport.Tests
{
    public class PepXmlReaderTests
    {
        /// <summary>
        /// The hit masses in the tests (43.02, 147.04) are rounded, yet the expected export carries
        /// this summary's massdiff and description. So hits are matched to these entries within
        /// that rounding.
        /// </summary>
        internal const string SearchSummary =
            "<search_summary>" +
            "<aminoacid_modification aminoacid='M' massdiff='15.9949' mass='147.0354' description='Oxidation'/>" +
            "<terminal_modification terminus='n' massdiff='42.0106' mass='43.0184' description='Acetyl'/>" +
            "</search_summary>";

        internal static string PepXml(string content)
        {
            // The root carries the pepXML namespace, so elements are read as namespaced pepXML.
            return "<msms_pipeline_analysis xmlns='http://regis-web.systemsbiology.net/pepXML'><msms_run_summary>"
                + SearchSummary + content + "</msms_run_summary></msms_pipeline_analysis>";
        }

        internal static List<TitledPeptideSearchHit> Read(PeaksPepXmlReader reader, string pepXml)
        {
            // ToList enumerates every hit, so an error raised while reading surfaces inside the
            // caller's lambda even if ReadHits yields lazily.
            return reader.ReadHits(new StringReader(pepXml)).ToList();
        }

        private static List<TitledPeptideSearchHit> Read(string pepXml)
        {
            return Read(new PeaksPepXmlReader(new SpectrumAttributePepXmlQueryTitleReader()), pepXml);
        }

        [Fact]
        public void ReadsAcceptedHitsIntoExportFormat()
        {
            var hits = Read(PepXml(
                "<spectrum_query spectrum='run.5.5.2'><search_result>" +
                "<search_hit peptide='PEMPTIDE' peptide_prev_aa='K' peptide_next_aa='A' protein='P1' protein_descr='First' protein_mw='5000.5' calc_neutral_pep_mass='930.4'>" +
                "<modification_info mod_nterm_mass='43.02'><mod_aminoacid_mass position='3' mass='147.04'/></modification_info>" +
                "<search_score name='deltacn' value='0.2'/><search_score name='xcorr' value='3.5'/></search_hit>" +
                "<search_hit peptide='REJECTED' protein='P0' is_rejected='1'/>" +
                "<search_hit peptide='SAMPLER' protein='P2'/>" +
                "</search_result></spectrum_query>"));

            // Three hits are given, and the one with is_rejected='1' is left out.
            Assert.Equal(2, hits.Count);
            var first = hits[0].ToExportFormat();
            Assert.Equal("run.5.5.2", first["Title"]);
            // The score comes from xcorr, and deltacn is ignored.
            Assert.Equal(3.5, first["Score"]);
            Assert.Equal("PEMPTIDE", first["Sequence"]);
            Assert.Equal('K', first["PreviousResidue"]);
            Assert.Equal('A', first["NextResidue"]);
            Assert.Equal(930.4, first["PeptideMass"]);
            Assert.Equal("P1", first["Accession"]);
            Assert.Equal("First", first["ProteinDescription"]);
            Assert.Equal(5000.5, first["ProteinMass"]);
            var modifications = ((IEnumerable<IDictionary<string, object>>)first["Modifications"]).ToList();
            // An N-terminal modification gets position -1, and the values run position, massdiff,
            // description.
            Assert.Equal(new object[] { -1, 42.0106, "Acetyl" }, modifications[0].Values);
            // pepXML position 3 becomes 2, a zero-based index, which is 'M' in PEMPTIDE.
            Assert.Equal(new object[] { 2, 15.9949, "Oxidation" }, modifications[1].Values);

            var second = hits[1].ToExportFormat();
            Assert.Equal("SAMPLER", second["Sequence"]);
            // A hit without scores exports NaN, and one without protein_mw exports
            // ProteinInformation.UnknownMass.
            Assert.Equal(double.NaN, second["Score"]);
            Assert.Equal(ProteinInformation.UnknownMass, second["ProteinMass"]);
        }

        [Theory]
        [InlineData("<spectrum_query spectrum='a'>", "")]
        [InlineData("<spectrum_query spectrum='a'><search_result><search_hit protein='P1'/></search_result></spectrum_query>", "peptide")]
        [InlineData("<spectrum_query spectrum='a'><search_result><search_hit peptide='PEPTIDE' protein='P1'><search_score name='xcorr' value='high'/></search_hit></search_result></spectrum_query>", "high")]
        [InlineData("<spectrum_query spectrum='a'><search_result><search_hit peptide='PEPTIDE' protein='P1'><modification_info><mod_aminoacid_mass position='2' mass='95.0'/></modification_info></search_hit></search_result></spectrum_query>", "residue 'E' with mass 95")]
        public void BrokenFileGivesInvalidOperationExceptionNamingTheFault(string content, string named)
        {
            // Assert.Throws requires this exact type, so a derived exception would fail the test.
            var ex = Assert.Throws<InvalidOperationException>(() => Read(PepXml(content)));
            Assert.Contains(named, ex.Message);
        }
    }
}
