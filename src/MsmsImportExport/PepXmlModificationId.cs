using System;
using System.Globalization;

namespace MsmsImportExport
{
    /// <summary>
    /// Where a pepXML modification sits, a residue or a peptide terminus, and the mass it gives
    /// that site.
    /// </summary>
    internal class PepXmlModificationId
    {
        /// <summary>
        /// Writers print declared and hit masses with different precision, so masses this close
        /// are taken as the same.
        /// </summary>
        private const double MassTolerance = 0.01;

        private readonly string site;
        private readonly double mass;

        private PepXmlModificationId(string site, double mass)
        {
            this.site = site;
            this.mass = mass;
        }

        public static PepXmlModificationId AminoAcidModificationId(char residue, double mass)
        {
            return new PepXmlModificationId(string.Format(CultureInfo.InvariantCulture, "residue '{0}'", residue), mass);
        }

        public static PepXmlModificationId NTerminusId(double mass)
        {
            return new PepXmlModificationId("N-terminus", mass);
        }

        public static PepXmlModificationId CTerminusId(double mass)
        {
            return new PepXmlModificationId("C-terminus", mass);
        }

        public bool Matches(PepXmlModificationId other)
        {
            return site == other.site && Math.Abs(mass - other.mass) < MassTolerance;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} with mass {1}", site, mass);
        }
    }
}
