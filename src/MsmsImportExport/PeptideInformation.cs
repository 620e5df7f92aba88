using System.Collections.Generic;

namespace MsmsImportExport
{
    /// <summary>
    /// Peptide identified from MS/MS, with its neighbouring residues in the protein.
    /// </summary>
    public class PeptideInformation
    {
        public PeptideInformation(char previous, string sequence, char next, IList<PeptideModification> modifications, double mass)
        {
            Previous = previous;
            Sequence = sequence;
            Next = next;
            Modifications = modifications;
            Mass = mass;
        }

        /// <summary>
        /// Residue before the peptide, or a space if unknown.
        /// </summary>
        public char Previous { get; private set; }

        public string Sequence { get; private set; }

        /// <summary>
        /// Residue after the peptide, or a space if unknown.
        /// </summary>
        public char Next { get; private set; }

        public IList<PeptideModification> Modifications { get; private set; }

        /// <summary>
        /// Neutral mass of the peptide, or -1 if unknown.
        /// </summary>
        public double Mass { get; private set; }
    }
}
