/*
 * Main window that collects extraction options, walks the chosen drive on a background thread and
 * shows running counts. Start checks the drive, resets Reporter and copies the options into a
 * fresh ArtExtracter whose output folder comes from UtilHelper. It then hands the drive to the
 * BackgroundWorker, whose DoWork asks the extracter to process every file, recursing through
 * directories. ProgressChanged refreshes the status line, and RunWorkerCompleted writes the report
 * and restores the buttons. Stop only requests cancellation, which is checked between files.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using iPodAlbumArtExtracter.AppClass;

namespace iPodAlbumArtExtracter
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Created anew for each run in btnStart_Click, read on the worker thread during DoWork,
        /// and read again in RunWorkerCompleted to build the report.
        /// </summary>
        private ArtExtracter _extracter;

        public Form1()
        {
            InitializeComponent();
            cmbDrive.Items.AddRange(Environment.GetLogicalDrives());
            // Setting the index fires Options_Changed, which fills the example label before the
            // form is first shown.
            cmbFormat.SelectedIndex = 0;
        }

        private void UpdateExampleFileName()
        {
            // The size appears only when both custom size and size-in-filename are ticked; e.g.
            // size 75 with artist and JPG gives artist-albumtitle.75x75.jpg.
            lblExample.Text = UtilHelper.GenerateExampleFileName(chkCustomSize.Checked && chkSizeInFilename.Checked,
                ((int)numSize.Value).ToString(), chkWithArtist.Checked, cmbFormat.Text);
        }

        private void ShowStatus()
        {
            lblStatus.Text = String.Format("{0} files scanned, {1} album art extracted.",
                Reporter.GetNumScanned(), Reporter.GetNumCompleted());
        }

        private void Options_Changed(object sender, EventArgs e)
        {
            UpdateExampleFileName();
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            string drive = cmbDrive.Text;
            // Directory.Exists also rejects an empty drive box, so nothing starts until an
            // existing path is chosen.
            if (!Directory.Exists(drive))
            {
                MessageBox.Show(String.Format("The drive \"{0}\" was not found.", drive), Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // A trailing separator is appended, e.g. /media/x becomes /media/x/, before the drive
            // is used as the walk root and for the output path.
            if (!drive.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                drive += Path.DirectorySeparatorChar;
            }

            Reporter.Reset();
            _extracter = new ArtExtracter();
            _extracter.CustomSizeAlbumArt = chkCustomSize.Checked;
            _extracter.AlbumArtSize = (int)numSize.Value;
            _extracter.IncludeSizeInFilename = chkSizeInFilename.Checked;
            _extracter.WithArtist = chkWithArtist.Checked;
            _extracter.OverwriteFile = chkOverwrite.Checked;
            _extracter.FormatOutput = cmbFormat.Text;
            _extracter.FinalPath = Path.GetFullPath(UtilHelper.GetDefaultFinalPath(drive));

            // Start stays disabled until RunWorkerCompleted, because RunWorkerAsync throws if the
            // worker is already busy.
            btnStart.Enabled = false;
            btnStop.Enabled = true;
            ShowStatus();
            backgroundWorker1.RunWorkerAsync(drive);
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            // This only sets CancellationPending; ProcessDirectory notices it before its next
            // file, so a file already being processed finishes first.
            backgroundWorker1.CancelAsync();
        }

        private void btnViewLog_Click(object sender, EventArgs e)
        {
            Reporter.OpenLog();
        }

        private void linkWebSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            UtilHelper.OpenWebSite();
        }

        private void linkAlbumArt_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            UtilHelper.OpenWikiAlbumArt();
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            ProcessDirectory((string)e.Argument, e);
        }

        /// <summary>
        /// Handles the files of one directory before descending depth-first into its
        /// subdirectories. A directory that cannot be listed is skipped silently, along with
        /// everything under it.
        /// </summary>
        private void ProcessDirectory(string directory, DoWorkEventArgs e)
        {
            string[] files;
            string[] subDirectories;
            try
            {
                files = Directory.GetFiles(directory);
                subDirectories = Directory.GetDirectories(directory);
            }
            catch (Exception)
            {
                return;
            }

            foreach (string file in files)
            {
                // The return leaves only this level; enclosing calls still list their remaining
                // subdirectories, but each one returns at its first file.
                if (backgroundWorker1.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                // Only files the extracter accepts count as scanned; rejected ones, such as a
                // .txt, still trigger a progress report.
                if (_extracter.ProcessFile(new FileInfo(file)))
                {
                    Reporter.incrementScanned();
                }
                // The percentage is unused; the call only gets ShowStatus run on the UI thread.
                backgroundWorker1.ReportProgress(0);
            }

            foreach (string subDirectory in subDirectories)
            {
                ProcessDirectory(subDirectory, e);
            }
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ShowStatus();
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after normal completion, cancellation or an exception in DoWork, so a stopped
            // run still gets a log built from its own settings.
            Reporter.GenerateReport(_extracter.WithArtist, _extracter.IncludeSizeInFilename, _extracter.AlbumArtSize);
            ShowStatus();
            btnViewLog.Enabled = true;
            btnStart.Enabled = true;
            btnStop.Enabled = false;
        }
    }
}
