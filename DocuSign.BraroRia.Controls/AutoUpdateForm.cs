/*
 * Shows the update status of the running application and, when the user asks, downloads an
 * installer and runs it. The caller builds the form with an AutoUpdater and may set Offline; on
 * load the form picks one of four messages from that state. The Update click starts an
 * asynchronous WebClient download to the temp folder, and the client's progress and completion
 * events update the labels, check the file and start the installer. Closing the form cancels a
 * running download, and exits the application when the version is blocked.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.ComponentModel;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using DocuSign.BraroRia.Common;

namespace DocuSign.BraroRia.Controls
{
    public partial class AutoUpdateForm : Form, IDisposable
    {
        private AutoUpdater m_autoUpdater;

        // offline mode (i.e. no internet connection)
        private bool m_offline;
        /// <summary>
        /// Read only by AutoUpdateForm_Load, so it must be set before the form is shown.
        /// </summary>
        public bool Offline
        {
            get { return m_offline; }
            set { m_offline = value; }
        }

        // variables for downloading a new install file
        private string m_filePathToWrite;
        /// <summary>
        /// Set by getUpdateButton_Click from the last segment of the update URL's path, and read
        /// again when progress and completion are shown.
        /// </summary>
        private string m_filename;
        private Uri m_url;
        /// <summary>
        /// Created once in the constructor and reused for every download, so its two event handlers
        /// are attached only once.
        /// </summary>
        private WebClient m_downloadWebClient;
        
        // compute displayed download rate using a moving average
        // weigh new rate estimations against what we calculated last time
        // (2:1 ratio current rate to last rate)
        private DateTime m_downloadStartTime = DateTime.MinValue;
        /// <summary>
        /// Zero means no earlier estimate yet; the completion handler resets it along with the
        /// start time so a later download starts fresh.
        /// </summary>
        private double m_lastDownloadBytesPerSecond;
        /// <summary>
        /// Set only when the form closes during a download, so the completion handler can tell a
        /// user cancel from a real failure and skip the error message.
        /// </summary>
        private bool m_cancelled;

        public AutoUpdateForm(AutoUpdater autoUpdater)
        {
            if (autoUpdater == null)
            {
                // Every other method dereferences m_autoUpdater without a check, so null is
                // rejected here.
                throw new ArgumentNullException("autoUpdater");
            }

            m_autoUpdater = autoUpdater;
            InitializeComponent();
            // Cleared because the designer text would otherwise show before any download starts.
            labelDownloadProgress.Text = String.Empty;

            // download the new installer
            m_downloadWebClient = new WebClient();
            m_downloadWebClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(downloadWebClient_DownloadProgressChanged);
            m_downloadWebClient.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(downloadWebClient_DownloadFileCompleted);
        }

        private void AutoUpdateForm_Load(object sender, EventArgs e)
        {
            // default sizing
            this.Height = 190;

            // The branches are checked in priority order: a blocked version wins even when
            // offline, and offline wins over an optional update.
            if (m_autoUpdater.IsVersionBlocked)
            {
                // critical update required
                pictureBox.Image = DocuSign.BraroRia.Controls.Properties.Resources.IMG_Warning;

                messageTextBox.Text = String.Format(DocuSign.BraroRia.Controls.Properties.Resources.AutoUpdate_CriticalUpdate, m_autoUpdater.AvailableUpgradeVersion);
                // The Close button becomes an exit button because closing the form in this state
                // ends the application in AutoUpdateForm_FormClosed.
                closeButton.Text = DocuSign.BraroRia.Controls.Properties.Resources.ExitApplication; // exit the application
                this.Text = DocuSign.BraroRia.Controls.Properties.Resources.AutoUpdate_TitleRequired;
            }
            else if (m_offline)
            {
                pictureBox.Image = DocuSign.BraroRia.Controls.Properties.Resources.IMG_Warning;

                messageTextBox.Text = DocuSign.BraroRia.Controls.Properties.Resources.AutoUpdate_Offline;
                getUpdateButton.Visible = false;
                this.Text = DocuSign.BraroRia.Controls.Properties.Resources.AutoUpdate_NoConnection;

                // center the close button
                closeButton.Left = (this.Width - closeButton.Width) / 2;
            }
            else if (m_autoUpdater.IsVersionUpdated)
            {
                // an update is optional
                pictureBox.Image = DocuSign.BraroRia.Controls.Properties.Resources.IMG_Warning;

                messageTextBox.Text = String.Format(DocuSign.BraroRia.Controls.Properties.Resources.AutoUpdate_NewVersionAvailable, Application.ProductName, m_autoUpdater.AvailableUpgradeVersion);
                this.Text = DocuSign.BraroRia.Controls.Properties.Resources.AutoUpdate_TitleOptional;
            }
            else
            {
                // no update
                this.Text = DocuSign.BraroRia.Controls.Properties.Resources.AutoUpdate_NoUpdate;
                messageTextBox.Text = DocuSign.BraroRia.Controls.Properties.Resources.AutoUpdate_NoUpdate ;

                pictureBox.Image = DocuSign.BraroRia.Controls.Properties.Resources.IMG_Success;

                // no update to download
                getUpdateButton.Visible = false;

                // center the close button
                closeButton.Left = (this.Width - closeButton.Width) / 2;
            }
        }

        private void AutoUpdateForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // CancelAsync still raises DownloadFileCompleted, so the flag is set first to keep
            // that handler from reporting a failure.
            if (m_downloadWebClient.IsBusy)
            {
                m_cancelled = true;
                m_downloadWebClient.CancelAsync();
            }

            if (m_autoUpdater.IsVersionBlocked)
            {
                // critical update required - close the app
                Logger.Write("Closing the app, the version is blocked", LogCategories.Software.ToString(), (int)LogSeverity.Warning);
                // Reached however the form was closed, including by Close() after the installer is
                // started.
                Application.Exit();
            }
        }

        private void getUpdateButton_Click(object sender, EventArgs e)
        {
            try
            {
                // hide the button
                getUpdateButton.Visible = false;
                // Repaints at once so the button disappears before the slower steps below.
                Invalidate();

                m_url = new Uri(m_autoUpdater.UpdateUrl);
                m_filename = Path.GetFileName(m_url.LocalPath);
                // The installer keeps its URL file name and goes to the user's temp folder,
                // replacing any file of that name.
                m_filePathToWrite = Path.Combine(Path.GetTempPath(), m_filename);

                // check for HTTPS scheme
                if (!m_url.Scheme.ToLower().Equals("https"))
                {
                    // Any scheme other than https, such as http or ftp, stops here before the form
                    // grows or anything is downloaded.
                    MessageBox.Show(DocuSign.BraroRia.Controls.Properties.Resources.AutoUpdate_SSLRequired, System.Windows.Forms.Application.ProductName);
                    return;
                }

                // resize the form
                int collapsedHeight = this.Height;
                // From the default height of 190 the loop runs 45 steps of 2 pixels, ending at
                // 278.
                const int expandedHeight = 280;

                // animate form resize
                for (int heightCounter = collapsedHeight; heightCounter < expandedHeight; heightCounter += 2)
                {
                    this.Height = heightCounter;
                    Invalidate();
                    // DoEvents lets each height be painted, which would not happen while the loop
                    // holds the UI thread.
                    Application.DoEvents();
                }

                // show the progress bar
                progressBarDownload.Visible = true;
                labelDownload.Text = DocuSign.BraroRia.Controls.Properties.Resources.AutoUpdate_Connecting;
                labelDownload.Visible = true;
                labelDownloadProgress.Visible = true;

                // download the new install program
                m_downloadWebClient.DownloadFileAsync(m_url, m_filePathToWrite);

                // change the close button to cancel
                closeButton.Text = DocuSign.BraroRia.Controls.Properties.Resources.Cancel;
            }
            catch (Exception ex)
            {
                // The policy's return value says whether the exception should go on up to the
                // caller; otherwise it is treated as handled.
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// The rate is the average since the first progress event, averaged again with the previous
        /// value: 120000 B/s now after 80000 B/s last time shows 100000 B/s.
        /// </summary>
        private void downloadWebClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // compute displayed download rate using a moving average
            // weigh new rate estimations against what we calculated last time
            // (2:1 ratio current rate to last rate)
            double bytesPerSecond = 0;
            // MinValue marks that no download is running, so the first event of each download sets
            // the start time.
            if (m_downloadStartTime == DateTime.MinValue)
            {
                // first run
                m_downloadStartTime = DateTime.Now;
            }

            double timePassed = (DateTime.Now - m_downloadStartTime).TotalSeconds;
            // On the first event no time has passed, so the rate stays 0 and no average is stored
            // yet.
            if (timePassed > 0)
            {
                bytesPerSecond = e.BytesReceived / timePassed;
            }

            if (m_lastDownloadBytesPerSecond > 0)
            {
                bytesPerSecond = (m_lastDownloadBytesPerSecond + bytesPerSecond) / 2;
            }

            m_lastDownloadBytesPerSecond = bytesPerSecond;

            labelDownload.Text = String.Format(DocuSign.BraroRia.Controls.Properties.Resources.AutoUpdate_Downloading, m_filename, m_url.Host);
            progressBarDownload.Value = e.ProgressPercentage;
            labelDownloadProgress.Text = String.Format(
                DocuSign.BraroRia.Controls.Properties.Resources.AutoUpdate_DownloadProgress,
                BytesToHumanReadableString(e.BytesReceived), 
                BytesToHumanReadableString(e.TotalBytesToReceive), 
                BytesToHumanReadableString(((long)Math.Round(bytesPerSecond, 0))));
        }

        /// <summary>
        /// Raised for success, failure and cancel alike, so the UI and rate state are reset before
        /// the outcome is looked at.
        /// </summary>
        private void downloadWebClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            labelDownload.Visible = false;
            labelDownloadProgress.Visible = false;
            labelDownloadProgress.Text = String.Empty;
            progressBarDownload.Value = 0;
            closeButton.Text = DocuSign.BraroRia.Controls.Properties.Resources.Close;

            m_downloadStartTime = DateTime.MinValue;
            m_lastDownloadBytesPerSecond = 0;

            try
            {
                // A missing file is treated as a failure even without an error.
                if (e.Error != null || !System.IO.File.Exists(m_filePathToWrite))
                {
                    // failed to download a new installer, maybe the canceled download?
                    if (!m_cancelled)
                    {
                        MessageBox.Show(DocuSign.BraroRia.Controls.Properties.Resources.AutoUpdate_DownloadFailed, System.Windows.Forms.Application.ProductName);
                        Logger.Write(String.Concat(DocuSign.BraroRia.Controls.Properties.Resources.AutoUpdate_DownloadFailed, " ", e.Error != null ? e.Error.ToString() : String.Empty), LogCategories.Exception.ToString(), (int)LogSeverity.Error);
                    }
                }
                else
                {
                    // verify the downloaded file
                    labelDownload.Text = String.Format(DocuSign.BraroRia.Controls.Properties.Resources.AutoUpdate_Verifying, m_filename);
                    
                    // The installer starts only after this check passes.
                    if (AutoUpdater.VerifyFile(new System.IO.FileInfo(m_filePathToWrite)))
                    {
                        // run the installation and close - user must exit app
                        labelDownload.Text = DocuSign.BraroRia.Controls.Properties.Resources.AutoUpdate_VerifySuccess;

                        ProcessStartInfo psi = new ProcessStartInfo();
                        psi.UseShellExecute = true;

                        // A major upgrade runs the downloaded file through the shell; otherwise
                        // Windows Installer reinstalls every feature of the package, with
                        // REINSTALLMODE vomus re-caching the package and rewriting files, registry
                        // entries and shortcuts.
                        if (m_autoUpdater.MajorUpgrade)
                        {
                            psi.FileName = m_filePathToWrite;
                        }
                        else
                        {
                            psi.FileName = "msiexec.exe";
                            psi.Arguments = String.Format("/i \"{0}\" REINSTALLMODE=vomus REINSTALL=ALL", m_filePathToWrite);
                        }

                        Process.Start(psi);
                        // Closing raises FormClosed, which exits the application when the version
                        // is blocked.
                        Close();
                    }
                    else
                    {
                        // not verified!!
                        MessageBox.Show(Properties.Resources.AutoUpdate_CannotVerifyFile, System.Windows.Forms.Application.ProductName);
                        Logger.Write(Properties.Resources.AutoUpdate_CannotVerifyFile, LogCategories.Exception.ToString(), (int)LogSeverity.Error);

                        // delete update file, it can't be trusted
                        try
                        {
                            // A file that cannot be deleted is left in place without telling the
                            // user.
                            System.IO.File.Delete(m_filePathToWrite);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.AutoUpdate_ErrorStartingUpdate, System.Windows.Forms.Application.ProductName);
                Logger.Write(ex.ToString(), LogCategories.Exception.ToString(), (int)LogSeverity.Error);
            }
            finally
            {
                // Runs on every path, so the Update button comes back after a failure, a cancel or
                // a failed check.
                labelDownload.Text = "";
                progressBarDownload.Visible = false;
                getUpdateButton.Visible = true;
            }
        }

        /// <summary>
        /// Picks the largest unit the value reaches and formats it: 1536 bytes gives "2 KB" because
        /// KB and bytes have no decimals, while 1572864 gives "1.5 MB".
        /// </summary>
        private string BytesToHumanReadableString(Int64 Bytes)
        {
            decimal returnVal;
            if (Bytes >= 1024 * 1024 * 1024L)
            {
                // GB
                returnVal = decimal.Divide(Bytes, (1024 * 1024 * 1024));
                return String.Format("{0:##.#} GB", returnVal);
            }
            else if (Bytes >= 1024 * 1024L)
            {
                // MB
                returnVal = decimal.Divide(Bytes, (1024 * 1024));
                return string.Format("{0:##.#} MB", returnVal);
            }
            else if (Bytes >= 1024L)
            {
                // KB
                returnVal = decimal.Divide(Bytes, (1024));
                return String.Format("{0:##} KB", returnVal);
            }
            else
            {
                // bytes
                returnVal = Bytes;
                return String.Format("{0:##} Bytes", returnVal);
            }
        }

        /// <summary>
        /// Frees the WebClient made in the constructor when the form is disposed through
        /// IDisposable.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (m_downloadWebClient != null)
            {
                m_downloadWebClient.Dispose();
            }
        }
    }
}
