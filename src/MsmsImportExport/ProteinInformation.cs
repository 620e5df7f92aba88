namespace MsmsImportExport
{
    /// <summary>
    /// Protein identified from MS/MS.
    /// </summary>
    public class ProteinInformation
    {
        /// <summary>
        /// Unknown value for the protein mass.
        /// </summary>
        public const double UnknownMass = -1.0;

        /// <summary>
        /// Protein described by this class.
        /// </summary>
        public ProteinInformation(string accession, string description, double mass)
        {
            Accession = accession;
            Description = description;
            Mass = mass;
        }

        /// <summary>
        /// Protein accession.
        /// </summary>
        public string Accession { get; private set; }

        /// <summary>
        /// Protein description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Mass of the protein, or -1.0 if unknown.
        /// </summary>
        public double Mass { get; set; }
    }
}
