/*
 * Modal progress window that runs MultiFileReader.ReadFiles on a task and stays open until reading
 * ends. Progress events and the final close are marshalled to the window's thread through Invoke.
 * The Cancel button and any early close attempt both raise CancelPressed, which asks the reader to
 * cancel. When reading ends, Run rethrows any failure of the task.
 */
using System;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace MsmsImportExport
{
    internal partial class ReaderProgress : Form
    {
        private readonly MultiFileReader reader;

        public ReaderProgress(MultiFileReader reader)
        {
            InitializeComponent();
            this.reader = reader;
            reader.ProgressUpdated += (s, e) => UpdateProgress(reader.Progress);
            CancelPressed += (s, e) => reader.Cancel();
        }

        public event EventHandler CancelPressed;

        public double Progress
        {
            // Progress is a 0–1 fraction mapped onto the bar's 0–100 value, e.g. 0.456 becomes 46,
            // and reading it back gives 0.46.
            get => progressBar1.Value / 100d;
            set => progressBar1.Value = (int) Math.Round((value * 100));
        }

        private void CancelButtonClick(object sender, EventArgs e)
        {
            PressCancel();
        }

        private void PressCancel()
        {
            if (CancelPressed != null)
            {
                this.CancelPressed(this, new EventArgs());
            }
        }

        public void Finish()
        {
            finished = true;
            Close();
        }

        private void ReaderProgressFormClosing(object sender, FormClosingEventArgs e)
        {
            // Until Finish sets finished, a close request is refused and turned into a cancel
            // request, so the window closes only after reading has ended.
            if (finished == false)
            {
                PressCancel();
                e.Cancel = true;
            }
        }

        private void UpdateProgress(double progress)
        {
            InvokeIfRequired(() => Progress = progress);
        }

        private void Finished()
        {
            InvokeIfRequired(Finish);
        }

        private bool finished = false;

        private void InvokeIfRequired(Action action)
        {
            if (InvokeRequired)
            {
                Invoke(action);
            }
            else
            {
                action();
            }
        }

        public void Run()
        {
            var factory = new TaskFactory();
            // The window's handle is made before reading starts, so the continuation always invokes
            // Finish on this thread, where the modal loop runs it, however soon reading ends.
            CreateHandle();
            var importer = factory.StartNew(reader.ReadFiles);
            // The continuation runs whether ReadFiles completes or throws, so the dialog is always
            // closed.
            importer.ContinueWith(t => Finished());

            this.ShowDialog();

            if (importer.Exception != null)
            {
                // Flatten unwraps nested AggregateExceptions; the first inner exception is
                // rethrown inside an InvalidOperationException that keeps its message.
                var ex = importer.Exception.Flatten().InnerException;
                throw new InvalidOperationException(ex.Message, ex);
            }
        }
    }
}
