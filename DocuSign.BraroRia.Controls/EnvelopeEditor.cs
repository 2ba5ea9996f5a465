namespace DocuSign.BraroRia.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DocuSign.BraroRia.Common;
    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
    using Microsoft.Practices.EnterpriseLibrary.Logging;
    using System.IO;
    using System.Security.Permissions;

    /// <summary>
    /// The envelope editor window, which contains the tagger control.
    /// </summary>
    public partial class EnvelopeEditor : Form
    {
        /// <summary>
        /// To be implemented by the caller to handle the window closing
        /// </summary>
        /// <param name="envelopeTemplate">The envelope or template</param>
        public delegate void WindowClosed(object envelopeTemplate);

        /// <summary>
        /// The envelope to open
        /// </summary>
        private Envelope m_envelope;

        /// <summary>
        /// The template to open
        /// </summary>
        private Template m_template;

        /// <summary>
        /// Called when the window has closed.
        /// </summary>
        private WindowClosed m_windowClosed;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnvelopeEditor" /> class.
        /// </summary>
        [EnvironmentPermissionAttribute(SecurityAction.LinkDemand, Unrestricted = true)]
        private EnvelopeEditor()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnvelopeEditor" /> class.
        /// </summary>
        /// <param name="envelope">The envelope to edit.</param>
        [EnvironmentPermissionAttribute(SecurityAction.LinkDemand, Unrestricted = true)]
        public EnvelopeEditor(Envelope envelope, WindowClosed windowClosed)
        {
            this.InitializeComponent();
            this.Icon = DocuSign.BraroRia.Controls.Properties.Resources.ICO_Envelope;
            this.m_envelope = envelope;
            // The envelope must not be null. Its dirty flag drives the Save menus.
            this.m_envelope.OnDirtyChanged += new DirtyChangedEventHandler(this.OnDirtyChanged);
            this.SetTitleText();
            m_windowClosed = windowClosed;
            tsmiTemplateProperties.Visible = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnvelopeEditor" /> class.
        /// </summary>
        /// <param name="template">The template to edit.</param>
        [EnvironmentPermissionAttribute(SecurityAction.LinkDemand, Unrestricted = true)]
        public EnvelopeEditor(Template template, WindowClosed windowClosed)
        {
            this.InitializeComponent();
            this.m_template = template;
            // The template must not be null. Its dirty flag drives the Save menus.
            this.m_template.OnDirtyChanged += new DirtyChangedEventHandler(this.OnDirtyChanged);
            this.Icon = DocuSign.BraroRia.Controls.Properties.Resources.ICO_PreTagged;
            this.SetTitleText();
            // Templates cannot be sent, so Send and its separator are hidden.
            this.tsmiSend.Visible = false;
            this.tsSendSeperator.Visible = false;
            m_windowClosed = windowClosed;
            tsmiEnvelopeProperties.Visible = false;
        }

        #region Event Handlers

        /// <summary>
        /// Handles the Load event of the EnvelopeEditor control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void EnvelopeEditor_Load(object sender, EventArgs e)
        {
            bool loaded = false;
            try
            {
                Logger.Write("In EnvelopeEditor_Load.", LogCategories.UI.ToString(), 4);
                bool autoRecognize = true;
                if (m_envelope != null)
                {
                    try
                    {
                        // Auto recognition is turned off when IsParentFolder reports a match
                        // between the envelope directory and the sent items folder. If that check
                        // throws, auto recognition stays on.
                        autoRecognize = !DocuSignFile.IsParentFolder(new DirectoryInfo(m_envelope.Directory), new DirectoryInfo(Preferences.SentItemsFolder));
                    }
                    catch { }
                }
                // Data is loaded before the password prompt, so cancelling the prompt leaves the
                // template open but read-only rather than closing the window.
                LoadData(autoRecognize);

                // See if we need to prompt for a template password
                if (m_template != null && !string.IsNullOrEmpty(m_template.Password))
                {
                    // Any result other than OK, including closing the dialog, locks the editor.
                    if (new TemplatePasswordDialog(m_template).ShowDialog(this) != DialogResult.OK)
                    {
                        tagger1.ReadOnly = true;
                        this.Icon = DocuSign.BraroRia.Controls.Properties.Resources.ICO_Security;
                    }
                }

                // For a template opened from the temporary web templates folder the lock works out
                // as follows. With ReadWrite permission it is never locked. With ReadOnly it is
                // locked only when the template is shared. With any other permission value it is
                // always locked. The folder test uses object.Equals, which for two strings is an
                // exact, case-sensitive match.
                if (m_template != null && object.Equals(m_template.Directory, Preferences.TemporaryWebTemplatesFolder))
                {
                    if (Preferences.ServerSideTemplatesPermission != ServerSideTemplatesPermissionType.ReadOnly || m_template.Shared)
                    {
                        if ((Preferences.ServerSideTemplatesPermission != ServerSideTemplatesPermissionType.ReadWrite))
                        {
                            tagger1.ReadOnly = true;
                            this.Icon = DocuSign.BraroRia.Controls.Properties.Resources.ICO_Security;
                        }
                    }
                }
                // This subscribes only after a successful load, so a window that fails to open
                // never receives command lines.
                CommandLineBroadcast.Instance.CommandLinePassed += new CommandLinePassedEventHandler(OnCommandLine);
                loaded = true;
            }
            catch (Exception ex)
            {
                Logger.Write("Load envelope failed: " + ex.ToString(), LogCategories.UI.ToString(), 2);
            }
            // A failed load shows the error and closes the window from inside Load.
            if (loaded == false)
            {
                MessageBox.Show(this, Properties.Resources.EnvEditor_CannotOpen, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Handles the Activated event of the EnvelopeEditor control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void EnvelopeEditor_Activated(object sender, EventArgs e)
        {
            Logger.Write("In EnvelopeEditor_Activated.  Taking priority of the command line execution", LogCategories.UI.ToString(), 3, 10);
            // ProcessCommandLine ignores arguments unless this window holds priority, so the most
            // recently activated editor receives the files.
            CommandLineBroadcast.Instance.TakePriority(this);
        }

        /// <summary>
        /// Handles the Shown event of the EnvelopeEditor control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void EnvelopeEditor_Shown(object sender, EventArgs e)
        {
            // The conditions are evaluated in order, so ParseBulkFile runs only for a bulk
            // envelope that has no parsed envelopes yet. A nonzero result is treated as an error
            // and its text is shown. This runs in Shown so the warning appears over the visible
            // window.
            if (m_envelope != null && m_envelope.ContainsBulkRecipient && m_envelope.NumberBulkRecipientEnvelopes == 0 && m_envelope.ParseBulkFile() != 0)
            {
                MessageBox.Show(this, m_envelope.BulkErrorString, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Handles the FormClosing event of the EnvelopeEditor control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="FormClosingEventArgs" /> instance containing the event data.</param>
        private void EnvelopeEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                Logger.Write("In EnvelopeEditor_FormClosing", LogCategories.UI.ToString(), 3, 11);
                // The document is dirty, ask whether to save it
                if (tsmiFileSave.Enabled  && !tagger1.ReadOnly )
                {
                    DialogResult dr = MessageBox.Show(this, Properties.Resources.EnvEditor_SaveChanges, Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (dr == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                    }
                    else if (dr != DialogResult.No)
                    {
                        // Yes saves first, and a failed save keeps the window open.
                        if (!tagger1.SaveData())
                        {
                            e.Cancel = true;
                        }
                    }
                }
                if (!e.Cancel)
                {
                    // Cleanup runs only when the close is going ahead.
                    tagger1.StopRenderingPages();

                    // We won't release the lock forever, since we'll wait for another document open later
                    // But at this point, we need to let command lines from Outlook go through again.
                    CommandLineBroadcast.Instance.ReleasePriority(this);
                    // Removing with a new delegate works because delegates compare equal when
                    // their target and method match.
                    CommandLineBroadcast.Instance.CommandLinePassed -= new CommandLinePassedEventHandler(OnCommandLine);
                }
            }
            catch (Exception ex)
            {
                // Any exception keeps the window open. HandleException returns true when the
                // policy asks for a rethrow.
                e.Cancel = true;
                bool rethrow = ExceptionPolicy.HandleException(ex, "UI Policy");
                if (rethrow)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Handles Click event of the menus.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void Menu_Click(object sender, EventArgs e)
        {
            try
            {
                if (sender == tsmiFileSave)
                {
                    tagger1.SaveData();
                }
                else if (sender == tsmiFileClose)
                {
                    this.Close();
                }
                else if (sender == tsmiFileSaveAndNew)
                {
                    // Save and New does nothing unless there are unsaved changes.
                    if ((tsmiFileSave.Enabled))
                    {
                        DialogResult currentResult = MessageBox.Show(this, Properties.Resources.EnvEditor_SaveChanges, Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        switch (currentResult)
                        {
                            case DialogResult.Cancel:
                                break;
                            // Yes and No both fall through to here. Yes saves first and abandons
                            // the whole action if the save fails.
                            case DialogResult.No:
                            default:
                                if (currentResult == DialogResult.Yes)
                                {
                                    if (!tagger1.SaveData())
                                    {
                                        break;
                                    }
                                }
                                // The replacement object keeps only the directory of the old one.
                                if (m_envelope != null)
                                {
                                    string directory = m_envelope.Directory;
                                    this.m_envelope.OnDirtyChanged -= new DirtyChangedEventHandler(this.OnDirtyChanged);
                                    this.m_envelope = new Envelope();
                                    this.m_envelope.Directory = directory;
                                    this.m_envelope.OnDirtyChanged += new DirtyChangedEventHandler(this.OnDirtyChanged);
                                }
                                else
                                {
                                    string directory = m_template.Directory;
                                    this.m_template.OnDirtyChanged -= new DirtyChangedEventHandler(this.OnDirtyChanged);
                                    this.m_template = new Template();
                                    this.m_template.Directory = directory;
                                    this.m_template.OnDirtyChanged += new DirtyChangedEventHandler(this.OnDirtyChanged);
                                }
                                LoadData(false);
                                break;
                        }
                    }
                }
                else if (sender == this.tsmiSend)
                {
                    // A successful send closes the window with OK. A failed send leaves it open.
                    if (this.tagger1.Send())
                    {
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
                else if (sender == tsmiAddDocument)
                {
                    tagger1.AddDocument();
                }
                else if (sender == tsmiManageDocuments)
                {
                    tagger1.ManageEnvelope(false);
                }
                else if (sender == tsmiTemplateProperties)
                {
                    tagger1.ManageEnvelope(false);
                }
                else if (sender == tsmiEnvelopeProperties)
                {
                    tagger1.ManageEnvelope(false);
                }
                else if (sender == tsmiAddRecipient)
                {
                    tagger1.AddRecipient();
                }
                else if (sender == tsmiManageRecipients)
                {
                    tagger1.ManageEnvelope(true);
                }
                else if (sender == tsmiViewProperties)
                {
                    // The dialog receives a tab only when exactly one is selected, otherwise null.
                    tagger1.ShowTabPropertiesDialog(tagger1.SelectedTabs.Count == 1 ? tagger1.SelectedTabs[0] : null);
                }
                else if (sender == tsmiEditCut)
                {
                    tagger1.CutSelectedTabs();
                }
                else if (sender == tsmiEditCopy)
                {
                    tagger1.CopySelectedTabs();
                }
                else if (sender == tsmiEditPaste)
                {
                    tagger1.PasteTabs();
                }
                else if (sender == tsmiDelete)
                {
                    tagger1.DeleteSelectedTabs(true);
                }
                else if (sender == tsmiDeleteMatchBox)
                {
                    tagger1.DeleteSelectedMatchBox();
                }
                else if (sender == tsmiHelpHelp)
                {
                    Helper.ShowHelp();
                }
                else
                {
                    // This is reached by any wired item without a branch above, such as
                    // tsmiViewTabUsage.
                    ValidationErrorDialog.ShowValidationMessage(this, "Not implemented.");
                }

                // Menu text and enabled states are refreshed after every command that completes
                // without an exception.
                SetState();

            }
            catch (IOException ioException)
            {
                // I/O failures are shown directly to the user. All other exceptions are logged and
                // passed to the UI policy.
                MessageBox.Show(string.Format("{0} {1}", Properties.Resources.UnableToCompleteOperation, ioException.Message), Application.ProductName);
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString(), LogCategories.UI.ToString(), 2);
                bool rethrow = ExceptionPolicy.HandleException(ex, "UI Policy");
                if (rethrow)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Loads the envelope or template data.
        /// </summary>
        /// <param name="autoRecognize">Whether to automatically guess tab locations.</param>
        private void LoadData(bool autoRecognize)
        {
            // The envelope takes precedence whenever it is set. Templates ignore autoRecognize.
            if (m_envelope != null)
            {
                this.tagger1.LoadEnvelope(m_envelope, autoRecognize);
            }
            else
            {
                this.tagger1.LoadTemplate(m_template);
            }
        }

        /// <summary>
        /// Sets the title text.
        /// </summary>
        private void SetTitleText()
        {
            // For example, an envelope with an empty subject gets the envelope title resource,
            // then " - ", then the untitled resource.
            string name = string.Empty;
            if (m_envelope != null)
            {
                name =  Properties.Resources.EnvEditor_EnvelopeTitle + " - ";
                name += string.IsNullOrEmpty(m_envelope.Subject) ? Properties.Resources.EnvEditor_Untitled : m_envelope.Subject;
            }
            else
            {
                name =  Properties.Resources.EnvEditor_Template + " - ";
                name += string.IsNullOrEmpty(m_template.Name) ? Properties.Resources.EnvEditor_Untitled : m_template.Name;
            }
            this.Text = name;
        }

        /// <summary>
        /// Called when [dirty changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="dirty">True if dirty.</param>
        private void OnDirtyChanged(object sender, bool dirty)
        {
            // The title is refreshed only when the data becomes clean, because a save may have
            // changed the subject or name.
            tsmiFileSave.Enabled = dirty;
            tsmiFileSaveAndNew.Enabled = dirty;
            if (!dirty)
            {
                SetTitleText();
            }
        }

        /// <summary>
        /// Handles the OnSetState event of the tagger1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void tagger1_OnSetState(object sender, EventArgs e)
        {
            SetState();
        }

        /// <summary>
        /// Sets the state of navigation and save buttons.
        /// </summary>
        private void SetState()
        {
            // Menu text and state follow the selection count. With 0 selected the items are
            // disabled, with 1 the text is singular, and with 2 or more it is plural.
            bool hasSelection = tagger1.SelectedTabs.Count > 0;
            bool hasMultipleSelection = tagger1.SelectedTabs.Count > 1;

            tsmiDelete.Text = hasMultipleSelection ? Properties.Resources.EnvelopeEditor_DeleteTabs : Properties.Resources.EnvelopeEditor_DeleteTab;
            tsmiDelete.Enabled = hasSelection;
            // Delete and Delete Match Box are never shown together. IdrRegionsMode picks one of
            // them.
            tsmiDelete.Visible = !tagger1.IdrRegionsMode;

            tsmiDeleteMatchBox.Enabled = tagger1.SelectedMatchBox != null;
            tsmiDeleteMatchBox.Visible = tagger1.IdrRegionsMode;

            tsmiEditCut.Text =  hasMultipleSelection ? Properties.Resources.EnvelopeEditor_CutTabs : Properties.Resources.EnvelopeEditor_CutTab;
            tsmiEditCut.Enabled = hasSelection;

            tsmiEditCopy.Text = hasMultipleSelection ? Properties.Resources.EnvelopeEditor_CopyTabs : Properties.Resources.EnvelopeEditor_CopyTab;
            tsmiEditCopy.Enabled = hasSelection;

            // Paste follows the clipboard count in the same way as the selection: 0 disables it,
            // and more than 1 makes the text plural.
            tsmiEditPaste.Text = tagger1.TabsClipboard.Count > 1 ? Properties.Resources.EnvelopeEditor_PasteTabs : Properties.Resources.EnvelopeEditor_PasteTab;
            tsmiEditPaste.Enabled = tagger1.TabsClipboard.Count > 0;

            tsmiViewProperties.Enabled = tagger1.SelectedTabs.Count == 1;
        }

        /// <summary>
        /// Processes the command line.
        /// </summary>
        /// <param name="args">The args.</param>
        /// <remarks>This method accepts an arbitrary array of PDF file paths, and adds
        /// them to the current session.</remarks>
        private void ProcessCommandLine(string[] args)
        {
            // Windows without priority drop the command line silently.
            if (!CommandLineBroadcast.Instance.HasPriority(this))
            {
                return;
            }

            // Make sure we are brought to the foreground
            CommandLineBroadcast.SetForegroundWindow(this.Handle);

            if (args.Length > 0)
            {
                foreach (string file in args)
                {
                    // Files without an extension are skipped. The extension is trimmed and
                    // lowercased, so ".PDF " matches. Extensions other than .pdf and .tmp are
                    // ignored.
                    if (Path.HasExtension(file))
                    {
                        switch (Path.GetExtension(file).Trim().ToLower())
                        {
                            case ".pdf":
                                ProcessPdf(file, false);
                                break;
                            // A .tmp file is loaded as a PDF that takes its title from the PDF,
                            // then deleted. This includes the case where the user declines to
                            // replace the document. If ProcessPdf throws, the file is left in
                            // place.
                            case ".tmp":
                                ProcessPdf(file, true);
                                File.Delete(file);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Process a PDF file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="usePDFTitle">if set to <c>true</c> [use PDF title].</param>
        private void ProcessPdf(string filePath, bool usePDFTitle)
        {
            FileInfo fileInfo = new FileInfo(filePath);
            // A path that does not exist is ignored without a message.
            if (fileInfo.Exists)
            {
                if (m_envelope != null)
                {
                    m_envelope.Documents.Add(fileInfo, usePDFTitle);
                }
                else
                {
                    // A template holds one document. The new one takes the old Id so that it
                    // replaces the existing document in place.
                    Document document = new Document(m_template, Guid.NewGuid(), fileInfo, usePDFTitle);
                    if (m_template.Document != null)
                    {
                        document.Id = m_template.Document.Id;
                        // The confirmation text depends on whether the new document can display
                        // the existing tabs. Answering No keeps the current document.
                        if (!m_template.CanDocumentDisplayTabs(document) &&
                            DialogResult.No == MessageBox.Show(this, Properties.Resources.EnvEditor_ReplaceDocTabsOff, Application.ProductName, MessageBoxButtons.YesNo))
                        {
                            return;
                        }
                        if (m_template.CanDocumentDisplayTabs(document) &&
                            DialogResult.No == MessageBox.Show(this, Properties.Resources.EnvEditor_ReplaceDoc, Application.ProductName, MessageBoxButtons.YesNo))
                        {
                            return;
                        }
                    }
                    m_template.Document = document;
                }
                // The data is reloaded with auto recognition on after any document is added or
                // replaced.
                LoadData(true);
            }
        }

        /// <summary>
        /// Handles receiving a command line, e.g. from Outlook or when opening from Windows.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CommandLineEventArgs"/> instance containing the event data.</param>
        private void OnCommandLine(object sender, CommandLineEventArgs e)
        {
            Logger.Write(string.Format("In OnCommandLine of object {0}", this.ToString()), LogCategories.UI.ToString(), 3, 12);
            // The event may be raised on another thread. Invoke blocks until this method runs
            // again on the UI thread.
            if (this.InvokeRequired)
            {
                Logger.Write("Got a call on a different thread, need to call Invoke of OnCommandLine", LogCategories.UI.ToString(), 3);
                this.Invoke(new CommandLinePassedEventHandler(OnCommandLine), new object[] { sender, e });
            }
            else
            {
                Logger.Write("Got a call on the same thread, need to call Invoke of OnCommandLine", LogCategories.UI.ToString(), 3);
                ProcessCommandLine(e.CommandLine);
            }
        }

        /// <summary>
        /// Handles the FormClosed event of the EnvelopeEditor control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="FormClosedEventArgs"/> instance containing the event data.</param>
        private void EnvelopeEditor_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The callback receives whichever object is current, which after Save and New is the
            // replacement object.
            if (this.m_envelope != null)
            {
                if (this.m_windowClosed != null)
                {
                    this.m_windowClosed(this.m_envelope);
                }
            }
            else
            {
                if (this.m_windowClosed != null)
                {
                    this.m_windowClosed(this.m_template);
                }
            }
        }

        #endregion

    }
}
