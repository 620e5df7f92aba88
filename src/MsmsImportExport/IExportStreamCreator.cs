using System.IO;

namespace MsmsImportExport
{
    /// <summary>
    /// Creates the stream an export file is written to.
    /// </summary>
    internal interface IExportStreamCreator
    {
        Stream CreateExportStream(string fileName);
    }
}
