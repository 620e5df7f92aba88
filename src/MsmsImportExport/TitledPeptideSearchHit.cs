using System.Collections.Generic;
using System.Linq;

namespace MsmsImportExport
{
    /// <summary>
    /// A peptide hit for one protein, tied to the title of the spectrum it was found in.
    /// </summary>
    public class TitledPeptideSearchHit
    {
        public TitledPeptideSearchHit(ProteinInformation protein, PeptideInformation peptide, string title, double score)
        {
            Protein = protein;
            Peptide = peptide;
            Title = title;
            Score = score;
        }

        public ProteinInformation Protein { get; private set; }

        public PeptideInformation Peptide { get; private set; }

        public string Title { get; private set; }

        /// <summary>
        /// NaN when the hit has no score of a name the reader looks for.
        /// </summary>
        public double Score { get; private set; }

        /// <summary>
        /// The hit as the host receives it: one entry per value, and the modifications as a list
        /// with one dictionary each.
        /// </summary>
        public IDictionary<string, object> ToExportFormat()
        {
            return new Dictionary<string, object>
            {
                { "Title", Title },
                { "Score", Score },
                { "Sequence", Peptide.Sequence },
                { "PreviousResidue", Peptide.Previous },
                { "NextResidue", Peptide.Next },
                { "PeptideMass", Peptide.Mass },
                { "Modifications", Peptide.Modifications
                    .Select(m => (IDictionary<string, object>)new Dictionary<string, object>
                    {
                        { "Position", m.Position },
                        { "MassDifference", m.MassDifference },
                        { "Description", m.Description }
                    })
                    .ToList() },
                { "Accession", Protein.Accession },
                { "ProteinDescription", Protein.Description },
                { "ProteinMass", Protein.Mass }
            };
        }
    }
}
