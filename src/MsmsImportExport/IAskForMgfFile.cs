using System.IO;

namespace MsmsImportExport
{
    /// <summary>
    /// Finds the peak-list file that search results name, usually by asking the user.
    /// </summary>
    public interface IAskForMgfFile
    {
        /// <summary>
        /// Opens the file for the given name, or returns null when none is given.
        /// </summary>
        Stream Open(string spectrumFile);
    }
}
