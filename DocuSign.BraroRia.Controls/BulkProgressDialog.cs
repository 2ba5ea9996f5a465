/*
 * Sends each bulk recipient envelope of one Envelope in turn on a BackgroundWorker, while a modal
 * dialog shows how many are left. Loading the form starts the worker; the worker reports the
 * running count, which updates the label and bar on the UI thread. Sending stops at the first
 * failed send, at the user's cancel or at an exception, and the dialog then closes with OK or
 * Cancel. After it closes, the caller reads NumberSent and LastFailedWebCallStatus to find out
 * what happened.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using DocuSign.BraroRia.Common;

// Classes for the Controls namespace

namespace DocuSign.BraroRia.Controls
{
/************************************************************
    BulkProgressDialog
************************************************************/
    public partial class BulkProgressDialog : Form
    {
        /// <summary>
        /// Written on the worker thread and read by the caller only once the worker has finished.
        /// </summary>
        private uint m_numberSent;
        /// <summary>
        /// Stays NotPerformed unless a send fails.
        /// </summary>
        private Envelope.WebCallStatus m_lastFailedWebCallStatus = new Envelope.WebCallStatus(Envelope.WebCallStatusEnum.NotPerformed);

    /**********
        Public
    **********/
        public BulkProgressDialog(Envelope envelope)
        {
            InitializeComponent();
            // Fills the designer's "{0}" placeholder with the number of bulk recipient envelopes.
            bulkProgressTotal.Text = string.Format(bulkProgressTotal.Text, envelope.BulkRecipientEnvelopesList.Count);
            // The template is kept because UpdateProgress overwrites the label text on every call.
            m_remainingText = bulkProgressRemaining.Text;
            bulkProgress.Minimum = 0;
            // The bar counts envelopes, not percent, so its maximum is the envelope count.
            bulkProgress.Maximum = envelope.BulkRecipientEnvelopesList.Count;
            m_envelope = envelope;
            UpdateProgress(0);
        }

        public uint NumberSent
        {
            get
            { return m_numberSent; }
        }

        public Envelope.WebCallStatus LastFailedWebCallStatus
        {
            get
            { return m_lastFailedWebCallStatus; }
        }

    /**********
        Private
    **********/
        private void bulkProgressLoad(object sender, EventArgs e)
        {
            bulkSend.RunWorkerAsync(m_envelope);
        }
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Only asks the worker to stop; it notices between sends, so the button is disabled to
            // avoid repeated requests.
            bulkSend.CancelAsync();
            cancelProgressButton.Enabled = false;
        }

        private void bulkSend_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            Envelope envelope = e.Argument as Envelope;
            try
            {
            SendBulkEnvelopes(envelope, worker, e);
            }
            catch
            {
                // Any exception is passed on, so RunWorkerCompleted sees Error rather than
                // Cancelled.
                e.Cancel = true;
                throw;
            }
        }

        private void SendBulkEnvelopes(Envelope envelope, BackgroundWorker worker, DoWorkEventArgs e)
        {
            try
            {
                if (envelope.BulkRecipientEnvelopesList.Count == 0)
                {
                    // An empty list or invalid bulk data becomes an exception, which ends the
                    // dialog with Cancel.
                    throw new ArgumentException("No bulk recipients", "envelope");
                }
                String invalidMessage = String.Empty;
                if (!envelope.IsValidBulkInfo(out invalidMessage))
                {
                    throw new ArgumentException("Invalid bulk information: " + invalidMessage, "envelope");
                }

                // Fetched once and reused for every send.
                Envelope.UserInfo userInfo = Envelope.CurrentUserInfo();

                for (uint i = 0; i < envelope.BulkRecipientEnvelopesList.Count; i++)
                {
                    m_numberSent = i+1;
                    // The count is reported before the send, and ProgressPercentage carries this
                    // count rather than a percent.
                    worker.ReportProgress((int)m_numberSent);
                    Envelope.WebCallStatus sendStat = envelope.SendOneBulkEnvelope(userInfo, i);
                    if (!sendStat.Ok)
                    {
                        // Failure
                        m_lastFailedWebCallStatus = sendStat;
                        // Takes the failed envelope back out of the count, so NumberSent holds
                        // only envelopes that were sent.
                        m_numberSent -= 1;
                        worker.ReportProgress((int)m_numberSent); // put the current progress back
                        e.Cancel = true;
                        return;
                    }
                    // Wait for 2 seconds - checking for cancellation every 100ms
                    for (uint j = 0; j < 20; j++)
                    {
                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                        System.Threading.Thread.Sleep(100);
                    }
                }
            }
            catch (Exception e1)
            {
                e.Cancel = true;
                Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write("In SendBulkEnvelopes",
                        LogCategories.Software.ToString(), (int)LogSeverity.Warning);
                throw e1;
            }
        }
        private void bulkSend_ProgressChanged(object sender,
                    ProgressChangedEventArgs e)
        {
            UpdateProgress((uint)e.ProgressPercentage);
        }
        private void UpdateProgress(uint numberSent)
        {
            // Guards the bar against a count above its maximum.
            if (numberSent > m_envelope.BulkRecipientEnvelopesList.Count)
                { return; }
            // With 10 envelopes and 3 sent, the label reads "7 remaining to send".
            bulkProgressRemaining.Text = string.Format(m_remainingText,
                m_envelope.BulkRecipientEnvelopesList.Count - numberSent);
            bulkProgress.Value = (int)numberSent;
        }

        private void bulkSend_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.DialogResult = DialogResult.OK; // Always Ok, we'll let the sender handle errors
            if (e.Cancelled || (e.Error != null))
            {
                // A cancel that arrives after every envelope was sent still gives OK, while any
                // error gives Cancel.
                if ((e.Error != null) || (m_numberSent < m_envelope.BulkRecipientEnvelopesList.Count))
                    this.DialogResult = DialogResult.Cancel;
            }
            this.Close();
        }

        private Envelope m_envelope;
        private string m_remainingText;
    }
}
