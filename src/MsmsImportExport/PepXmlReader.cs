/*
 * Reads pepXML peptide identifications into TitledPeptideSearchHit objects. The constructor parses
 * the whole text into memory at once, and ReadHits then walks the first msms_run_summary. It first
 * fills a PepXmlModificationTable from the search_summary's declared modifications, and only then
 * turns each spectrum_query into hits, so the table is complete before any hit looks up its
 * masses. An IPepXmlQueryTitleReader decides the titles of each query, and every search_hit not
 * marked rejected yields one hit per title. XML parse errors come out as
 * InvalidOperationException, with the original exception kept as its inner exception.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace MsmsImportExport
{
    internal class PepXmlReader
    {
        private readonly XDocument document;
        /// <summary>
        /// Score names to accept, compared case-insensitively with each search_score name; the
        /// sequence is enumerated again for every score element of every hit.
        /// </summary>
        private readonly IEnumerable<string> searchScoreNames;
        /// <summary>
        /// Supplies the titles for each spectrum_query; a query for which it returns none produces
        /// no hits at all.
        /// </summary>
        private readonly IPepXmlQueryTitleReader pepXmlQueryTitleReader;

        /// <summary>
        /// Uses the spectrum attribute of each spectrum_query as its only title.
        /// </summary>
        public PepXmlReader(TextReader reader, IEnumerable<string> searchScoreNames) : this(reader, searchScoreNames, new SpectrumAttributePepXmlQueryTitleReader())
        {
        }

        public PepXmlReader(TextReader reader, IEnumerable<string> searchScoreNames, IPepXmlQueryTitleReader pepXmlQueryTitleReader)
        {
            this.pepXmlQueryTitleReader = pepXmlQueryTitleReader;
            this.searchScoreNames = searchScoreNames;
            // The document is loaded eagerly, so a malformed file fails here, before ReadHits is
            // ever called.
            try
            {
                document = XDocument.Load(reader);
            }
            catch (XmlException e)
            {
                throw new InvalidOperationException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns a fully built list rather than a lazy sequence, so every error is raised inside
        /// this call. A file without msms_run_summary gives an empty list.
        /// </summary>
        public IEnumerable<TitledPeptideSearchHit> ReadHits()
        {
            var result = new List<TitledPeptideSearchHit>();
            try
            {
                // Element returns only the first matching child, so any further msms_run_summary
                // elements are not read.
                var runSummary = document.RequiredElement(rootNode).Element(msmsRunSummaryNode);
                if (runSummary != null)
                {
                    // ReadSearchHit resolves every modification mass through this table, so it
                    // must be filled before the queries are read; a file without search_summary
                    // leaves it empty.
                    var modificationTable = new PepXmlModificationTable();
                    var searchSummary = runSummary.Element(searchSummaryNode);
                    if (searchSummary != null)
                    {
                        foreach (var aminoAcidModification in searchSummary.Elements(aminoAcidModificationNode))
                        {
                            modificationTable.Add(ReadAminoAcidModification(aminoAcidModification));
                        }
                        foreach (var terminalModification in searchSummary.Elements(terminalModificationNode))
                        {
                            modificationTable.Add(ReadTerminalModification(terminalModification));
                        }
                    }

                    foreach (var query in runSummary.Elements(spectrumQueryNode))
                    {
                        // ReadSpectrumQuery is an iterator, so its body runs here, inside AddRange
                        // and within the try, and any XmlException it throws is still rewrapped.
                        result.AddRange(ReadSpectrumQuery(query, modificationTable));
                    }
                }
            }
            catch (XmlException ex)
            {
                throw new InvalidOperationException(ex.Message, ex);
            }
            return result;
        }

        /// <summary>
        /// Only the first character of aminoacid is kept, e.g. "M" gives 'M'. The id pairs that
        /// residue with the full mass attribute, not with massdiff, which is stored separately.
        /// </summary>
        private static PepXmlModification ReadAminoAcidModification(XElement modificationXml)
        {
            var aminoacid = modificationXml.RequiredAttribute(aminoacidAttribute).Value;
            var massDifference = modificationXml.RequiredAttributeAsNumber(massDifferenceAttribute);
            var modificationMass = modificationXml.RequiredAttributeAsNumber(massAttribute);
            var description = modificationXml.OptionalAttributeText(descriptionAttribute);

            if (aminoacid.Length < 1)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "'{0}' attribute must not be empty.", aminoacidAttribute));
            }
            var id = PepXmlModificationId.AminoAcidModificationId(aminoacid[0], modificationMass);
            return new PepXmlModification(id, massDifference, modificationMass, description);
        }

        private static PepXmlModification ReadTerminalModification(XElement modificationXml)
        {
            var terminus = modificationXml.RequiredAttribute(terminusAttribute).Value;
            var massDifference = modificationXml.RequiredAttributeAsNumber(massDifferenceAttribute);
            var modificationMass = modificationXml.RequiredAttributeAsNumber(massAttribute);
            var description = modificationXml.OptionalAttributeText(descriptionAttribute);

            PepXmlModificationId id;
            // Only the first letter counts, case-insensitively: "c" or "C-term" give a C-terminus
            // id, "n" or "N" an N-terminus id, and anything else, including an empty value,
            // throws.
            if (terminus.StartsWith("c", StringComparison.OrdinalIgnoreCase))
            {
                id = PepXmlModificationId.CTerminusId(modificationMass);
            }
            else if (terminus.StartsWith("n", StringComparison.OrdinalIgnoreCase))
            {
                id = PepXmlModificationId.NTerminusId(modificationMass);
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "'{0}' attribute value is not correct.", terminusAttribute));
            }
            return new PepXmlModification(id, massDifference, modificationMass, description);
        }

        private IEnumerable<TitledPeptideSearchHit> ReadSpectrumQuery(XElement query, PepXmlModificationTable modificationTable)
        {
            // Titles are materialized once per query and reused for every search_hit inside it.
            var titles = pepXmlQueryTitleReader.PossibleTitles(query).ToList();
            if (titles.Count > 0)
            {
                foreach (var searchResult in query.Elements(searchResultNode))
                {
                    foreach (var searchHit in searchResult.Elements(searchHitNode))
                    {
                        // Rejected hits are dropped before any of their attributes are read, so
                        // they cannot cause errors.
                        if (IsSearchHitRejected(searchHit))
                        {
                            continue;
                        }

                        foreach (var titledSearchHit in ReadSearchHit(searchHit, titles, modificationTable))
                        {
                            yield return titledSearchHit;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Element names carry the pepXML namespace, while attribute names have none, matching
        /// unprefixed XML attributes, which belong to no namespace. An element name without the
        /// namespace would match nothing.
        /// </summary>
        private static readonly XNamespace nameSpace = "http://regis-web.systemsbiology.net/pepXML";
        private static readonly XName rootNode = nameSpace + "msms_pipeline_analysis";
        private static readonly XName spectrumQueryNode = nameSpace + "spectrum_query";
        private static readonly XName searchHitNode = nameSpace + "search_hit";

        private static readonly XName sequenceAttribute = "peptide";
        private static readonly XName previousAttribute = "peptide_prev_aa";
        private static readonly XName followingAttribute = "peptide_next_aa";

        private static readonly XName proteinAttribute = "protein";
        private static readonly XName proteinDescriptionAttribute = "protein_descr";

        private static readonly XName searchScoreNode = nameSpace + "search_score";
        private static readonly XName scoreNameAttribute = "name";
        private static readonly XName scoreValueAttribute = "value";

        private static readonly XName modificationNode = nameSpace + "mod_aminoacid_mass";
        private static readonly XName modificationPositionAttribute = "position";
        private static readonly XName modificationMassAttribute = "mass";

        private static readonly XName modificationInfoNode = nameSpace + "modification_info";
        private static readonly XName nTerminusModificationAttribute = "mod_nterm_mass";
        private static readonly XName cTerminusModificationAttribute = "mod_cterm_mass";

        private static readonly XName aminoAcidModificationNode = nameSpace + "aminoacid_modification";
        private static readonly XName terminalModificationNode = nameSpace + "terminal_modification";
        private static readonly XName aminoacidAttribute = "aminoacid";
        private static readonly XName massDifferenceAttribute = "massdiff";
        private static readonly XName massAttribute = "mass";
        private static readonly XName descriptionAttribute = "description";
        private static readonly XName terminusAttribute = "terminus";

        private static readonly XName isRejected = "is_rejected";
        private static readonly XName peptideMassAttribute = "calc_neutral_pep_mass";
        private static readonly XName msmsRunSummaryNode = nameSpace + "msms_run_summary";
        private static readonly XName searchSummaryNode = nameSpace + "search_summary";
        private static readonly XName searchResultNode = nameSpace + "search_result";
        private static readonly XName proteinMWAttribute = "protein_mw";

        /// <summary>
        /// Only the exact text "1" marks rejection; a missing attribute, "0" or any other text
        /// keeps the hit.
        /// </summary>
        private static bool IsSearchHitRejected(XElement searchHitXml)
        {
            return searchHitXml.OptionalAttributeText(isRejected) == "1";
        }

        /// <summary>
        /// Builds one protein and one peptide from a search_hit and returns one
        /// TitledPeptideSearchHit per title, all sharing those same ProteinInformation and
        /// PeptideInformation instances.
        /// </summary>
        private IEnumerable<TitledPeptideSearchHit> ReadSearchHit(XElement hitXml, IEnumerable<string> titles, PepXmlModificationTable modificationTable)
        {
            // Stays NaN when no search_score name matches searchScoreNames.
            var score = double.NaN;
            var baseSequence = hitXml.RequiredAttribute(sequenceAttribute).Value;
            // -1 stands for an absent calc_neutral_pep_mass.
            var peptideMass = hitXml.OptionalAttributeNumber(peptideMassAttribute, -1);
            var prev = FirstAminoAcidID(hitXml.OptionalAttributeText(previousAttribute));
            var following = FirstAminoAcidID(hitXml.OptionalAttributeText(followingAttribute));

            var accession = hitXml.RequiredAttribute(proteinAttribute).Value;
            var description = hitXml.OptionalAttributeText(proteinDescriptionAttribute);
            // A missing protein_mw gives ProteinInformation.UnknownMass (-1.0).
            var mass = hitXml.OptionalAttributeNumber(proteinMWAttribute, ProteinInformation.UnknownMass);
            var protein = new ProteinInformation(accession, description, mass);

            var modifications = new List<PeptideModification>();
            foreach (var modificationInfo in hitXml.Elements(modificationInfoNode))
            {
                // -1 means the attribute is absent, and only values above -1 are added. The
                // N-terminal mass goes to position -1 and the C-terminal mass to
                // baseSequence.Length, one step outside the 0-based residue range on each side;
                // for "PEPTIDE" that is -1 and 7.
                var nTerminusModification = modificationInfo.OptionalAttributeNumber(nTerminusModificationAttribute, -1);
                if (nTerminusModification > -1)
                {
                    modifications.Add(modificationTable.CreateModification(nTerminusModification, -1, baseSequence));
                }
                var cTerminusModification = modificationInfo.OptionalAttributeNumber(cTerminusModificationAttribute, -1);
                if (cTerminusModification > -1)
                {
                    modifications.Add(modificationTable.CreateModification(cTerminusModification, baseSequence.Length, baseSequence));
                }

                foreach (var modification in modificationInfo.Elements(modificationNode))
                {
                    // pepXML positions are 1-based, so subtracting 1 gives a 0-based index:
                    // position 3 becomes 2. The int cast drops any fraction.
                    var position = (int)modification.RequiredAttributeAsNumber(modificationPositionAttribute) - 1;
                    var modificationMass = modification.RequiredAttributeAsNumber(modificationMassAttribute);
                    modifications.Add(modificationTable.CreateModification(modificationMass, position, baseSequence));

                }
            }

            foreach (var searchScore in hitXml.Elements(searchScoreNode))
            {
                var scoreName = searchScore.RequiredAttribute(scoreNameAttribute).Value;
                // If several score elements match, the last one read wins, because each match
                // overwrites score.
                if (searchScoreNames.Any(n => StringComparer.InvariantCultureIgnoreCase.Equals(scoreName, n)))
                {
                    score = searchScore.RequiredAttributeAsNumber(scoreValueAttribute);
                }
            }

            var peptide = new PeptideInformation(prev, baseSequence, following, modifications, peptideMass);
            // Select is lazy, but ReadSpectrumQuery enumerates it at once, and each title gets its
            // own hit object.
            return titles.Select(title => new TitledPeptideSearchHit(protein, peptide, title, score));

        }

        /// <summary>
        /// Returns a space for a missing or empty flanking residue, otherwise its first character,
        /// e.g. "KR" gives 'K'.
        /// </summary>
        private static char FirstAminoAcidID(string residues)
        {
            return string.IsNullOrEmpty(residues) ? ' ' : residues[0];
        }
    }
}
