/*
 * Exports a protein ID import method that lets the user pick one or more Peaks pepXML files and
 * reads each file into export-format hit dictionaries. One reader, which asks the user for any
 * .mgf files it needs, is shared by all the selected files. The hits of every file that reads
 * without a SkipFileException are joined into one list.
 */
using MsmsImportExport;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace LanveLor
{
    public static class NorlaniaPeaksMsmsImportControl
    {
        [Export("Nonlinear.Rothbury.Lcms.ProteinIdImportMethod")]
        [ExportMetadata("Title", "Peaks (.mgf & .pepXml)")]
        [ExportMetadata("Identifier", "NorlaniaPeaksStudioPepXml")]
        [ExportMetadata("MsmsExportMethod", "MgfFileBuiltIn")]
        public static IEnumerable<IDictionary<string, object>> ImportPepXml()
        {
            var msmsOpenFileDialog = new OpenFileDialog();
            msmsOpenFileDialog.Filter = "Peaks PepXml (*.xml) | *.xml|All files (*.*)|*.*";
            msmsOpenFileDialog.Multiselect = true;
            msmsOpenFileDialog.SupportMultiDottedExtensions = true;
            msmsOpenFileDialog.Title = "Import search results";
            var fileOk = msmsOpenFileDialog.ShowDialog();

            // Cancelling returns null, which differs from the empty list returned when the
            // selected files give no hits.
            if (fileOk != DialogResult.OK)
                return null;

            var total = new List<IDictionary<string, object>>();
            var reader = PeaksPepXmlReader.CreateReaderWhichAsksUserForMgfFiles();
            foreach (var file in msmsOpenFileDialog.FileNames)
            {
                try
                {
                    // ToList reads all hits while the file is still open. A SkipFileException
                    // during that read abandons the whole file before any of its hits reach the
                    // total.
                    var fileInfo = new FileInfo(file);
                    using (var inFile = fileInfo.Open(FileMode.Open, FileAccess.Read, FileShare.Read))
                    using (var tr = new StreamReader(inFile))
                    {
                        // hits
                        total.AddRange(
                            reader.ReadHits(tr)
                                .Select(h => h.ToExportFormat())
                                .ToList()
                            );
                    }
                }
                catch (SkipFileException)
                {
                }
            } // foreach file name
            return total;
        }
    } // static class NorlaniaPeaksMsmsImportControl
} // namespace
