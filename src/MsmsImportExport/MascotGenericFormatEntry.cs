using System;
using System.Collections.Generic;
using System.Globalization;

namespace MsmsImportExport
{
    /// <summary>
    /// One spectrum of a peak list. Values are read when asked for; a missing value, or one that
    /// is not a number, throws InvalidOperationException.
    /// </summary>
    internal class MascotGenericFormatEntry
    {
        private readonly IDictionary<string, string> values;

        public MascotGenericFormatEntry(IDictionary<string, string> values)
        {
            this.values = values;
        }

        public int ScanNumber
        {
            get { return (int)Number("SCANS", Value("SCANS")); }
        }

        /// <summary>
        /// Written like "2+".
        /// </summary>
        public int Charge
        {
            get { return (int)Number("CHARGE", Value("CHARGE").TrimEnd('+')); }
        }

        /// <summary>
        /// The first number of PEPMASS; an intensity may follow it.
        /// </summary>
        public double Mz
        {
            get { return Number("PEPMASS", Value("PEPMASS").Split(' ', '\t')[0]); }
        }

        /// <summary>
        /// The title in the Sequest name.scan.scan.charge convention, as the host writes it.
        /// </summary>
        public string SequestConventionTitle
        {
            get { return Value("TITLE"); }
        }

        private string Value(string key)
        {
            string value;
            if (!values.TryGetValue(key, out value))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Peak list entry has no {0}.", key));
            }
            return value.Trim();
        }

        private static double Number(string key, string text)
        {
            double number;
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Peak list {0} is not a number: '{1}'.", key, text));
            }
            return number;
        }
    }
}
