namespace MsmsImportExport
{
    /// <summary>
    /// A modification found on a peptide hit.
    /// </summary>
    public class PeptideModification
    {
        public PeptideModification(int position, double massDifference, double mass, string description)
        {
            Position = position;
            MassDifference = massDifference;
            Mass = mass;
            Description = description;
        }

        /// <summary>
        /// 0-based residue index; -1 for the N-terminus, the sequence length for the C-terminus.
        /// </summary>
        public int Position { get; private set; }

        public double MassDifference { get; private set; }

        public double Mass { get; private set; }

        public string Description { get; private set; }
    }
}
