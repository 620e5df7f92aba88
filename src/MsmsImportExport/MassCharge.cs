namespace MsmsImportExport
{
    /// <summary>
    /// Mass-to-charge ratio of an ion carrying protons.
    /// </summary>
    internal class MassCharge
    {
        private const double ProtonMass = 1.00727646688;

        private MassCharge(double mz)
        {
            MZ = mz;
        }

        public double MZ { get; private set; }

        /// <summary>
        /// m/z = (M + z * proton mass) / z for a neutral mass M and charge z.
        /// </summary>
        public static MassCharge FromMolecularMass(double neutralMass, int charge)
        {
            return new MassCharge((neutralMass + charge * ProtonMass) / charge);
        }
    }
}
