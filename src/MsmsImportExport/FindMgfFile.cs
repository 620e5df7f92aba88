using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace MsmsImportExport
{
    /// <summary>
    /// Asks the user where the peak-list file named in the search results is. OK is only enabled
    /// once an existing file is chosen.
    /// </summary>
    internal partial class FindMgfFile : Form
    {
        private string targetFileName;

        public FindMgfFile()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The peak-list file name the search results give.
        /// </summary>
        public string TargetFileName
        {
            get => targetFileName;
            set
            {
                targetFileName = value;
                messageLabel.Text = string.Format(CultureInfo.CurrentCulture, "The search results name the peak list file '{0}'. Please locate it.", value);
            }
        }

        /// <summary>
        /// Opens the chosen file for reading.
        /// </summary>
        public Stream OpenFile()
        {
            return new FileStream(fileNameTextBox.Text, FileMode.Open, FileAccess.Read, FileShare.Read);
        }

        private void BrowseButtonClick(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = "Mascot generic format (*.mgf)|*.mgf|All files (*.*)|*.*";
                dialog.Title = "Find " + TargetFileName;
                dialog.FileName = TargetFileName;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    fileNameTextBox.Text = dialog.FileName;
                }
            }
        }

        private void FileNameTextBoxTextChanged(object sender, EventArgs e)
        {
            okButton.Enabled = File.Exists(fileNameTextBox.Text);
        }
    }
}
