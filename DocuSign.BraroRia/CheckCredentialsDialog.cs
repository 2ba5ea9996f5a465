/*
 * Checks a user's API credentials on a background worker and reports each stage to the UI thread
 * as a progress percentage plus a UserState value. Load starts the worker. The worker logs in with
 * the sender email and password, settles on one account, fetches the enabled feature list, then
 * validates the account settings. ProgressChanged turns each state into status text and raises
 * OnAccountLookedUp; RunWorkerCompleted fills the feature list and closes the form when AutoClose
 * is set. The worker thread writes the m_ fields that the UI handlers and the caller read
 * afterwards, so SenderEmail, Password and any preferred SenderName or AccountName must be set
 * before the form is shown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using DocuSign.BraroRia.Common;
using DocuSignCredentialApi = DocuSign.BraroRia.Common.DocuSignCredentialApi;

namespace DocuSign.BraroRia
{
    /// <summary>
    /// Raised on the UI thread from ProgressChanged once an account has been settled. At that point
    /// AccountId, AccountName, UserId and SenderName already hold the chosen account's values.
    /// </summary>
    public delegate void AccountLookedUpEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Class CheckCredentialsDialog.
    /// </summary>
    public class CheckCredentialsDialog : Form
    {
        /// <summary>
        /// Occurs when [account looked up].
        /// </summary>
        public event AccountLookedUpEventHandler OnAccountLookedUp;

        /// <summary>
        /// Delegate SelectAccountDelegate
        /// </summary>
        /// <param name="accounts">The accounts.</param>
        /// <returns>Boolean.</returns>
        private delegate bool SelectAccountDelegate(DocuSignCredentialApi.ArrayOfAccountAccount [] accounts);

        /// <summary>
        /// Enum UserState
        /// </summary>
        private enum UserState
        {
            /// <summary>
            /// The connecting
            /// </summary>
            Connecting,
            /// <summary>
            /// The lookup account
            /// </summary>
            LookupAccount,
            /// <summary>
            /// The account looked up
            /// </summary>
            AccountLookedUp,
            /// <summary>
            /// The multiple accounts found
            /// </summary>
            MultipleAccountsFound,
            /// <summary>
            /// The check account settings
            /// </summary>
            CheckAccountSettings,
            /// <summary>
            /// The pass
            /// </summary>
            Pass,
            /// <summary>
            /// The fail
            /// </summary>
            Fail,
            /// <summary>
            /// The offline
            /// </summary>
            Offline,
            /// <summary>
            /// The wrong time
            /// </summary>
            WrongTime,
            /// <summary>
            /// The bad API host
            /// </summary>
            BadApiHost,
            /// <summary>
            /// Reported when a WebException message contains "HTTP status 404". BadApiHost covers
            /// DNS name resolution failure, and each of the two has its own status text.
            /// </summary>
            BadApiHost2,
            /// <summary>
            /// The bad API permission
            /// </summary>
            NoPermissions
        };

        /// <summary>
        /// The m_account identifier
        /// </summary>
        private string m_accountId;
        /// <summary>
        /// The m_account name
        /// </summary>
        private string m_accountName;
        /// <summary>
        /// The m_password
        /// </summary>
        private string m_password;
        /// <summary>
        /// The m_user identifier
        /// </summary>
        private string m_userId;
        /// <summary>
        /// The m_sender name
        /// </summary>
        private string m_senderName;
        /// <summary>
        /// The m_sender email
        /// </summary>
        private string m_senderEmail;
        /// <summary>
        /// The m_enabled features set
        /// </summary>
        private string [] m_enabledFeaturesSet;
        /// <summary>
        /// The m_error message
        /// </summary>
        private string m_errorMessage = string.Empty;
        /// <summary>
        /// The m_auto close
        /// </summary>
        private bool m_autoClose;
        /// <summary>
        /// The m_login result
        /// </summary>
        private DocuSignCredentialApi.LoginResponseLoginResult m_loginResult;
        /// <summary>
        /// The m_is account valid
        /// </summary>
        private bool m_isAccountValid;

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckCredentialsDialog"/> class.
        /// </summary>
        public CheckCredentialsDialog()
        {
            // Creates the worker and wires its DoWork, ProgressChanged and RunWorkerCompleted
            // handlers and the Load handler. The AutoClose setter touches btnClose, which exists
            // only after this runs.
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the account identifier.
        /// </summary>
        /// <value>The account identifier.</value>
        public string AccountId
        {
            get { return m_accountId; }
            set { m_accountId = value; }
        }

        /// <summary>
        /// Gets or sets the name of the account.
        /// </summary>
        /// <value>The name of the account.</value>
        public string AccountName
        {
            // Serves both ways. Before the check it is a preferred account name used to pick among
            // several returned accounts. Afterwards it holds the name of the account actually
            // chosen.
            get { return m_accountName; }
            set { m_accountName = value; }
        }

        /// <summary>
        /// Gets or sets the user identifier.
        /// </summary>
        /// <value>The user identifier.</value>
        public string UserId
        {
            // Overwritten by the worker with the chosen account's user id. The worker uses that
            // id, not any value set beforehand, for the feature and settings calls.
            get { return m_userId; }
            set { m_userId = value; }
        }

        /// <summary>
        /// Sets the password.
        /// </summary>
        /// <value>The password.</value>
        public string Password
        {
            // Write-only. The worker passes it to the login, to the feature list call and to the
            // settings check.
            set { m_password = value; }
        }

        /// <summary>
        /// Gets or sets the name of the sender.
        /// </summary>
        /// <value>The name of the sender.</value>
        public string SenderName
        {
            // Serves both ways, like AccountName. The value set beforehand is a match hint when
            // several accounts come back, and it is replaced by the chosen account's user name.
            get { return m_senderName; }
            set { m_senderName = value; }
        }

        /// <summary>
        /// Sets the sender email.
        /// </summary>
        /// <value>The sender email.</value>
        public string SenderEmail
        {
            // Login name given to GetAccountsForLogin and to CheckAccountAndUpdateLocalSettings.
            set { m_senderEmail = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [automatic close].
        /// </summary>
        /// <value><c>true</c> if [automatic close]; otherwise, <c>false</c>.</value>
        public bool AutoClose
        {
            get { return m_autoClose; }

            set 
            { 
                m_autoClose = value;
                // While auto-closing, the user cannot press Close/Cancel, and the dialog ends
                // itself in RunWorkerCompleted.
                btnClose.Enabled = !m_autoClose;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is account valid.
        /// </summary>
        /// <value><c>true</c> if this instance is account valid; otherwise, <c>false</c>.</value>
        public bool IsAccountValid
        {
            // Becomes true only when ProgressChanged receives Pass. It stays false on failure,
            // cancellation or an exception, so callers must read this rather than DialogResult.
            get { return m_isAccountValid; }
        }


        #region Event Handler Therads

        /// <summary>
        /// Handles the Load event of the CheckCredentials control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void CheckCredentials_Load(object sender, EventArgs e)
        {
            listBoxEnabledFeatures.Items.Clear();
            // Starts the check as soon as the form loads, so the properties must be set before the
            // form is shown.
            checkApiWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Handles the Click event of the btnClose control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // CancelAsync only raises CancellationPending. DoWork checks it before showing the
            // account chooser, before the settings check and after fetching features. The button's
            // DialogResult of Cancel also ends a modal ShowDialog.
            checkApiWorker.CancelAsync();
        }

        /// <summary>
        /// Handles the ProgressChanged event of the checkApiWorker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.ProgressChangedEventArgs"/> instance containing the event data.</param>
        private void checkApiWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The worker sends only 10, 20, 40, 50 and 99, so the bar jumps between these values.
            progressBar.Value = e.ProgressPercentage;

            // UserState arrives boxed as the object passed to ReportProgress and is cast back
            // here.
            switch ((UserState)e.UserState)
            {
                case UserState.Connecting:
                    lblStatus.Text = Properties.Resources.CheckCredentialsDialog_UserStateConnecting;
                    break;
                case UserState.LookupAccount:
                    lblStatus.Text = Properties.Resources.CheckCredentialsDialog_UserStateLookupAccount;
                    break;
                case UserState.AccountLookedUp:
                    if (OnAccountLookedUp != null)
                    {
                        // Copies the delegate to a local before invoking it, then pumps pending
                        // window messages so any UI changes made by subscribers are processed
                        // before this handler returns.
                        AccountLookedUpEventHandler accountLookedUp = OnAccountLookedUp;
                        if (accountLookedUp != null)
                        {
                            accountLookedUp(this, new EventArgs());
                        }
                        Application.DoEvents();
                    }
                    break;
                case UserState.CheckAccountSettings:
                    lblStatus.Text = Properties.Resources.CheckCredentialsDialog_UserStateCheckAccountSettings;
                    break;
                case UserState.Pass:
                    lblStatus.Text = Properties.Resources.CheckCredentialsDialog_UserStatePass;
                    // This is the only place the valid flag is set.
                    m_isAccountValid = true;
                    break;
                case UserState.Fail:
                    lblStatus.Text = Properties.Resources.CheckCredentialsDialog_UserStateFail;
                    // A Fail with no message, such as a declined account chooser or an unmatched
                    // SOAP fault, keeps the progress bar and changes only the status text. With a
                    // message, the label replaces the bar in the same area.
                    if (!string.IsNullOrEmpty(m_errorMessage))
                    {
                        lblMessage.Text = m_errorMessage;
                        progressBar.Visible = false;
                        lblMessage.Visible = true;
                    }
                    break;
                case UserState.Offline:
                    lblStatus.Text = Properties.Resources.CheckCredentialsDialog_UserStateOffline;
                    break;
                case UserState.WrongTime:
                    lblStatus.Text = Properties.Resources.CheckCredentialsDialog_UserStateWrongTime;
                    break;
                case UserState.BadApiHost:
                    lblStatus.Text = Properties.Resources.CheckCredentialsDialog_UserStateNameResolution;
                    break;
                case UserState.BadApiHost2:
                    lblStatus.Text = Properties.Resources.CheckCredentialsDialog_UserStateBadHost;
                    break;
                case UserState.NoPermissions:
                    // Uses the same status text as Fail. The message comes from
                    // CheckAccountAndUpdateLocalSettings or from the fixed permissions text set in
                    // the SOAP handler.
                    lblStatus.Text = Properties.Resources.CheckCredentialsDialog_UserStateFail;
                    if (!string.IsNullOrEmpty(m_errorMessage))
                    {
                        lblMessage.Text = m_errorMessage;
                        progressBar.Visible = false;
                        lblMessage.Visible = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Handles the RunWorkerCompleted event of the checkApiWorker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
        private void checkApiWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
                // Runs on the UI thread after DoWork returns, is cancelled, or throws an exception
                // the worker does not catch. The button becomes a plain Close because no work is
                // left.
                btnClose.Text = Properties.Resources.CheckCredentialsDialog_ButtonClose;

                listBoxEnabledFeatures.Items.Clear();
                // DoWork resets the array to empty first, so this adds nothing when the check
                // stopped before the feature list was fetched.
                listBoxEnabledFeatures.Items.AddRange(m_enabledFeaturesSet);
            // A FormatException is not caught in DoWork and arrives here as e.Error. If the user
            // confirms, the resource link is opened and the application exits. Other errors in
            // e.Error are not shown by this handler.
            if (e.Error is FormatException && MessageBox.Show(Properties.Resources.BraroRia_AccountCheckRegionalSettingsError, Application.ProductName, MessageBoxButtons.OKCancel) == DialogResult.OK) {
                System.Diagnostics.Process.Start(Properties.Resources.BraroRia_AccountCheckRegionalSettingsErrorKB);
                Application.Exit();
            }
                if (m_autoClose)
                {
                    // Pauses half a second on the UI thread so the final status is visible.
                    // DialogResult is OK even when the check failed.
                    System.Threading.Thread.Sleep(500);
                    DialogResult = DialogResult.OK;
                    Close();
                }
        }

        /// <summary>
        /// Handles the DoWork event of the checkApiWorker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
        private void checkApiWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            
            BackgroundWorker worker = sender as BackgroundWorker;
            // Reset before any work so RunWorkerCompleted always has a non-null array to add, even
            // after an early return or exception.
            m_enabledFeaturesSet = new string[]{};
                
                try
                {
                    // Both stages are reported right away, before the blocking login call.
                    worker.ReportProgress(10, UserState.Connecting);
                    worker.ReportProgress(20, UserState.LookupAccount);

                    // Blocking service call on the worker thread. SoapException and WebException
                    // from here or later calls are mapped in the catch blocks below.
                    m_loginResult = AccountSettings.GetAccountsForLogin(m_senderEmail, m_password);
                    if (m_loginResult.Success)
                    {
                        // A successful login with no accounts counts as failure. The message is
                        // built from the resource format and the server's authentication message.
                        if (m_loginResult.Accounts.Length == 0)
                        {

                            m_errorMessage = string.Format(
                                                    Properties.Resources.CheckCredentialsDialog_NoUsersForAccount,
                                                    m_loginResult.AuthenticationMessage);
                            worker.ReportProgress(99, UserState.Fail);
                            return;
                        }
                        // With exactly one account it is taken directly, and any preset SenderName
                        // or AccountName is ignored and overwritten.
                        if (m_loginResult.Accounts.Length == 1)
                        {
                            var acc = m_loginResult.Accounts[0];
                            m_senderName = acc.UserName;
                            m_accountId = acc.AccountID;
                            m_accountName = acc.AccountName;
                            m_userId = acc.UserID;
                            worker.ReportProgress(40, UserState.AccountLookedUp);
                        }
                        else
                        {
                            //more that one account
                            bool found = false;
                            // The first pass over several accounts needs both the user name and
                            // the account name to equal the preset values. String.Equals is
                            // ordinal and case-sensitive.
                            foreach (var acc in m_loginResult.Accounts)
                            {
                                if (acc.UserName.Equals(m_senderName) && acc.AccountName.Equals(m_accountName))
                                {
                                    found = true;
                                    m_senderName = acc.UserName;
                                    m_accountId = acc.AccountID;
                                    m_accountName = acc.AccountName;
                                    m_userId = acc.UserID;
                                    worker.ReportProgress(40, UserState.AccountLookedUp);
                                    break;
                                }
                            }

                            if (!found)
                            {
                                // The second pass uses the user name alone, and only if exactly
                                // one account has it. Example: accounts Ann/A, Ann/B, Bob/A with
                                // preset Bob/C; the first pass fails, Bob occurs once, so Bob/A is
                                // taken. With preset Ann/C, Ann occurs twice and this pass picks
                                // nothing.
                                int cnt = 0;
                                foreach (var acc in m_loginResult.Accounts)
                                {
                                    if (acc.UserName.Equals(m_senderName))
                                        cnt++;
                                }
                                if (cnt == 1)
                                {
                                    foreach (var acc in m_loginResult.Accounts)
                                    {
                                        if (acc.UserName.Equals(m_senderName))
                                        {
                                            found = true;
                                            m_senderName = acc.UserName;
                                            m_accountId = acc.AccountID;
                                            m_accountName = acc.AccountName;
                                            m_userId = acc.UserID;
                                            worker.ReportProgress(40, UserState.AccountLookedUp);
                                            break;
                                        }
                                    }
                                }
                            }

                            if (!found)
                            {
                                // The third pass uses the account name alone, again only on a
                                // unique match. With accounts Ann/A, Ann/B, Bob/A and preset
                                // Ann/B, the first pass already matched. With preset Cy/B, B is
                                // unique, so Ann/B is taken with its own user name.
                                int cnt = 0;
                                foreach (var acc in m_loginResult.Accounts)
                                {
                                    if (acc.AccountName.Equals(m_accountName))
                                        cnt++;
                                }
                                if (cnt == 1)
                                {
                                    foreach (var acc in m_loginResult.Accounts)
                                    {
                                        if (acc.AccountName.Equals(m_accountName))
                                        {
                                            found = true;
                                            m_senderName = acc.UserName;
                                            m_accountId = acc.AccountID;
                                            m_accountName = acc.AccountName;
                                            m_userId = acc.UserID;
                                            worker.ReportProgress(40, UserState.AccountLookedUp);
                                            break;
                                        }
                                    }
                                }
                            }

                            if (!found)
                            {
                                // Checked before the modal chooser opens so a cancelled check does
                                // not prompt the user.
                                if (worker.CancellationPending)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                // Blocks the worker until the user closes the chooser. On OK the
                                // chooser has already written the four account fields.
                                if (SelectAccount(m_loginResult.Accounts))
                                {
                                    worker.ReportProgress(40, UserState.AccountLookedUp);
                                }
                                else
                                {
                                    // Not Proceed Progress status;
                                    worker.ReportProgress(99, UserState.Fail);
                                    return;
                                }
                            }
                                
                        }

                        // Cancellation checkpoint between account selection and the slower
                        // settings calls.
                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                        worker.ReportProgress(50, UserState.CheckAccountSettings);
                        
                        // reset user conditional parser fields as errored.
                        DocuSign.BraroRia.Controls.Tagger.UnsetCredentialsError();
                        // Uses the user id and account id just selected and replaces the empty
                        // array that the completed handler will show.
                        m_enabledFeaturesSet = AccountSettings.GetAccountMembershipFeaturesList(m_userId, m_password, m_accountId);
                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }

                        // The out argument overwrites m_errorMessage. Only Invalid leads to
                        // NoPermissions, and any other result is reported as Pass.
                        if (AccountSettings.AccountCheckResult.Invalid == AccountSettings.CheckAccountAndUpdateLocalSettings(m_senderEmail, m_userId, m_password, m_accountId, out m_errorMessage))
                        {
                            worker.ReportProgress(99, UserState.NoPermissions);
                            return;
                        }
                        worker.ReportProgress(99, UserState.Pass);
                    }
                    else
                    {
                        // Login rejected: the server's authentication message becomes the text
                        // shown under Fail.
                        m_errorMessage = m_loginResult.AuthenticationMessage;
                        worker.ReportProgress(99, UserState.Fail);
                        return;
                    }
                }
                catch (System.Web.Services.Protocols.SoapException ex)
                {
                    // These two exact SOAP fault messages are reported as WrongTime, with no error
                    // message set.
                    if (ex.Message == "Message Expired" || ex.Message == "An error was discovered processing the <Security> header")
                    {
                       worker.ReportProgress(99, UserState.WrongTime);
                    }
                    else if (ex.Message.Contains("This User lacks sufficient permissions."))
                    {
                        // Matched as a substring anywhere in the fault message. The shown text is
                        // then replaced by the fixed sentence so NoPermissions displays it.
                        m_errorMessage = "This User lacks sufficient permissions.";
                        worker.ReportProgress(99, UserState.NoPermissions);
                    }
                    else
                    {
                        // Any other SOAP fault reports Fail without setting a message, so
                        // lblMessage appears only if an earlier step left one.
                        worker.ReportProgress(99, UserState.Fail);
                    }
                }
                catch (WebException ex)
                {
                    // DNS failure maps to BadApiHost, a 404 in the message text to BadApiHost2,
                    // and every other WebException to Offline. Exceptions of other types leave
                    // DoWork and reach RunWorkerCompleted as e.Error.
                    if (ex.Status == WebExceptionStatus.NameResolutionFailure)
                    {
                        worker.ReportProgress(99, UserState.BadApiHost);
                    }
                    else if (ex.Message != null && ex.Message.Contains("HTTP status 404"))
                    {
                        worker.ReportProgress(99, UserState.BadApiHost2);
                    }
                    else
                    {
                        worker.ReportProgress(99, UserState.Offline);
                    }
                }
        }

        /// <summary>
        /// Selects the account.
        /// </summary>
        /// <param name="accounts">The accounts.</param>
        /// <returns><c>true</c> if an account was selected, <c>false</c> otherwise.</returns>
        private bool SelectAccount(DocuSignCredentialApi.ArrayOfAccountAccount [] accounts)
        {
            // Called from the worker thread. Control.Invoke runs the chooser on the UI thread and
            // waits for it, and the boxed return value is unboxed to bool.
            return (bool)Invoke(new SelectAccountDelegate(_selectAccount), new object[] { accounts });
        }

        /// <summary>
        /// Selects the account.
        /// </summary>
        /// <param name="accounts">The accounts.</param>
        /// <returns><c>true</c> if OK pressed, <c>false</c> otherwise.</returns>
        private bool _selectAccount(DocuSignCredentialApi.ArrayOfAccountAccount [] accounts)
        {
            // Modal chooser owned by this dialog. Only OK copies the selected account into the
            // four fields the worker reads next; any other result leaves them unchanged.
            var dlg = new ConfirmIdentityDialog(accounts);
            if (DialogResult.OK == dlg.ShowDialog(this))
            {
                m_senderName = dlg.SelectedAccount.UserName;
                m_accountId = dlg.SelectedAccount.AccountID;
                m_userId = dlg.SelectedAccount.UserID;
                m_accountName = dlg.SelectedAccount.AccountName;
                return true;
            }
            return false;
        }

        #endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when one exists, then lets the base Form dispose its
            // child controls.
            if (disposing && (components != null)) 
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.checkApiWorker = new System.ComponentModel.BackgroundWorker();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.progressLabel = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listBoxEnabledFeatures = new System.Windows.Forms.ListBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkApiWorker
            // 
            this.checkApiWorker.WorkerReportsProgress = true;
            this.checkApiWorker.WorkerSupportsCancellation = true;
            this.checkApiWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.checkApiWorker_DoWork);
            this.checkApiWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.checkApiWorker_RunWorkerCompleted);
            this.checkApiWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.checkApiWorker_ProgressChanged);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(23, 71);
            this.progressBar.Margin = new System.Windows.Forms.Padding(2);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(247, 19);
            this.progressBar.TabIndex = 0;
            this.progressBar.Value = 10;
            // 
            // progressLabel
            // 
            this.progressLabel.AutoSize = true;
            this.progressLabel.Location = new System.Drawing.Point(70, 20);
            this.progressLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Size = new System.Drawing.Size(153, 13);
            this.progressLabel.TabIndex = 1;
            this.progressLabel.Text = "Checking your API Credentials:";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(117, 2);
            this.btnClose.Margin = new System.Windows.Forms.Padding(2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(56, 19);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Cancel";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(15, 46);
            this.lblStatus.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(263, 13);
            this.lblStatus.TabIndex = 3;
            this.lblStatus.Text = "Initializing...";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listBoxEnabledFeatures);
            this.groupBox1.Location = new System.Drawing.Point(17, 112);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(259, 108);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Enabled Features:";
            // 
            // listBoxEnabledFeatures
            // 
            this.listBoxEnabledFeatures.FormattingEnabled = true;
            this.listBoxEnabledFeatures.Location = new System.Drawing.Point(6, 19);
            this.listBoxEnabledFeatures.Name = "listBoxEnabledFeatures";
            this.listBoxEnabledFeatures.Size = new System.Drawing.Size(247, 82);
            this.listBoxEnabledFeatures.TabIndex = 0;
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(20, 67);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(258, 38);
            this.lblMessage.TabIndex = 5;
            this.lblMessage.Text = "lblMessage";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblMessage.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 227);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(294, 30);
            this.panel1.TabIndex = 6;
            // 
            // CheckCredentialsDialog
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(294, 257);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.progressLabel);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblMessage);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CheckCredentialsDialog";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Check API Credentials";
            this.Load += new System.EventHandler(this.CheckCredentials_Load);
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// The background worker.
        /// </summary>
        private BackgroundWorker checkApiWorker;
        /// <summary>
        /// The container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The progress bar.
        /// </summary>
        private ProgressBar progressBar;
        /// <summary>
        /// The progress label
        /// </summary>
        private Label progressLabel;
        /// <summary>
        /// The button close
        /// </summary>
        private Button btnClose;
        /// <summary>
        /// The label status
        /// </summary>
        private Label lblStatus;
        /// <summary>
        /// The group box1
        /// </summary>
        private GroupBox groupBox1;
        /// <summary>
        /// The list box enabled features
        /// </summary>
        private ListBox listBoxEnabledFeatures;
        /// <summary>
        /// The label message
        /// </summary>
        private Label lblMessage;
        /// <summary>
        /// Bottom-docked strip that holds btnClose.
        /// </summary>
        private Panel panel1;

    }
}
