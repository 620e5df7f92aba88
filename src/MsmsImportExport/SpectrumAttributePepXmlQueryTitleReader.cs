/*
 * Supplies spectrum_query titles for PepXmlReader: each query yields exactly one candidate, the
 * text of its required spectrum attribute, so each accepted search hit is returned once.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace MsmsImportExport
{
    internal class SpectrumAttributePepXmlQueryTitleReader : IPepXmlQueryTitleReader
    {
        public IEnumerable<string> PossibleTitles(XElement spectrumQuery)
        {
            return new[] { SpectrumAttributeValue(spectrumQuery) };
        }

        public string SpectrumAttributeValue(XElement spectrumQuery)
        {
            return spectrumQuery.RequiredAttribute(spectrumAttribute).Value;
        }

        private static readonly XName spectrumAttribute = "spectrum";
    }
}
