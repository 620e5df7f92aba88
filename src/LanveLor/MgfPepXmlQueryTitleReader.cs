/*
 * Turns a pepXML spectrum query into candidate spectrum titles. If the query's spectrum attribute
 * does not name an .mgf file, that value is the only title. Otherwise the named .mgf file is
 * loaded through the finder given to the constructor. Its entries are matched by start scan,
 * assumed charge and a precursor m/z computed from the neutral mass. The matching entries give
 * their Sequest-convention titles, so zero, one or several titles can come back.
 */
using MsmsImportExport;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace LanveLor
{
    public class MgfPepXmlQueryTitleReader : IPepXmlQueryTitleReader
    {
        private readonly MascotGenericFormatFiles mgfFiles;
        private readonly SpectrumAttributePepXmlQueryTitleReader spectrumAttributeReader
            = new SpectrumAttributePepXmlQueryTitleReader();
        static readonly XName startScanAttribute = "start_scan";
        static readonly XName precursorNeutralMassAttribute = "precursor_neutral_mass";
        static readonly XName assumedChargeAttribute = "assumed_charge";

        public MgfPepXmlQueryTitleReader(IAskForMgfFile mgfFinder)
        {
            mgfFiles = new MascotGenericFormatFiles(mgfFinder);
        }

        public IEnumerable<string> PossibleTitles(XElement spectrumQuery)
        {
            var spectrumAttributeValue
                = spectrumAttributeReader.SpectrumAttributeValue(spectrumQuery);

            // The extension check ignores case, so "run.MGF" and "run.mgf" both take the .mgf
            // path.
            var namesMgfFile = StringComparer.OrdinalIgnoreCase.Equals(
                Path.GetExtension(spectrumAttributeValue), ".mgf");
            if (!namesMgfFile)
            {
                return new[] { spectrumAttributeValue };
            }

            // An InvalidOperationException raised while matching yields no titles instead of an
            // error. The SkipFileException thrown for a missing .mgf file is not caught here.
            try
            {
                return TitleFromMgf(Path.GetFileName(spectrumAttributeValue), spectrumQuery);
            }
            catch (InvalidOperationException)
            {
                return Enumerable.Empty<string>();
            }
        }

        private IEnumerable<string> TitleFromMgf(string mgfFileName, XElement spectrumQuery)
        {
            var startScan = (int)spectrumQuery.RequiredAttributeAsNumber(startScanAttribute);
            var assumedCharge = (int)spectrumQuery.RequiredAttributeAsNumber(assumedChargeAttribute);
            var neutralMass = spectrumQuery.RequiredAttributeAsNumber(precursorNeutralMassAttribute);

            var mz = MassCharge.FromMolecularMass(neutralMass, assumedCharge).MZ;
            var mgfFile = mgfFiles.File(mgfFileName);
            if (mgfFile == null)
                throw new SkipFileException("Missing .mgf file");

            var headerMatchesScanNumberAndCharge =
                mgfFile.Entries
                    .Where(mgf => mgf.ScanNumber == startScan && mgf.Charge == assumedCharge)
                    .ToList();
            // The entry's m/z must lie within 0.001 of the computed value: 500.2505 against
            // 500.2510 differs by 0.0005 and matches.
            var header = headerMatchesScanNumberAndCharge
                .Where(mgf => Math.Abs(mgf.Mz - mz) < 0.001)
                .ToList();

            return header.Select(mgf => mgf.SequestConventionTitle);
        }
    }
}
