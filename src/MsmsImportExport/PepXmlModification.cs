namespace MsmsImportExport
{
    /// <summary>
    /// A modification declared in the search summary of a pepXML file.
    /// </summary>
    internal class PepXmlModification
    {
        public PepXmlModification(PepXmlModificationId id, double massDifference, double mass, string description)
        {
            Id = id;
            MassDifference = massDifference;
            Mass = mass;
            Description = description;
        }

        public PepXmlModificationId Id { get; private set; }

        public double MassDifference { get; private set; }

        public double Mass { get; private set; }

        /// <summary>
        /// Null when the search summary gives no description.
        /// </summary>
        public string Description { get; private set; }
    }
}
