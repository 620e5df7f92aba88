using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace MsmsImportExport
{
    /// <summary>
    /// The modifications a pepXML search summary declares, looked up by site and mass when a hit
    /// names one.
    /// </summary>
    internal class PepXmlModificationTable
    {
        private readonly List<PepXmlModification> modifications = new List<PepXmlModification>();

        public void Add(PepXmlModification modification)
        {
            modifications.Add(modification);
        }

        /// <summary>
        /// Position -1 is the N-terminus, the sequence length the C-terminus, anything between the
        /// 0-based index of the modified residue. A mass the summary did not declare for that site
        /// throws InvalidOperationException.
        /// </summary>
        public PeptideModification CreateModification(double mass, int position, string sequence)
        {
            PepXmlModificationId id;
            if (position == -1)
            {
                id = PepXmlModificationId.NTerminusId(mass);
            }
            else if (position == sequence.Length)
            {
                id = PepXmlModificationId.CTerminusId(mass);
            }
            else if (position >= 0 && position < sequence.Length)
            {
                id = PepXmlModificationId.AminoAcidModificationId(sequence[position], mass);
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Modification position {0} is outside peptide '{1}'.", position + 1, sequence));
            }

            var declared = modifications.FirstOrDefault(m => m.Id.Matches(id));
            if (declared == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "No modification of {0} is declared in the search summary.", id));
            }
            return new PeptideModification(position, declared.MassDifference, declared.Mass, declared.Description);
        }
    }
}
