using System;
using System.Collections.Generic;
using System.Linq;

namespace MsmsImportExport
{
    /// <summary>
    /// Reads files one after another, reporting the fraction read after each, and stops before the
    /// next file once cancelled. A reading error is not caught.
    /// </summary>
    internal class MultiFileReader
    {
        private readonly IList<string> fileNames;
        private readonly Action<string> readFile;
        private volatile bool cancelled;

        public MultiFileReader(IEnumerable<string> fileNames, Action<string> readFile)
        {
            this.fileNames = fileNames.ToList();
            this.readFile = readFile;
        }

        public event EventHandler ProgressUpdated;

        /// <summary>
        /// Fraction of the files read, from 0 to 1.
        /// </summary>
        public double Progress { get; private set; }

        public void Cancel()
        {
            cancelled = true;
        }

        public void ReadFiles()
        {
            for (var i = 0; i < fileNames.Count && !cancelled; i++)
            {
                readFile(fileNames[i]);
                Progress = (i + 1) / (double)fileNames.Count;
                ProgressUpdated?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
