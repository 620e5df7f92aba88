/*
 * Asks the user to locate a spectrum file through the FindMgfFile dialog. It returns the opened
 * stream on OK and null on any other result, and the dialog is disposed afterwards.
 */
using System.IO;
using System.Windows.Forms;

namespace MsmsImportExport
{
    internal class UseFindMgfFileDialog : IAskForMgfFile
    {
        public Stream Open(string spectrumFile)
        {
            using (var dialog = new FindMgfFile
            {
                TargetFileName = spectrumFile
            })
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.OpenFile() : null;
            }
        }
    }
}
