/*
 * Edits one envelope or one template at a time: its pages, its recipients and the tabs each
 * recipient fills in. LoadEnvelope or LoadTemplate must run first, because most members read
 * m_envelope or m_template without checking. LoadData then fills the header, palette, recipient
 * tiles and both page views under the m_loading flag, which keeps change handlers from writing
 * back and delays SetState. User actions from the palette, tool bar and context menus change the
 * model's tab and recipient collections, redraw the page views and call SetState, which refreshes
 * the tool bar and raises OnSetState. The credentials error and the tab clipboard are static, so
 * every open tagger shares them.
 */
namespace DocuSign.BraroRia.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using DocuSign.BraroRia.Common;
    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
    using Microsoft.Practices.EnterpriseLibrary.Logging;
    using DocuSignApi = DocuSign.BraroRia.Common.DocuSignApi;

    /// <summary>
    /// The document tagger: the pages of an envelope or template, its recipients and the palette
    /// of tabs that are dragged onto the pages.
    /// </summary>
    public partial class Tagger : UserControl
    {
        private IContainer components;
        private Panel pnlRight;
        private SplitContainer splitContainerRight;
        private Panel pnlRecipientsContainer;
        private Panel pnlRecipients;
        private Panel pnlTabsContainer;
        private Label lblDragDropHint;
        private TreeView tvTabs;
        private ImageList imageList1;
        private ToolTip addDocToolTip;
        private ToolStrip toolStrip1;
        private ToolStripDropDownButton tsddbNew;
        private ToolStripMenuItem tsmiNewDocument;
        private ToolStripMenuItem tsmiNewRecipient;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton tsBtnSave;
        private ToolStripButton tsBtnDelete;
        private ToolStripSeparator tsSepSendDivider;
        private ToolStripButton tsBtnSend;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsBtnNavFirstPage;
        private ToolStripButton tsBtnNavPrevPage;
        private ToolStripTextBox tsTxtPage;
        private ToolStripButton tsBtnNavNextPage;
        private ToolStripButton tsBtnNavLastPage;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton tsBtnZoomOut;
        private ToolStripTextBox tsTxtZoom;
        private ToolStripDropDownButton tsDDBtnZoom;
        private ToolStripMenuItem tsmiZoom200;
        private ToolStripMenuItem tsmiZoom150;
        private ToolStripMenuItem tsmiZoom100;
        private ToolStripMenuItem tsmiZoom75;
        private ToolStripMenuItem tsmiZoom50;
        private ToolStripMenuItem tsmiZoom25;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem tsmiZoomFullPage;
        private ToolStripMenuItem tsmiZoomPageWidth;
        private ToolStripButton tsBtnZoomIn;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tsBtnHand;
        private ToolStripButton tsBtnPointer;
        private ToolStripButton tsBtnIdrRegions;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripButton tsBtnHelp;
        private ContextMenuStrip contextMenuPagesView;
        private ToolStripMenuItem tsmiRecipients;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem tsmiLocked;
        private ToolStripMenuItem tsmiRequired;
        private ToolStripMenuItem tsmiAnchor;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem tsmiCut;
        private ToolStripMenuItem tsmiCopy;
        private ToolStripMenuItem tsmiPaste;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem tsmiDelete;
        private ToolStripSeparator tsSepProperties;
        private ToolStripMenuItem tsmiProperties;
        private Panel pnlDocumentsContainer;
        private Panel pnlDocCboDivider;
        private ComboBox cboDocuments;
        private Panel pnlMainContainer;
        private Panel pnlMainPagesViewContainer;
        private TextBox txtDescriptionML;
        private ContextMenuStrip rightClickDoc;
        private ToolStripMenuItem identifyingWordsToolStripMenuItem;
        private ToolStripMenuItem passwordToolStripMenuItem;
        private ToolStripMenuItem changeSourceToolStripMenuItem;
        private ToolStripMenuItem rotateDocStripMenuItem;
        private ToolStripMenuItem deletePageToolStripMenuItem;
        private ToolStripMenuItem recognizeNowToolStripMenuItem;
        private ToolStripMenuItem recognizeDocumentNowToolStripMenuItem;
        private ToolStripMenuItem recognizeUnrecognizedDocumentsNowToolStripMenuItem;
        private ToolStripMenuItem recognizeAllDocumentsNowToolStripMenuItem;
        private ToolStripMenuItem tsmiPasteTab;
        private GradientPanel gradientPanel1;
        private Label labelVaulting;
        private ComboBox comboBoxVaulting;
        private TextBox txtDescription;
        private Label lblName;
        private TextBox txtName;
        private Label lblDescription;
        private PagesView pagesViewMain;
        private GradientPanel gradientPanelDocuments;
        private GradientPanel gradientPanelDocumentAdd;
        private GradientPanel gradientPanelDocumentEdit;
        private PictureBox picDocumentsEdit;
        private PictureBox picDocumentsAdd;
        private PagesView pagesViewThumbnails;
        private GradientPanel gradientPanelRecipients;
        private GradientPanel gradientPanelRecipientsEdit;
        private GradientPanel gradientPanelRecipientsAdd;
        private PictureBox picRecipientsEdit;
        private PictureBox picRecipientsAdd;
        private GradientPanel gradientPanelTabs;
        private Size MinimumSize;

        /// <summary>
        /// Must stay in ascending order: Zoom scans it from the front to find the next larger or
        /// smaller step.
        /// </summary>
        private static readonly int[] ZoomSteps = new int[] { 25, 50, 75, 100, 150, 200 };

        /// <summary>
        /// The credentials error every tagger shows on its Send button, null when there is none.
        /// </summary>
        private static string s_credentialsError;
        /// <summary>
        /// Each tagger subscribes in its constructor and unsubscribes in Dispose; without that, the
        /// static event would keep disposed taggers alive and call into them.
        /// </summary>
        private static event EventHandler s_credentialsErrorChanged;
        /// <summary>
        /// Holds clones, never the placed tabs themselves, so editing or deleting an original
        /// leaves the clipboard unchanged.
        /// </summary>
        private static List<Tab> s_tabsClipboard = new List<Tab>();

        /// <summary>
        /// After LoadEnvelope or LoadTemplate exactly one of these two is set; File prefers the
        /// envelope.
        /// </summary>
        private Envelope m_envelope;
        private Template m_template;
        private bool m_readOnly;
        private bool m_idrRegionsMode;
        /// <summary>
        /// True while controls are filled from code; the TextChanged and SelectedIndexChanged
        /// handlers check it so they don't write back or navigate, and SetState returns early.
        /// </summary>
        private bool m_loading;
        /// <summary>
        /// SelectTab keeps this list and each tab's Selected flag in step; RemoveTabs drops deleted
        /// tabs from it.
        /// </summary>
        private List<Tab> m_selectedTabs = new List<Tab>();
        private List<RecipientControl> m_recipientControls = new List<RecipientControl>();
        /// <summary>
        /// Null when no recipient group exists, since LoadRecipients only selects tiles that hold
        /// recipients; GetPageTabs dims tabs by this tile.
        /// </summary>
        private RecipientControl m_selectedRecipientControl;
        /// <summary>
        /// Armed by a left press on a tab node and cleared on mouse up or when a drag starts, so
        /// one press starts at most one drag.
        /// </summary>
        private TreeNode m_dragNode;
        private Point m_dragStart;
        /// <summary>
        /// Set by ShowPageContextMenu; the menu handlers read this page view and the point, already
        /// in page coordinates.
        /// </summary>
        private PageView m_contextPageView;
        private Point m_contextPoint;
        /// <summary>
        /// The designer texts, kept so the Send tool tip and the palette hint can be put back after
        /// they are replaced.
        /// </summary>
        private string m_sendToolTip;
        private string m_dragDropHint;

        /// <summary>
        /// Raised whenever the selection, the clipboard or the mode changes, so the editor can
        /// refresh its menus.
        /// </summary>
        public event EventHandler OnSetState;

        public Tagger()
        {
            // Every control field is created here, so the lines after it depend on this call
            // coming first.
            this.InitializeComponent();
            // Both page views get a reference back to this tagger.
            this.pagesViewMain.ParentTagger = this;
            this.pagesViewThumbnails.ParentTagger = this;
            this.pnlRecipients.AutoScroll = true;
            this.txtDescriptionML.Visible = false;
            // The add and edit buttons of the side panels start hidden and show only on mouse
            // enter.
            this.HideGradientPanelButtons(this, EventArgs.Empty);
            // One combo item per enum value, holding its description string; LoadData and the
            // vaulting handler select items by that same string.
            foreach (DocuSignApi.VaultingModeCode mode in Enum.GetValues(typeof(DocuSignApi.VaultingModeCode)))
            {
                this.comboBoxVaulting.Items.Add(Envelope.GetVaultingOptionDescr(mode));
            }
            m_sendToolTip = this.tsBtnSend.ToolTipText;
            m_dragDropHint = this.lblDragDropHint.Text;
            // Applying the current state right away lets a tagger created after
            // SetCredentialsError show the warning too.
            s_credentialsErrorChanged += new EventHandler(this.OnCredentialsErrorChanged);
            this.OnCredentialsErrorChanged(null, EventArgs.Empty);
            this.UpdateZoomControls();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A new delegate over the same method and target compares equal, so this removes
                // the one added in the constructor.
                s_credentialsErrorChanged -= new EventHandler(this.OnCredentialsErrorChanged);
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Public properties

        public CursorModes CursorMode
        {
            get { return this.pagesViewMain.CursorMode; }
            set
            {
                // Keeps the hand and pointer buttons as an exclusive pair that matches the page
                // view's mode.
                this.pagesViewMain.CursorMode = value;
                this.tsBtnHand.Checked = value == CursorModes.Hand;
                this.tsBtnPointer.Checked = value == CursorModes.Pointer;
            }
        }

        public Envelope Envelope
        {
            get { return m_envelope; }
            set { m_envelope = value; }
        }

        public Template Template
        {
            get { return m_template; }
            set { m_template = value; }
        }

        /// <summary>
        /// A read-only tagger shows the pages but changes nothing.
        /// </summary>
        public bool ReadOnly
        {
            get { return m_readOnly; }
            set
            {
                // Before a file is loaded this only stores the flag; afterwards the whole view is
                // rebuilt so every control picks up the new mode.
                m_readOnly = value;
                if (this.File != null)
                {
                    this.LoadData();
                }
            }
        }

        public Document.MatchBox SelectedMatchBox
        {
            get { return this.pagesViewMain.SelectedMatchBox; }
            set { this.pagesViewMain.SelectedMatchBox = value; }
        }

        public int TopPageNumber
        {
            get { return this.pagesViewMain.TopPageNumber; }
            set
            {
                this.pagesViewMain.TopPageNumber = value;
                this.UpdatePageControls();
            }
        }

        public ZoomLevels ZoomLevel
        {
            get { return this.pagesViewMain.ZoomLevel; }
            set
            {
                // A new zoom changes page sizes and the scroll range, so the top page is restored
                // afterwards to keep the same page in view.
                int topPage = this.pagesViewMain.TopPageNumber;
                this.pagesViewMain.ZoomLevel = value;
                this.pagesViewMain.TopPageNumber = topPage;
                this.UpdateZoomControls();
            }
        }

        public List<Tab> SelectedTabs
        {
            get { return m_selectedTabs; }
        }

        /// <summary>
        /// Copied tabs, shared by all taggers so tabs can be pasted into another envelope.
        /// </summary>
        public List<Tab> TabsClipboard
        {
            get { return s_tabsClipboard; }
        }

        /// <summary>
        /// In this mode the recognition regions (match boxes) of the document are drawn and edited
        /// instead of the tabs.
        /// </summary>
        public bool IdrRegionsMode
        {
            get { return m_idrRegionsMode; }
            set
            {
                // Leaving the mode clears any selected match box; the pages are redrawn either way
                // because they draw different things in each mode.
                m_idrRegionsMode = value;
                this.tsBtnIdrRegions.Checked = value;
                if (!value)
                {
                    this.SelectedMatchBox = null;
                }
                this.pagesViewMain.InvalidatePages();
                this.SetState();
            }
        }

        private DocuSignFile File
        {
            // Null when neither an envelope nor a template is loaded; many callers check this
            // before acting.
            get { return m_envelope != null ? (DocuSignFile)m_envelope : m_template; }
        }

        #endregion

        #region Credentials error

        public static void SetCredentialsError(string message)
        {
            // A null or empty message falls back to the generic credentials text, so after this
            // call the error is never null and every tagger shows the warning.
            s_credentialsError = string.IsNullOrEmpty(message) ? Properties.Resources.InvalidAPICredentials : message;
            if (s_credentialsErrorChanged != null)
            {
                // Raised with a null sender; each subscribed tagger updates its own Send button.
                s_credentialsErrorChanged(null, EventArgs.Empty);
            }
        }

        public static void UnsetCredentialsError()
        {
            s_credentialsError = null;
            if (s_credentialsErrorChanged != null)
            {
                s_credentialsErrorChanged(null, EventArgs.Empty);
            }
        }

        private void OnCredentialsErrorChanged(object sender, EventArgs e)
        {
            // A null error means no problem: the normal image comes back and ?? restores the tool
            // tip saved in the constructor.
            this.tsBtnSend.Image = s_credentialsError == null ? Properties.Resources.IMG_Send : Properties.Resources.IMG_Warning;
            this.tsBtnSend.ToolTipText = s_credentialsError ?? m_sendToolTip;
        }

        #endregion

        #region Loading

        public void LoadEnvelope(Envelope envelope, bool autoRecognize)
        {
            // The template field is cleared so File and every envelope-or-template branch take the
            // envelope side.
            m_envelope = envelope;
            m_template = null;
            // PDF bytes are loaded first, then anchored tabs are placed, then recognition runs;
            // recognition is skipped in read-only mode.
            m_envelope.LoadPdfBytes();
            Tab.PlaceAllAnchoredTabs(m_envelope);
            // Placing the anchored tabs of a file read from disk leaves it unchanged.
            if (!string.IsNullOrEmpty(m_envelope.FileName))
            {
                m_envelope.ClearDirty();
            }
            // Recognition runs before LoadData so the recipients and tabs of any new overlays are
            // in the first fill of the view.
            if (autoRecognize && Preferences.IntelligentDocumentRecognition && !m_readOnly)
            {
                this.RecognizeDocuments(this.GetUnrecognizedDocuments());
            }
            this.LoadData();
        }

        public void LoadTemplate(Template template)
        {
            // Templates get no dirty clearing and no recognition, unlike LoadEnvelope.
            m_template = template;
            m_envelope = null;
            m_template.LoadPdfBytes();
            Tab.PlaceAllAnchoredTabs(m_template);
            this.LoadData();
        }

        /// <summary>
        /// Fills the header, the palette, the recipients and the pages from the envelope or template.
        /// </summary>
        private void LoadData()
        {
            // Set inside try/finally so an exception still resets the flag; SetState runs once,
            // after the finally, only if nothing threw.
            m_loading = true;
            try
            {
                m_selectedTabs.Clear();
                this.txtName.Text = this.File.Name;
                this.txtDescription.Text = this.Description;
                this.txtDescriptionML.Text = this.Description;
                // The combo is selected by description string, which must equal one of the strings
                // added in the constructor.
                DocuSignApi.VaultingModeCode vaulting = m_envelope != null ? m_envelope.Vaulting : m_template.Vaulting;
                this.comboBoxVaulting.SelectedItem = Envelope.GetVaultingOptionDescr(vaulting);
                this.txtName.ReadOnly = m_readOnly;
                this.txtDescription.ReadOnly = m_readOnly;
                this.comboBoxVaulting.Enabled = !m_readOnly;
                // Sending exists only for envelopes, and the recognition-region mode only for
                // templates.
                this.tsBtnSend.Visible = m_envelope != null;
                this.tsSepSendDivider.Visible = m_envelope != null;
                this.tsBtnIdrRegions.Visible = m_template != null;
                this.tsddbNew.Enabled = !m_readOnly;
                this.tsBtnSave.Enabled = !m_readOnly;
                // Recipient tiles are rebuilt before the pages, so the tile that GetPageTabs uses
                // for dimming is already current. ReloadPages also resets m_loading; as the last
                // step here that ends the guard only after all else is filled.
                this.LoadTabsPalette();
                this.LoadRecipients();
                this.ReloadPages();
            }
            finally
            {
                m_loading = false;
            }
            this.SetState();
        }

        private string Description
        {
            // An envelope stores its text in Body, a template in Description; null becomes an
            // empty string for the text boxes.
            get { return (m_envelope != null ? m_envelope.Body : m_template.Description) ?? string.Empty; }
            set
            {
                if (m_envelope != null)
                {
                    m_envelope.Body = value;
                }
                else
                {
                    m_template.Description = value;
                }
            }
        }

        /// <summary>
        /// The documents shown, in their sending order.
        /// </summary>
        private List<Document> GetDocuments()
        {
            // Envelope documents include those of applied templates; documents supplied by the
            // signer have no pages to tag, so they are dropped before sorting by SequentialId.
            List<Document> documents = m_envelope != null ? m_envelope.GetAllEnvelopeAndTemplateDocuments() : m_template.GetDocumentsSorted();
            documents.RemoveAll(delegate(Document d) { return d.SuppliedBySigner; });
            documents.Sort(delegate(Document x, Document y) { return x.SequentialId.CompareTo(y.SequentialId); });
            return documents;
        }

        private void ReloadPages()
        {
            // Both page views get the same list, so a page's index is the same in the main view
            // and the thumbnails; UpdatePageControls relies on that.
            int topPage = this.pagesViewMain.TopPageNumber;
            List<Document> documents = this.GetDocuments();
            this.pagesViewMain.LoadPages(documents, m_readOnly);
            this.pagesViewThumbnails.LoadPages(documents, m_readOnly);
            // Guarded so that refilling the combo box does not trigger
            // cboDocuments_SelectedIndexChanged and jump pages.
            m_loading = true;
            this.cboDocuments.Items.Clear();
            foreach (Document document in documents)
            {
                this.cboDocuments.Items.Add(new DocumentItem(document));
            }
            m_loading = false;
            // Restores the page that was on top before the reload.
            this.pagesViewMain.TopPageNumber = topPage;
            this.UpdatePageControls();
        }

        /// <summary>
        /// A document in the documents combo box.
        /// </summary>
        private class DocumentItem
        {
            /// <summary>
            /// The combo box shows these items through ToString, so the list reads as document
            /// names while each item keeps its document.
            /// </summary>
            public readonly Document Document;

            public DocumentItem(Document document)
            {
                this.Document = document;
            }

            public override string ToString()
            {
                return this.Document.Name;
            }
        }

        /// <summary>
        /// The palette: the standard tab types, then the form field library.
        /// </summary>
        private void LoadTabsPalette()
        {
            // Redraw is suspended while the tree is rebuilt from scratch on every call.
            this.tvTabs.BeginUpdate();
            this.tvTabs.Nodes.Clear();
            this.AddPaletteNode(this.tvTabs.Nodes, DocuSignApi.TabTypeCode.SignHere, DocuSignApi.CustomTabType.Text, 0);
            this.AddPaletteNode(this.tvTabs.Nodes, DocuSignApi.TabTypeCode.SignHereOptional, DocuSignApi.CustomTabType.Text, 0);
            this.AddPaletteNode(this.tvTabs.Nodes, DocuSignApi.TabTypeCode.InitialHere, DocuSignApi.CustomTabType.Text, 1);
            this.AddPaletteNode(this.tvTabs.Nodes, DocuSignApi.TabTypeCode.InitialHereOptional, DocuSignApi.CustomTabType.Text, 1);
            this.AddPaletteNode(this.tvTabs.Nodes, DocuSignApi.TabTypeCode.FullName, DocuSignApi.CustomTabType.Text, 2);
            this.AddPaletteNode(this.tvTabs.Nodes, DocuSignApi.TabTypeCode.Company, DocuSignApi.CustomTabType.Text, 2);
            this.AddPaletteNode(this.tvTabs.Nodes, DocuSignApi.TabTypeCode.Title, DocuSignApi.CustomTabType.Text, 2);
            this.AddPaletteNode(this.tvTabs.Nodes, DocuSignApi.TabTypeCode.DateSigned, DocuSignApi.CustomTabType.Text, 2);
            // The four Custom entries differ only in CustomTabType, which AddPaletteNode sets on
            // the new tab.
            this.AddPaletteNode(this.tvTabs.Nodes, DocuSignApi.TabTypeCode.Custom, DocuSignApi.CustomTabType.Text, 7);
            this.AddPaletteNode(this.tvTabs.Nodes, DocuSignApi.TabTypeCode.Custom, DocuSignApi.CustomTabType.List, 9);
            this.AddPaletteNode(this.tvTabs.Nodes, DocuSignApi.TabTypeCode.Custom, DocuSignApi.CustomTabType.Checkbox, 3);
            this.AddPaletteNode(this.tvTabs.Nodes, DocuSignApi.TabTypeCode.Custom, DocuSignApi.CustomTabType.Radio, 4);
            // Signer attachments appear in the palette only when the preference allows them.
            if (Preferences.EnableSignerAttachments)
            {
                this.AddPaletteNode(this.tvTabs.Nodes, DocuSignApi.TabTypeCode.SignerAttachment, DocuSignApi.CustomTabType.Text, 17);
            }
            // The form field library is optional: no folder set, or a folder that no longer
            // exists, means no library node.
            string library = Preferences.CustomTabsFolder;
            if (!string.IsNullOrEmpty(library) && Directory.Exists(library))
            {
                TreeNode libraryNode = this.tvTabs.Nodes.Add(Properties.Resources.NavTreeCustomTabs);
                libraryNode.ImageIndex = libraryNode.SelectedImageIndex = 5;
                // Only .dct files are read; a file that fails to load is logged and skipped, so
                // one bad file doesn't hide the rest.
                foreach (FileInfo file in new DirectoryInfo(library).GetFiles("*.dct"))
                {
                    try
                    {
                        CustomTab customTab = new CustomTab(file);
                        TreeNode node = libraryNode.Nodes.Add(customTab.Name);
                        node.Tag = customTab.Tab;
                        node.ToolTipText = customTab.ToolTip;
                        node.ImageIndex = node.SelectedImageIndex = PaletteImage(customTab.Tab);
                    }
                    catch (Exception ex)
                    {
                        Logger.Write("Cannot read form field " + file.FullName + ": " + ex.Message, LogCategories.UI.ToString(), 2);
                    }
                }
                // The expanded or collapsed state is remembered per library folder.
                if (!Preferences.IsFormFieldLibraryCollapsed(library))
                {
                    libraryNode.Expand();
                }
            }
            this.tvTabs.EndUpdate();
        }

        private void AddPaletteNode(TreeNodeCollection nodes, DocuSignApi.TabTypeCode tabType, DocuSignApi.CustomTabType customTabType, int imageIndex)
        {
            // Created with no parent, an empty Guid and empty strings; the palette tab is never
            // placed itself, only cloned by PlaceTab or PasteTabs.
            Tab tab = Tab.CreateTab(null, Guid.Empty, tabType, string.Empty, string.Empty);
            if (tabType == DocuSignApi.TabTypeCode.Custom)
            {
                // Custom tabs take their kind first, then the default name and label from the form
                // field properties.
                tab.CustomTabType = customTabType;
                tab.Name = tab.FormFieldProperties.DefaultName;
                tab.Label = tab.FormFieldProperties.DefaultName;
            }
            TreeNode node = nodes.Add(tab.TabTypeString);
            // Drag and AfterSelect read the palette tab back from the node's Tag.
            node.Tag = tab;
            node.ImageIndex = node.SelectedImageIndex = imageIndex;
        }

        /// <summary>
        /// The palette image of a library form field; anchored ones have their own images.
        /// </summary>
        private static int PaletteImage(Tab tab)
        {
            // Image indices match the palette entries, with separate indices for anchored tabs.
            // Example: an anchored Custom text tab with NumLines 3 gets 15; the same tab
            // unanchored on one line gets 6.
            switch (tab.TabType)
            {
                case DocuSignApi.TabTypeCode.SignHere:
                case DocuSignApi.TabTypeCode.SignHereOptional:
                    return tab.Anchored ? 10 : 0;
                case DocuSignApi.TabTypeCode.InitialHere:
                case DocuSignApi.TabTypeCode.InitialHereOptional:
                    return tab.Anchored ? 11 : 1;
                case DocuSignApi.TabTypeCode.SignerAttachment:
                    return 17;
                case DocuSignApi.TabTypeCode.Custom:
                    // Checkbox, radio and list return here, before the line count is checked; any
                    // other custom kind falls through to it.
                    switch (tab.CustomTabType)
                    {
                        case DocuSignApi.CustomTabType.Checkbox:
                            return tab.Anchored ? 13 : 3;
                        case DocuSignApi.CustomTabType.Radio:
                            return tab.Anchored ? 14 : 4;
                        case DocuSignApi.CustomTabType.List:
                            return tab.Anchored ? 16 : 9;
                    }
                    if (tab.FormFieldProperties.NumLines > 1)
                    {
                        return tab.Anchored ? 15 : 8;
                    }
                    return tab.Anchored ? 12 : 6;
            }
            // Every other tab type shares one image, with a separate one when anchored.
            return tab.Anchored ? 12 : 2;
        }

        #endregion

        #region Recipients

        /// <summary>
        /// One recipient tile per recipient group, then an empty tile that adds a recipient.
        /// </summary>
        private void LoadRecipients()
        {
            // Read before the old tiles are disposed, so the same recipient can be selected again
            // after the rebuild.
            Guid selectedId = this.SelectedRecipient == null ? Guid.Empty : this.SelectedRecipient.Id;
            this.pnlRecipients.SuspendLayout();
            foreach (RecipientControl control in m_recipientControls)
            {
                // Clearing a Controls collection does not dispose its controls, so the old tiles
                // are disposed here first.
                control.Dispose();
            }
            this.pnlRecipients.Controls.Clear();
            m_recipientControls.Clear();
            m_selectedRecipientControl = null;
            foreach (List<Recipient> group in Recipient.GetGroupedandSortedRecipients(m_envelope, m_template).Values)
            {
                RecipientControl control = this.AddRecipientControl(group);
                // The first tile is selected, then replaced by any later tile whose group holds
                // the recipient that was selected before the reload.
                if (m_selectedRecipientControl == null || group.Exists(delegate(Recipient r) { return r.Id == selectedId; }))
                {
                    this.SelectRecipientControl(control);
                }
            }
            if (!m_readOnly)
            {
                // The extra tile with no recipients adds one when clicked; CanSelect is false so
                // it never becomes the selection.
                this.AddRecipientControl(new List<Recipient>()).CanSelect = false;
            }
            this.pnlRecipients.ResumeLayout();
            // Tiles have no docking; their bounds are set by the resize handler, which is run here
            // once by hand.
            this.pnlRecipients_Resize(this, EventArgs.Empty);
        }

        private RecipientControl AddRecipientControl(List<Recipient> group)
        {
            RecipientControl control = new RecipientControl(m_envelope, m_template, group);
            // The tile's events go to this tagger, which decides between adding, editing,
            // selecting and deleting.
            control.MouseDown += new MouseEventHandler(this.recipientControl_MouseDown);
            control.DoubleClick += new EventHandler(this.recipientControl_DoubleClick);
            control.CloseButtonClicked += new EventHandler(this.recipientControl_CloseButtonClicked);
            // m_recipientControls keeps the same order as the panel, and pnlRecipients_Resize lays
            // them out in that order.
            m_recipientControls.Add(control);
            this.pnlRecipients.Controls.Add(control);
            return control;
        }

        private void SelectRecipientControl(RecipientControl control)
        {
            // Exactly one tile ends up Selected.
            foreach (RecipientControl other in m_recipientControls)
            {
                other.Selected = other == control;
            }
            m_selectedRecipientControl = control;
            // Tabs of other recipients are dimmed on the pages, so they are redrawn after the
            // selection changes.
            this.pagesViewMain.InvalidatePages();
        }

        /// <summary>
        /// The recipient new tabs go to: the selected tile's recipient.
        /// </summary>
        private Recipient SelectedRecipient
        {
            get
            {
                // Null for no tile or for the empty add tile; otherwise the tile's
                // NewTabsRecipient.
                return m_selectedRecipientControl == null || m_selectedRecipientControl.Recipients.Count == 0 ? null : m_selectedRecipientControl.NewTabsRecipient;
            }
        }

        private void recipientControl_MouseDown(object sender, MouseEventArgs e)
        {
            RecipientControl control = (RecipientControl)sender;
            // The empty tile adds a recipient, a click on the tile's link label edits, and any
            // other press selects.
            if (control.Recipients.Count == 0)
            {
                this.AddRecipient();
            }
            else if (control.LinkLabelClicked)
            {
                this.EditRecipients(control.Recipients);
            }
            else
            {
                this.SelectRecipientControl(control);
            }
        }

        private void recipientControl_DoubleClick(object sender, EventArgs e)
        {
            RecipientControl control = (RecipientControl)sender;
            // Double-clicking the empty add tile does nothing.
            if (control.Recipients.Count > 0)
            {
                this.EditRecipients(control.Recipients);
            }
        }

        private void recipientControl_CloseButtonClicked(object sender, EventArgs e)
        {
            this.DeleteRecipients(((RecipientControl)sender).Recipients);
        }

        public void AddRecipient()
        {
            // Also returns when no file is loaded, since the new recipient needs a parent.
            if (m_readOnly || this.File == null)
            {
                return;
            }
            using (RecipientDialog dialog = new RecipientDialog(m_envelope, m_template, null))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // The recipient is built only after OK, so a cancelled dialog changes nothing and
                // skips SetState.
                Recipient recipient = new Recipient(this.File);
                dialog.ApplyTo(recipient);
                if (m_envelope != null)
                {
                    m_envelope.Recipients.Add(recipient);
                }
                else
                {
                    m_template.Recipients.Add(recipient);
                }
                // The tiles are rebuilt to show the new recipient, then its tile is selected so
                // the next placed tabs go to it.
                this.LoadRecipients();
                foreach (RecipientControl control in m_recipientControls)
                {
                    if (control.Recipients.Contains(recipient))
                    {
                        this.SelectRecipientControl(control);
                    }
                }
            }
            this.SetState();
        }

        /// <summary>
        /// Edits the recipient of a tile; merged recipients of several templates cannot be edited.
        /// </summary>
        internal void EditRecipients(List<Recipient> recipients)
        {
            if (m_readOnly)
            {
                return;
            }
            // A tile holding more than one recipient stands for merged recipients and cannot be
            // edited.
            if (recipients.Count > 1)
            {
                this.ShowMessage(Properties.Resources.Tagger_CantEditMergedRecipients);
                return;
            }
            Recipient recipient = recipients[0];
            using (RecipientDialog dialog = new RecipientDialog(m_envelope, m_template, recipient))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // Checked against the type chosen in the dialog, before it is applied: carbon copy
                // allows no tabs and certified delivery no signing tabs. Example: two signing tabs
                // and one text tab, changed to certified delivery, mean the two signing tabs are
                // removed.
                List<Tab> tabs = this.GetRecipientTabs(recipient);
                bool carbonCopy = dialog.RecipientType == DocuSignApi.RecipientTypeCode.CarbonCopy;
                bool certifiedDelivery = dialog.RecipientType == DocuSignApi.RecipientTypeCode.CertifiedDelivery;
                List<Tab> invalidTabs = tabs.FindAll(delegate(Tab t) { return carbonCopy || (certifiedDelivery && t.IsSigningTab); });
                if (invalidTabs.Count > 0)
                {
                    string question = carbonCopy ? Properties.Resources.EnvelopeRecipientDialog_CCRemoveTabs : Properties.Resources.EnvelopeRecipientDialog_CDRemoveTabs;
                    // Answering No cancels the whole edit; nothing from the dialog is applied.
                    if (MessageBox.Show(this, question, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return;
                    }
                    // The invalid tabs are removed before ApplyTo changes the recipient's type.
                    this.RemoveTabs(invalidTabs);
                }
                dialog.ApplyTo(recipient);
            }
            this.LoadRecipients();
            this.pagesViewMain.InvalidatePages();
            this.SetState();
        }

        internal void DeleteRecipients(List<Recipient> recipients)
        {
            if (m_readOnly || recipients.Count == 0)
            {
                return;
            }
            // Every recipient is checked before anything is removed, so one refused recipient
            // keeps the whole group.
            foreach (Recipient recipient in recipients)
            {
                // A required recipient of a template that is applied to an envelope cannot be
                // removed from that envelope.
                if (recipient.Required && recipient.Parent is Template && ((Template)recipient.Parent).ParentEnvelope != null)
                {
                    this.ShowMessage(Properties.Resources.EnvEditor_CantDeleteRequiredRecipient);
                    return;
                }
                if (recipient.IsSenderAccount && m_envelope != null)
                {
                    this.ShowMessage(Properties.Resources.RecipientDialog_SenderCannotDeleteRecipient);
                    return;
                }
            }
            // The question names only the first recipient, even for a merged group.
            if (MessageBox.Show(this, string.Format(Properties.Resources.EnvEditor_DeleteRecipient, recipients[0].DisplayName), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            foreach (Recipient recipient in recipients)
            {
                // The recipient's tabs go first, then the recipient leaves the list of whichever
                // file owns it, envelope or template.
                this.RemoveTabs(this.GetRecipientTabs(recipient));
                if (recipient.Parent is Envelope)
                {
                    ((Envelope)recipient.Parent).Recipients.Remove(recipient);
                }
                else if (recipient.Parent is Template)
                {
                    ((Template)recipient.Parent).Recipients.Remove(recipient);
                }
            }
            this.LoadRecipients();
            this.pagesViewMain.InvalidatePages();
            this.SetState();
        }

        /// <summary>
        /// The recipient a tab belongs to, or null.
        /// </summary>
        internal Recipient GetTabRecipient(Tab tab)
        {
            // Tabs kept under a template recipient have it as their parent; envelope tabs belong
            // to the envelope and name their recipient by RecipientId, as AddTab sets them up.
            if (tab.Parent is Recipient)
            {
                return (Recipient)tab.Parent;
            }
            return Recipient.GetRecipientById(m_envelope, m_template, tab.RecipientId);
        }

        private List<Tab> GetRecipientTabs(Recipient recipient)
        {
            // Matches by RecipientId across every tab of the file and its overlays.
            return this.GetAllTabs().FindAll(delegate(Tab t) { return t.RecipientId == recipient.Id; });
        }

        /// <summary>
        /// Recipients shown in the tab properties dialog and the re-assignment menu.
        /// </summary>
        private List<Recipient> GetRecipients()
        {
            // For an envelope this includes the recipients of templates applied to it.
            return m_envelope != null ? m_envelope.GetSortedEnvelopeAndTemplateRecipients() : m_template.GetSortedTemplateRecipients();
        }

        private void pnlRecipients_Resize(object sender, EventArgs e)
        {
            // Tiles are 36 high with 3 between, so tile n starts at 3 + 39 * n, shifted by the
            // scroll position; the third tile is at 81 when not scrolled. Width is the panel less
            // 6, never below 50.
            int top = 3;
            foreach (RecipientControl control in m_recipientControls)
            {
                control.Bounds = new Rectangle(3, top + this.pnlRecipients.AutoScrollPosition.Y, Math.Max(this.pnlRecipients.ClientSize.Width - 6, 50), 36);
                top += 39;
            }
        }

        #endregion

        #region Tabs

        /// <summary>
        /// All tabs of the envelope (with its template overlays) or of the template.
        /// </summary>
        internal List<Tab> GetAllTabs()
        {
            // A new list each call, so RemoveTabs can take tabs out of their own collections while
            // a caller walks this result.
            List<Tab> tabs = new List<Tab>();
            if (this.File != null)
            {
                tabs.AddRange(m_envelope != null ? m_envelope.GetAllEnvelopeAndTemplateTabs() : m_template.GetAllTemplateTabs());
            }
            return tabs;
        }

        /// <summary>
        /// The tabs drawn on a page; tabs of recipients other than the selected one are dimmed.
        /// </summary>
        internal List<Tab> GetPageTabs(Page page)
        {
            // With no tile selected the list is empty, and then every tab on the page is enabled.
            List<Recipient> selected = m_selectedRecipientControl == null ? new List<Recipient>() : m_selectedRecipientControl.Recipients;
            List<Tab> tabs = this.GetAllTabs().FindAll(delegate(Tab t) { return t.Document == page.Document && t.PageNumber == page.PageNumber; });
            foreach (Tab tab in tabs)
            {
                // Sets Enabled on the tabs themselves as a side effect; a tab is enabled when the
                // selected tile holds its recipient.
                tab.Enabled = selected.Count == 0 || selected.Exists(delegate(Recipient r) { return r.Id == tab.RecipientId; });
            }
            return tabs;
        }

        /// <summary>
        /// Places a copy of a palette tab for the selected recipient at a point of a page.
        /// </summary>
        internal void PlaceTab(Tab paletteTab, Page page, Point pagePoint)
        {
            if (m_readOnly)
            {
                return;
            }
            // Checks run in order: read-only, a recipient is selected, the recipient is not a
            // carbon copy, and a certified delivery recipient gets no signing tab.
            Recipient recipient = this.SelectedRecipient;
            if (recipient == null)
            {
                this.ShowMessage(Properties.Resources.EnvEditor_MustSelectRecipient);
                return;
            }
            if (recipient.RecipientType == DocuSignApi.RecipientTypeCode.CarbonCopy)
            {
                this.ShowMessage(Properties.Resources.EnvEditor_CCRecipientCannotHaveTabs);
                return;
            }
            if (recipient.RecipientType == DocuSignApi.RecipientTypeCode.CertifiedDelivery && paletteTab.IsSigningTab)
            {
                this.ShowMessage(Properties.Resources.EnvEditor_CDRecipientCannotHaveSignatureTabs);
                return;
            }
            // The palette tab is cloned, so the same palette entry can be placed many times.
            Tab tab = paletteTab.Clone();
            tab.Document = page.Document;
            tab.PageNumber = page.PageNumber;
            // Keeps the whole tab on the page. Example: page width 612, tab width 100, drop at x
            // 580 gives x 512; a negative point gives 0.
            tab.X = Math.Max(0, Math.Min(pagePoint.X, (int)(page.Size.Width - tab.Width)));
            tab.Y = Math.Max(0, Math.Min(pagePoint.Y, (int)(page.Size.Height - tab.Height)));
            this.AddTab(tab, recipient);
            if (tab.Anchored)
            {
                // Anchored tabs are placed only after the tab joins its collection.
                Tab.PlaceAnchoredTabs(tab);
            }
            // The new tab becomes the only selected tab.
            this.SelectTab(tab, false);
        }

        /// <summary>
        /// Envelope recipients keep their tabs in the envelope; template recipients keep their own.
        /// </summary>
        private void AddTab(Tab tab, Recipient recipient)
        {
            // Also used to move tabs to another recipient, so an envelope tab gets its parent and
            // RecipientId set anew each time.
            if (recipient.Parent is Envelope)
            {
                tab.Parent = recipient.Parent;
                tab.RecipientId = recipient.Id;
                ((Envelope)recipient.Parent).Tabs.Add(tab);
            }
            else
            {
                recipient.Tabs.Add(tab);
            }
        }

        private void RemoveTabs(List<Tab> tabs)
        {
            foreach (Tab tab in tabs)
            {
                // Tabs that are in no collection are only dropped from the selection.
                if (tab.ParentTabCollection != null)
                {
                    tab.ParentTabCollection.Remove(tab);
                }
                m_selectedTabs.Remove(tab);
            }
        }

        /// <summary>
        /// Selects a tab; with toggle the tab is added to or taken from the selection. Null clears it.
        /// </summary>
        internal void SelectTab(Tab tab, bool toggle)
        {
            if (toggle && tab != null)
            {
                // Toggle flips membership: an unselected tab joins, a selected one leaves, and the
                // rest of the selection stays.
                tab.Selected = !m_selectedTabs.Contains(tab);
                if (tab.Selected)
                {
                    m_selectedTabs.Add(tab);
                }
                else
                {
                    m_selectedTabs.Remove(tab);
                }
            }
            else if (tab == null || !m_selectedTabs.Contains(tab))
            {
                foreach (Tab selected in m_selectedTabs)
                {
                    selected.Selected = false;
                }
                m_selectedTabs.Clear();
                if (tab != null)
                {
                    tab.Selected = true;
                    m_selectedTabs.Add(tab);
                }
            }
            // Every path ends by telling the main page view, so it redraws the selection.
            this.pagesViewMain.OnTabSelected();
        }

        internal void OnTabsMoved()
        {
            // Only the thumbnails and the tool bar need updating; the main view already shows the
            // moved tabs.
            this.pagesViewThumbnails.InvalidatePages();
            this.SetState();
        }

        public void ShowTabPropertiesDialog(Tab tab)
        {
            if (tab == null)
            {
                return;
            }
            this.ShowTabPropertiesDialog(tab, false);
        }

        private void ShowTabPropertiesDialog(Tab tab, bool anchor)
        {
            if (m_readOnly)
            {
                return;
            }
            // In an envelope, locked tabs from an applied template, not owned by the envelope,
            // cannot be edited.
            if (tab.Locked && m_envelope != null && !(tab.Parent is Envelope))
            {
                this.ShowMessage(Properties.Resources.EnvEditor_CantEditTabProperties);
                return;
            }
            using (TabPropertiesDialog dialog = new TabPropertiesDialog(tab, this.GetRecipients(), m_envelope != null))
            {
                if (anchor)
                {
                    // Used by the Anchor menu item to open the dialog with anchoring already
                    // checked.
                    dialog.CheckAnchored();
                }
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Properties may have changed the anchor, so an anchored tab is placed again.
                    if (tab.Anchored)
                    {
                        Tab.PlaceAnchoredTabs(tab);
                    }
                    this.pagesViewMain.InvalidatePages();
                    this.pagesViewThumbnails.InvalidatePages();
                    // A tab saved into the form field library appears only after the palette is
                    // rebuilt.
                    if (dialog.NewTabSavedToLibrary)
                    {
                        this.LoadTabsPalette();
                    }
                }
            }
            // Runs whether the dialog was accepted or not.
            this.SetState();
        }

        public void CopySelectedTabs()
        {
            // The clipboard is replaced, not extended; an empty selection leaves it empty.
            s_tabsClipboard.Clear();
            foreach (Tab tab in m_selectedTabs)
            {
                s_tabsClipboard.Add(tab.Clone());
            }
            this.SetState();
        }

        public void CutSelectedTabs()
        {
            this.CopySelectedTabs();
            // Deleting after copying passes false, so cut does not refuse required tabs the way
            // the Delete command does.
            this.DeleteSelectedTabs(false);
        }

        /// <summary>
        /// Pastes the clipboard on the current page, at the tabs' own positions.
        /// </summary>
        public void PasteTabs()
        {
            // Pastes on the page under the current page view or, if there is none, on the top
            // page; with no pages or an empty clipboard nothing happens.
            PageView pageView = this.pagesViewMain.CurrentPageView ?? (this.pagesViewMain.PageViews.Count > 0 ? this.pagesViewMain.PageViews[this.TopPageNumber - 1] : null);
            if (pageView != null && s_tabsClipboard.Count > 0)
            {
                // The first copied tab lands 10 units right of and below its own position, and
                // PasteTabs keeps the others in place around it.
                this.PasteTabs(pageView.Page, new Point(s_tabsClipboard[0].X + 10, s_tabsClipboard[0].Y + 10));
            }
        }

        /// <summary>
        /// Pastes the clipboard on a page with the first tab at a point, the others kept around it.
        /// Each tab goes to its own recipient when this file has it, else to the selected one.
        /// </summary>
        private void PasteTabs(Page page, Point pagePoint)
        {
            if (m_readOnly)
            {
                return;
            }
            List<Tab> pasted = new List<Tab>();
            // Offsets are measured from the first clipboard tab. Example: first tab at (100,100),
            // second at (150,200), pasted at (300,400): the second lands at (350,500), before
            // clamping to the page.
            Point origin = new Point(s_tabsClipboard[0].X, s_tabsClipboard[0].Y);
            foreach (Tab copied in s_tabsClipboard)
            {
                Recipient recipient = this.GetTabRecipient(copied);
                // The tab keeps its own recipient only if that recipient belongs to this file;
                // otherwise the selected recipient takes it.
                if (recipient == null || !this.GetRecipients().Contains(recipient))
                {
                    recipient = this.SelectedRecipient;
                }
                if (recipient == null)
                {
                    this.ShowMessage(Properties.Resources.EnvEditor_MustSelectRecipient);
                    return;
                }
                Tab tab = copied.Clone();
                tab.Document = page.Document;
                tab.PageNumber = page.PageNumber;
                tab.X = Math.Max(0, Math.Min(pagePoint.X + copied.X - origin.X, (int)(page.Size.Width - tab.Width)));
                tab.Y = Math.Max(0, Math.Min(pagePoint.Y + copied.Y - origin.Y, (int)(page.Size.Height - tab.Height)));
                this.AddTab(tab, recipient);
                pasted.Add(tab);
            }
            // The selection is cleared, then each pasted tab is toggled in, so exactly the pasted
            // tabs end up selected.
            this.SelectTab(null, false);
            foreach (Tab tab in pasted)
            {
                this.SelectTab(tab, true);
            }
            this.SetState();
        }

        /// <summary>
        /// Deletes the selected tabs; checkRequired refuses the required tabs of a template.
        /// </summary>
        public void DeleteSelectedTabs(bool checkRequired)
        {
            if (m_readOnly || m_selectedTabs.Count == 0)
            {
                return;
            }
            // The check applies only in an envelope: required, locked tabs that the envelope
            // doesn't own come from applied templates and are refused.
            if (checkRequired && m_envelope != null && m_selectedTabs.Exists(delegate(Tab t) { return t.Required && t.Locked && !(t.Parent is Envelope); }))
            {
                this.ShowMessage(Properties.Resources.EnvEditor_CantDeleteRequiredTab);
                return;
            }
            // A copy is passed because RemoveTabs removes each tab from m_selectedTabs while it
            // loops.
            this.RemoveTabs(new List<Tab>(m_selectedTabs));
            this.SelectTab(null, false);
            this.pagesViewThumbnails.InvalidatePages();
            this.SetState();
        }

        public void DeleteSelectedMatchBox()
        {
            Document.MatchBox matchBox = this.SelectedMatchBox;
            if (matchBox == null || m_readOnly)
            {
                return;
            }
            // The match box is looked for in every document; each document that held it is marked
            // dirty.
            foreach (Document document in this.GetDocuments())
            {
                if (document.MatchBoxes.Remove(matchBox))
                {
                    this.File.SetDirty(document);
                }
            }
            this.SelectedMatchBox = null;
            this.SetState();
        }

        #endregion

        #region Documents

        /// <summary>
        /// Adds PDF documents to the envelope, or replaces the document of a template.
        /// </summary>
        public void AddDocument()
        {
            if (m_readOnly || this.File == null)
            {
                return;
            }
            // A template has one document, so adding to a template that already has one replaces
            // its PDF instead.
            if (m_template != null && m_template.Document != null)
            {
                this.ChangeDocumentSource(m_template.Document);
                return;
            }
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "PDF (*.pdf)|*.pdf";
                // Several files can be picked only for an envelope.
                dialog.Multiselect = m_envelope != null;
                dialog.InitialDirectory = Preferences.LastDocumentFolder;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                this.AddDocuments(dialog.FileNames);
            }
        }

        /// <summary>
        /// Adds PDF files as documents and shows the first new page.
        /// </summary>
        internal void AddDocuments(string[] fileNames)
        {
            List<Document> added = new List<Document>();
            foreach (string fileName in fileNames)
            {
                FileInfo file = new FileInfo(fileName);
                // Updated for each file, so the folder of the last file is the one remembered.
                Preferences.LastDocumentFolder = file.DirectoryName;
                if (m_envelope != null)
                {
                    added.Add(m_envelope.Documents.Add(file, false));
                }
                else
                {
                    // For a template each file replaces the document; the dialog allows only one
                    // file there.
                    Document document = new Document(m_template, Guid.NewGuid(), file, false);
                    m_template.Document = document;
                    added.Add(document);
                }
            }
            // Only the new envelope documents are recognised; the tiles are rebuilt because new
            // overlays can bring recipients.
            if (m_envelope != null && Preferences.IntelligentDocumentRecognition)
            {
                this.RecognizeDocuments(added);
                this.LoadRecipients();
            }
            this.ReloadPages();
            if (added.Count > 0)
            {
                // Jumps to the first page of the first added document.
                this.GoToDocument(added[0]);
            }
            this.SetState();
        }

        /// <summary>
        /// Replaces the PDF of a document by another file; tabs past its last page are removed.
        /// </summary>
        internal void ChangeDocumentSource(Document document)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "PDF (*.pdf)|*.pdf";
                dialog.InitialDirectory = System.IO.File.Exists(document.Source) ? Path.GetDirectoryName(document.Source) : Preferences.LastDocumentFolder;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // The replacement document is built only to read the new file's bytes and page
                // count; the existing document keeps its id and its tabs.
                Document replacement = new Document(this.File, Guid.NewGuid(), new FileInfo(dialog.FileName), false);
                // For a template whose new PDF cannot show tabs, the user must confirm; No leaves
                // everything as it was.
                if (m_template != null && !m_template.CanDocumentDisplayTabs(replacement) &&
                    MessageBox.Show(this, Properties.Resources.EnvEditor_ReplaceDocTabsOff, Application.ProductName, MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
                // Tabs on pages the new file lacks are removed. Example: a five-page document
                // replaced by a three-page file loses its tabs on pages 4 and 5.
                this.RemoveTabs(this.GetAllTabs().FindAll(delegate(Tab t) { return t.Document == document && t.PageNumber > replacement.Pages; }));
                document.PdfBytes = replacement.PdfBytes;
                document.Pages = replacement.Pages;
                document.Source = replacement.Source;
            }
            this.ReloadPages();
            this.SetState();
        }

        /// <summary>
        /// Removes a document and its tabs, after asking.
        /// </summary>
        internal void RemoveDocument(Document document)
        {
            if (m_readOnly || MessageBox.Show(this, string.Format(Properties.Resources.EnvEditor_DeleteDocument, document.Name), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            // Tabs go first, then the document's overlays and the document itself.
            this.RemoveTabs(this.GetAllTabs().FindAll(delegate(Tab t) { return t.Document == document; }));
            if (m_envelope != null)
            {
                m_envelope.TabOverlays.Remove(document);
                m_envelope.Documents.Remove(document);
            }
            else
            {
                m_template.RemoveDocument(document.Id);
            }
            // Tiles are rebuilt because the removed overlays may have brought recipients.
            this.LoadRecipients();
            this.ReloadPages();
            this.SetState();
        }

        /// <summary>
        /// Opens the templates applied to an envelope document.
        /// </summary>
        internal void ChangeOverlay(Document document)
        {
            // The dialog gets the document only for an envelope; a template passes null.
            using (ChangeOverlayDialog dialog = new ChangeOverlayDialog(m_envelope != null ? document : null))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.LoadRecipients();
                    this.pagesViewMain.InvalidatePages();
                    this.pagesViewThumbnails.InvalidatePages();
                }
            }
        }

        /// <summary>
        /// The documents with no template recognised on them.
        /// </summary>
        private List<Document> GetUnrecognizedDocuments()
        {
            List<Document> documents = new List<Document>();
            // Reads m_envelope directly, so this is for envelopes only.
            foreach (Document document in m_envelope.Documents)
            {
                if (document.Template == null)
                {
                    documents.Add(document);
                }
            }
            return documents;
        }

        /// <summary>
        /// Matches the documents against the template index and lays the matching templates'
        /// tabs over them.
        /// </summary>
        private void RecognizeDocuments(List<Document> documents)
        {
            // An empty list returns before the cursor is changed.
            if (documents.Count == 0)
            {
                return;
            }
            Cursor cursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                using (TemplateIndex index = new TemplateIndex())
                {
                    foreach (Document document in documents)
                    {
                        List<TemplateRating> ratings = new List<TemplateRating>();
                        // The index is searched with the sensitivity from Preferences; ratings
                        // that don't fit the document are pruned, and a document with none left is
                        // skipped.
                        index.FindMatches(document.PdfBytes, Preferences.AutomaticTemplateMatchingSensitivity, 0, new List<string>(), ratings);
                        index.RemoveInvalidTemplateRatings(document, ratings);
                        if (ratings.Count == 0)
                        {
                            continue;
                        }
                        // The remaining ratings are combined into one megaTemplate, laid over the
                        // document as an overlay.
                        Template megaTemplate = TemplateIndex.CreateMegaTemplate(ratings, true);
                        m_envelope.TabOverlays.Add(megaTemplate, document, true);
                        // OR-ed, so a document that already transforms its PDF fields keeps doing
                        // so.
                        document.TransformPdfFields = document.TransformPdfFields || megaTemplate.Document.TransformPdfFields;
                        Tab.PlaceAllAnchoredTabs(megaTemplate);
                        // The ratings and the AutoRecognized flag stay on the document.
                        document.MegaTemplateRatings = ratings;
                        document.AutoRecognized = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure stops the remaining documents and is only logged; documents handled
                // before it keep their overlays.
                Logger.Write("Document recognition failed: " + ex.ToString(), LogCategories.UI.ToString(), 2);
            }
            finally
            {
                // Restores the cursor found on entry rather than the default.
                this.Cursor = cursor;
            }
        }

        /// <summary>
        /// Rewrites the PDF of a document through PDFsharp and reads its pages again.
        /// </summary>
        private void ModifyPdf(Document document, Action<PdfSharp.Pdf.PdfDocument> change)
        {
            using (MemoryStream input = new MemoryStream(document.PdfBytes))
            using (MemoryStream output = new MemoryStream())
            {
                // The PDF is opened for modification from the current bytes; the change delegate
                // edits it in memory.
                PdfSharp.Pdf.PdfDocument pdf = PdfSharp.Pdf.IO.PdfReader.Open(input, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Modify);
                change(pdf);
                // The page count is read before saving and stored with the new bytes, so a change
                // that adds or removes pages leaves Pages matching. Callers reload the views
                // afterwards.
                int pages = pdf.PageCount;
                pdf.Save(output, false);
                document.PdfBytes = output.ToArray();
                document.Pages = pages;
            }
        }

        private void GoToDocument(Document document)
        {
            // Finds the view of the document's first page; its index plus one is the 1-based
            // TopPageNumber.
            PageView pageView = this.pagesViewMain.GetPageView(document, 1);
            if (pageView != null)
            {
                this.TopPageNumber = this.pagesViewMain.PageViews.IndexOf(pageView) + 1;
            }
        }

        /// <summary>
        /// The documents and the recipients (or the envelope's properties) in one dialog.
        /// </summary>
        public void ManageEnvelope(bool recipientsPage)
        {
            if (this.File == null)
            {
                return;
            }
            using (ManageEnvelopeDialog dialog = new ManageEnvelopeDialog(this, recipientsPage))
            {
                dialog.ShowDialog(this);
            }
            // The whole view is rebuilt whatever the dialog returns.
            this.LoadData();
        }

        internal List<Document> Documents
        {
            get { return this.GetDocuments(); }
        }

        internal List<List<Recipient>> RecipientGroups
        {
            // A new list of the grouped recipients, in the same grouping and order as the tiles.
            get { return new List<List<Recipient>>(Recipient.GetGroupedandSortedRecipients(m_envelope, m_template).Values); }
        }

        #endregion

        #region Pages and zoom

        public void StopRenderingPages()
        {
            // Loading empty lists clears both page views, so no pages are rendered any more.
            this.pagesViewMain.LoadPages(new List<Document>(), true);
            this.pagesViewThumbnails.LoadPages(new List<Document>(), true);
        }

        /// <summary>
        /// Shows the top page in the page box, the thumbnails and the documents combo box.
        /// </summary>
        private void UpdatePageControls()
        {
            int count = this.pagesViewMain.PageViews.Count;
            int top = this.pagesViewMain.TopPageNumber;
            // With no pages the box is empty; the tool tip shows the top page and the count.
            this.tsTxtPage.Text = count == 0 ? string.Empty : top.ToString();
            this.tsTxtPage.ToolTipText = string.Format(Properties.Resources.Tagger_PageToolTip, top, count);
            // Example: page 3 of 10 enables all four buttons; page 10 of 10 disables Next and
            // Last.
            this.tsBtnNavFirstPage.Enabled = this.tsBtnNavPrevPage.Enabled = top > 1;
            this.tsBtnNavLastPage.Enabled = this.tsBtnNavNextPage.Enabled = top < count;
            if (count > 0)
            {
                PageView pageView = this.pagesViewMain.PageViews[top - 1];
                // Thumbnails share the main view's page order, so the same index marks the current
                // thumbnail.
                this.pagesViewThumbnails.CurrentPageView = this.pagesViewThumbnails.PageViews.Count >= top ? this.pagesViewThumbnails.PageViews[top - 1] : null;
                this.pagesViewThumbnails.InvalidatePages();
                // Guarded so that selecting the combo item from code does not navigate back
                // through GoToDocument.
                m_loading = true;
                foreach (DocumentItem item in this.cboDocuments.Items)
                {
                    if (item.Document == pageView.Page.Document)
                    {
                        this.cboDocuments.SelectedItem = item;
                    }
                }
                m_loading = false;
            }
        }

        private void UpdateZoomControls()
        {
            ZoomLevels level = this.pagesViewMain.ZoomLevel;
            // The item at index i is checked when ZoomLevels has value i, so this array must
            // follow the enum's order.
            ToolStripMenuItem[] items = new ToolStripMenuItem[] { this.tsmiZoom200, this.tsmiZoom150, this.tsmiZoom100, this.tsmiZoom75, this.tsmiZoom50, this.tsmiZoom25, this.tsmiZoomFullPage, this.tsmiZoomPageWidth };
            for (int i = 0; i < items.Length; i++)
            {
                items[i].Checked = (int)level == i;
            }
            // The text box always shows the numeric zoom, even for the full-page and page-width
            // levels.
            this.tsTxtZoom.Text = this.pagesViewMain.CustomZoom + "%";
        }

        private void Zoom(int direction)
        {
            // Zooming in takes the first step above the current zoom; zooming out takes the last
            // step below it. Example: at 100, in gives 150 and out gives 75; at 200 or above, in
            // keeps the zoom as it is.
            int current = this.pagesViewMain.CustomZoom;
            int next = current;
            foreach (int step in ZoomSteps)
            {
                if (direction > 0 && step > current)
                {
                    next = step;
                    break;
                }
                if (direction < 0 && step < current)
                {
                    next = step;
                }
            }
            // The top page is kept across the zoom change, as in the ZoomLevel setter.
            int topPage = this.pagesViewMain.TopPageNumber;
            this.pagesViewMain.CustomZoom = next;
            this.pagesViewMain.TopPageNumber = topPage;
            this.UpdateZoomControls();
        }

        #endregion

        #region Save and send

        /// <summary>
        /// Saves the envelope to its folder (drafts) or the template; read-only and server
        /// templates cannot be saved.
        /// </summary>
        public bool SaveData()
        {
            if (this.File == null)
            {
                return false;
            }
            if (m_readOnly)
            {
                this.ShowMessage(Properties.Resources.EnvelopeEditor_ReadOnlyCantSave);
                return false;
            }
            // Templates in the temporary web templates folder are server-side and cannot be saved.
            if (m_template != null && object.Equals(m_template.Directory, Preferences.TemporaryWebTemplatesFolder))
            {
                this.ShowMessage(Properties.Resources.EnvelopeEditor_ServerSideTemplateCantSave);
                return false;
            }
            // An empty or blank name is refused, with the message that fits the file type.
            if (string.IsNullOrWhiteSpace(this.File.Name))
            {
                this.ShowMessage(m_template != null ? Properties.Resources.AutoCreateTemplateRolesDialog_TemplateNameMissing : Properties.Resources.EnvEditor_NameRequired);
                return false;
            }
            try
            {
                this.File.SaveToDisk();
            }
            catch (Exception ex)
            {
                Logger.Write("Save failed: " + ex.ToString(), LogCategories.UI.ToString(), 2);
                this.ShowMessage(m_template != null ? Properties.Resources.Tagger_CannotSaveTemplate : Properties.Resources.EnvelopeEditor_CannotSave);
                return false;
            }
            this.SetState();
            return true;
        }

        /// <summary>
        /// Sends the envelope: checks it, asks, then moves it to the outbox for the sender, or
        /// sends a bulk envelope at once.
        /// </summary>
        public bool Send()
        {
            if (m_envelope == null || m_readOnly)
            {
                return false;
            }
            // Checks run in order: total size, the envelope's own validation, being online, then
            // the user's confirmation; any failure returns false before anything is sent.
            if (m_envelope.GetTotalDocumentSize() > Envelope.GetMaxEnvelopeSize(m_envelope))
            {
                this.ShowMessage(Properties.Resources.TotalDocumentSizeTooBig);
                return false;
            }
            ICollection<Envelope.ValidationMessage> validationMessages;
            if (!m_envelope.ReadyToSend(out validationMessages))
            {
                // All validation messages are shown together, one per line.
                List<string> messages = new List<string>();
                foreach (Envelope.ValidationMessage message in validationMessages)
                {
                    messages.Add(message.message);
                }
                ValidationErrorDialog.ShowValidationMessage(this, string.Join(Environment.NewLine, messages.ToArray()));
                return false;
            }
            if (!AutoWebProxy.IsNetConnectOnline)
            {
                // Offline, bulk envelopes get their own message.
                this.ShowMessage(m_envelope.ContainsBulkRecipient ? Properties.Resources.EnvEditor_OnlineSendingBulk : Properties.Resources.EnvEditor_SendOffline);
                return false;
            }
            if (MessageBox.Show(this, Properties.Resources.Send_AreYouSure, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return false;
            }
            try
            {
                // Bulk envelopes are sent at once through the progress dialog; a failure shows the
                // last failed web call's message.
                if (m_envelope.ContainsBulkRecipient)
                {
                    using (BulkProgressDialog dialog = new BulkProgressDialog(m_envelope))
                    {
                        if (dialog.ShowDialog(this) != DialogResult.OK)
                        {
                            this.ShowMessage(Properties.Resources.Tagger_CannotSendEnvelope + Environment.NewLine + dialog.LastFailedWebCallStatus.Message);
                            return false;
                        }
                    }
                    m_envelope.MoveBulkEnvelopeToSentFolder();
                }
                else
                {
                    // Other envelopes are moved to the outbox.
                    m_envelope.GoToOutbox();
                }
                // Placing the anchored tabs of a file read from disk leaves it unchanged.
            if (!string.IsNullOrEmpty(m_envelope.FileName))
            {
                m_envelope.ClearDirty();
            }
            }
            catch (Exception ex)
            {
                Logger.Write("Send failed: " + ex.ToString(), LogCategories.UI.ToString(), 2);
                this.ShowMessage(Properties.Resources.Tagger_CannotSendEnvelope);
                return false;
            }
            return true;
        }

        private void ShowMessage(string message)
        {
            MessageBox.Show(this, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Enables the tool bar for the selection and tells the editor.
        /// </summary>
        private void SetState()
        {
            // Skipped while loading; LoadData calls it once when done.
            if (m_loading)
            {
                return;
            }
            // Delete is enabled only with a selection in an editable file.
            this.tsBtnDelete.Enabled = !m_readOnly && m_selectedTabs.Count > 0;
            this.UpdatePageControls();
            if (this.OnSetState != null)
            {
                this.OnSetState(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Context menus

        /// <summary>
        /// A right click on a selected tab opens the tab menu, anywhere else the document menu.
        /// </summary>
        internal void ShowPageContextMenu(PageView pageView, Point clientPoint)
        {
            // Stored before the mode check, so the menu handlers always see the latest
            // right-click.
            m_contextPageView = pageView;
            m_contextPoint = pageView.ToPagePoint(clientPoint);
            if (m_idrRegionsMode)
            {
                return;
            }
            Tab hit = pageView.HitTestTab(m_contextPoint);
            // The tab menu opens only on a tab that is already selected; anywhere else, or on an
            // unselected tab, the document menu opens.
            if (hit != null && m_selectedTabs.Contains(hit))
            {
                this.contextMenuPagesView.Show(pageView, clientPoint);
            }
            else
            {
                this.rightClickDoc.Show(pageView, clientPoint);
            }
        }

        private void contextMenuPagesView_Opening(object sender, CancelEventArgs e)
        {
            // With no selection the tab menu does not open at all.
            if (m_selectedTabs.Count == 0)
            {
                e.Cancel = true;
                return;
            }
            // The recipient submenu is rebuilt each time; an entry is checked only when every
            // selected tab belongs to it.
            this.tsmiRecipients.DropDownItems.Clear();
            foreach (Recipient recipient in this.GetRecipients())
            {
                ToolStripMenuItem item = new ToolStripMenuItem(recipient.DisplayNameWithRoutingOrder, null, new EventHandler(this.tsmiRecipient_Click));
                item.Tag = recipient;
                item.Checked = m_selectedTabs.TrueForAll(delegate(Tab t) { return t.RecipientId == recipient.Id; });
                this.tsmiRecipients.DropDownItems.Add(item);
            }
            this.tsmiRecipients.Enabled = !m_readOnly;
            // Locked and Required apply only to templates.
            this.tsmiLocked.Visible = this.tsmiRequired.Visible = m_template != null;
            this.tsmiLocked.Checked = m_selectedTabs.TrueForAll(delegate(Tab t) { return t.Locked; });
            this.tsmiRequired.Checked = m_selectedTabs.TrueForAll(delegate(Tab t) { return t.Required; });
            this.tsmiAnchor.Checked = m_selectedTabs.TrueForAll(delegate(Tab t) { return t.Anchored; });
            // Anchor and Properties act on one tab, so they need exactly one selected.
            this.tsmiAnchor.Enabled = m_selectedTabs.Count == 1;
            this.tsmiPaste.Enabled = s_tabsClipboard.Count > 0;
            this.tsmiProperties.Enabled = m_selectedTabs.Count == 1;
            this.tsmiLocked.Enabled = this.tsmiRequired.Enabled = this.tsmiCut.Enabled = this.tsmiDelete.Enabled = !m_readOnly;
        }

        /// <summary>
        /// Gives the selected tabs to another recipient.
        /// </summary>
        private void tsmiRecipient_Click(object sender, EventArgs e)
        {
            Recipient recipient = (Recipient)((ToolStripItem)sender).Tag;
            // A copy is walked while each tab moves out of its old collection and through AddTab
            // into the new recipient's.
            foreach (Tab tab in new List<Tab>(m_selectedTabs))
            {
                if (tab.ParentTabCollection != null)
                {
                    tab.ParentTabCollection.Remove(tab);
                }
                this.AddTab(tab, recipient);
            }
            this.pagesViewMain.InvalidatePages();
            this.SetState();
        }

        private void ContextMenuPagesView_Click(object sender, EventArgs e)
        {
            try
            {
                if (sender == this.tsmiLocked)
                {
                    // The new state is the opposite of the check mark, which was on only if all
                    // selected tabs had it. Example: two of three tabs locked means unchecked, so
                    // all three get locked.
                    bool locked = !this.tsmiLocked.Checked;
                    m_selectedTabs.ForEach(delegate(Tab t) { t.Locked = locked; });
                }
                else if (sender == this.tsmiRequired)
                {
                    bool required = !this.tsmiRequired.Checked;
                    m_selectedTabs.ForEach(delegate(Tab t) { t.Required = required; });
                }
                else if (sender == this.tsmiAnchor)
                {
                    Tab tab = m_selectedTabs[0];
                    // Un-anchoring turns the anchored tab's placements into normal tabs before the
                    // flag is cleared; anchoring goes through the properties dialog with the
                    // anchor pre-checked.
                    if (tab.Anchored)
                    {
                        tab.ParentTabCollection.FlattenAnchoredTabsToNormal(tab);
                        tab.Anchored = false;
                    }
                    else
                    {
                        this.ShowTabPropertiesDialog(tab, true);
                    }
                }
                else if (sender == this.tsmiCut)
                {
                    this.CutSelectedTabs();
                }
                else if (sender == this.tsmiCopy)
                {
                    this.CopySelectedTabs();
                }
                else if (sender == this.tsmiPaste)
                {
                    this.PasteTabs(m_contextPageView.Page, m_contextPoint);
                }
                else if (sender == this.tsmiDelete)
                {
                    this.DeleteSelectedTabs(true);
                }
                else if (sender == this.tsmiProperties)
                {
                    this.ShowTabPropertiesDialog(m_selectedTabs[0]);
                }
                this.pagesViewMain.InvalidatePages();
                this.SetState();
            }
            catch (Exception ex)
            {
                // The "UI Policy" exception policy decides whether the exception is rethrown.
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        private void rightClickDoc_Opening(object sender, CancelEventArgs e)
        {
            // No page was right-clicked, so there is nothing for the menu to act on.
            if (m_contextPageView == null)
            {
                e.Cancel = true;
                return;
            }
            // Identifying words and password are template items; recognition is an envelope item.
            this.identifyingWordsToolStripMenuItem.Visible = m_template != null;
            this.passwordToolStripMenuItem.Visible = m_template != null;
            this.recognizeNowToolStripMenuItem.Visible = m_envelope != null;
            this.changeSourceToolStripMenuItem.Enabled = !m_readOnly;
            this.rotateDocStripMenuItem.Enabled = !m_readOnly;
            // Deleting a page needs at least two, so a document never loses its last page.
            this.deletePageToolStripMenuItem.Enabled = !m_readOnly && m_contextPageView.Page.Document.Pages > 1;
            this.identifyingWordsToolStripMenuItem.Enabled = this.passwordToolStripMenuItem.Enabled = this.recognizeNowToolStripMenuItem.Enabled = !m_readOnly;
            this.tsmiPasteTab.Enabled = !m_readOnly && s_tabsClipboard.Count > 0;
        }

        private void identifyingWordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (IdentifyingWordsDialog dialog = new IdentifyingWordsDialog(m_template, m_contextPageView.Page, this.identifyingWordsToolStripMenuItem.Text))
            {
                dialog.ShowDialog(this);
            }
        }

        private void passwordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (PasswordDialog dialog = new PasswordDialog(m_template, this.passwordToolStripMenuItem.Text))
            {
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// The source of an envelope document's tabs is the templates laid over it; a template's
        /// source is its PDF.
        /// </summary>
        private void changeSourceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_envelope != null)
            {
                this.ChangeOverlay(m_contextPageView.Page.Document);
            }
            else
            {
                this.ChangeDocumentSource(m_contextPageView.Page.Document);
            }
        }

        /// <summary>
        /// Turns every page of the document a quarter turn, with its tabs.
        /// </summary>
        private void rotateDocStripMenuItem_Click(object sender, EventArgs e)
        {
            Document document = m_contextPageView.Page.Document;
            try
            {
                this.ModifyPdf(document, delegate(PdfSharp.Pdf.PdfDocument pdf)
                {
                    foreach (PdfSharp.Pdf.PdfPage page in pdf.Pages)
                    {
                        // Adds a quarter turn to each page's own rotation, wrapping at 360: 270
                        // becomes 0.
                        page.Rotate = (page.Rotate + 90) % 360;
                    }
                });
                // The rotated PDF is read again so each tab is turned against its page's new
                // geometry; tab.PageNumber is 1-based.
                using (MemoryStream stream = new MemoryStream(document.PdfBytes))
                {
                    TallComponents.PDF.Rasterizer.Document rotated = new TallComponents.PDF.Rasterizer.Document(stream);
                    foreach (Tab tab in this.GetAllTabs().FindAll(delegate(Tab t) { return t.Document == document; }))
                    {
                        Tab.RotateTab(tab, rotated.Pages[tab.PageNumber - 1], 90);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failure is logged and shown; the pages are reloaded either way.
                Logger.Write("Rotate failed: " + ex.ToString(), LogCategories.UI.ToString(), 2);
                this.ShowMessage(Properties.Resources.Tagger_ErrorRotatingPDF);
            }
            this.ReloadPages();
        }

        private void deletePageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Page page = m_contextPageView.Page;
            // The question names the 1-based page number.
            if (MessageBox.Show(this, string.Format(Properties.Resources.Tagger_DeletePdfPage, page.PageNumber), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            // The page is removed from the PDF by its 0-based index.
            this.ModifyPdf(page.Document, delegate(PdfSharp.Pdf.PdfDocument pdf) { pdf.Pages.RemoveAt(page.PageNumber - 1); });
            // The selection is cleared first, since removed tabs could be in it.
            this.SelectTab(null, false);
            if (m_envelope != null)
            {
                // Tabs on the deleted page are removed from the envelope's own tabs and from every
                // recipient's tabs, template recipients included.
                m_envelope.Tabs.RemoveTabsOnDeletedDocumentPage(page.Document, page.PageNumber);
            }
            foreach (Recipient recipient in this.GetRecipients())
            {
                recipient.Tabs.RemoveTabsOnDeletedDocumentPage(page.Document, page.PageNumber);
            }
            this.ReloadPages();
            this.SetState();
        }

        private void recognizeDocumentNowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Recognises only the document that was right-clicked.
            this.RecognizeAndReload(new List<Document>(new Document[] { m_contextPageView.Page.Document }));
        }

        private void recognizeUnrecognizedDocumentsNowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.RecognizeAndReload(this.GetUnrecognizedDocuments());
        }

        private void recognizeAllDocumentsNowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.RecognizeAndReload(new List<Document>(m_envelope.Documents));
        }

        private void RecognizeAndReload(List<Document> documents)
        {
            // After recognition the tiles are rebuilt, since new overlays can bring recipients,
            // and both views redraw the overlay tabs.
            this.RecognizeDocuments(documents);
            this.LoadRecipients();
            this.pagesViewMain.InvalidatePages();
            this.pagesViewThumbnails.InvalidatePages();
            this.SetState();
        }

        private void tsmiPasteTab_Click(object sender, EventArgs e)
        {
            // Pastes with the first clipboard tab at the right-clicked point.
            this.PasteTabs(m_contextPageView.Page, m_contextPoint);
        }

        #endregion

        #region Tool bar and panels

        /// <summary>
        /// One handler serves the tool bar and the side panel buttons, choosing the action by
        /// sender.
        /// </summary>
        private void ToolBar_Click(object sender, EventArgs e)
        {
            try
            {
                if (sender == this.tsmiNewDocument || sender == this.gradientPanelDocumentAdd)
                {
                    this.AddDocument();
                }
                else if (sender == this.tsmiNewRecipient || sender == this.gradientPanelRecipientsAdd)
                {
                    this.AddRecipient();
                }
                else if (sender == this.tsBtnSave)
                {
                    this.SaveData();
                }
                else if (sender == this.tsBtnDelete)
                {
                    this.DeleteSelectedTabs(true);
                }
                else if (sender == this.tsBtnSend)
                {
                    // A sent envelope closes its editor, as the editor's Send menu does.
                    if (this.Send() && this.FindForm() != null)
                    {
                        // After a successful send the hosting form closes with OK; the return
                        // skips SetState on the closing form.
                        this.FindForm().DialogResult = DialogResult.OK;
                        this.FindForm().Close();
                        return;
                    }
                }
                else if (sender == this.tsBtnNavFirstPage)
                {
                    this.TopPageNumber = 1;
                }
                else if (sender == this.tsBtnNavPrevPage)
                {
                    this.TopPageNumber = this.TopPageNumber - 1;
                }
                else if (sender == this.tsBtnNavNextPage)
                {
                    this.TopPageNumber = this.TopPageNumber + 1;
                }
                else if (sender == this.tsBtnNavLastPage)
                {
                    this.TopPageNumber = this.pagesViewMain.PageViews.Count;
                }
                else if (sender == this.tsBtnZoomIn)
                {
                    this.Zoom(1);
                }
                else if (sender == this.tsBtnZoomOut)
                {
                    this.Zoom(-1);
                }
                else if (sender == this.tsmiZoom200)
                {
                    this.ZoomLevel = ZoomLevels.Zoom200;
                }
                else if (sender == this.tsmiZoom150)
                {
                    this.ZoomLevel = ZoomLevels.Zoom150;
                }
                else if (sender == this.tsmiZoom100)
                {
                    this.ZoomLevel = ZoomLevels.Zoom100;
                }
                else if (sender == this.tsmiZoom75)
                {
                    this.ZoomLevel = ZoomLevels.Zoom75;
                }
                else if (sender == this.tsmiZoom50)
                {
                    this.ZoomLevel = ZoomLevels.Zoom50;
                }
                else if (sender == this.tsmiZoom25)
                {
                    this.ZoomLevel = ZoomLevels.Zoom25;
                }
                else if (sender == this.tsmiZoomFullPage)
                {
                    this.ZoomLevel = ZoomLevels.FullPage;
                }
                else if (sender == this.tsmiZoomPageWidth)
                {
                    this.ZoomLevel = ZoomLevels.PageWidth;
                }
                else if (sender == this.tsBtnHand)
                {
                    this.CursorMode = CursorModes.Hand;
                }
                else if (sender == this.tsBtnPointer)
                {
                    this.CursorMode = CursorModes.Pointer;
                }
                else if (sender == this.tsBtnIdrRegions)
                {
                    this.IdrRegionsMode = this.tsBtnIdrRegions.Checked;
                }
                this.SetState();
            }
            catch (Exception ex)
            {
                // Exceptions are logged, then the "UI Policy" exception policy decides whether to
                // rethrow.
                Logger.Write(ex.ToString(), LogCategories.UI.ToString(), 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// The hand button stays pressed while hand mode is on.
        /// </summary>
        private void tsBtnHand_MouseUp(object sender, MouseEventArgs e)
        {
            // After the click, the check is set again from the mode the page view actually has.
            this.tsBtnHand.Checked = this.CursorMode == CursorModes.Hand;
        }

        private void tsTxtPage_KeyUp(object sender, KeyEventArgs e)
        {
            int page;
            // Acts only on Enter with a whole number; any other text is ignored.
            if (e.KeyCode == Keys.Enter && int.TryParse(this.tsTxtPage.Text, out page))
            {
                this.TopPageNumber = page;
            }
        }

        private void tsTxtZoom_KeyUp(object sender, KeyEventArgs e)
        {
            int zoom;
            // Accepts "150" and "150%" alike; spaces and trailing percent signs are stripped
            // before parsing.
            if (e.KeyCode == Keys.Enter && int.TryParse(this.tsTxtZoom.Text.Trim().TrimEnd('%'), out zoom))
            {
                // The top page is kept across the zoom change.
                int topPage = this.pagesViewMain.TopPageNumber;
                this.pagesViewMain.CustomZoom = zoom;
                this.pagesViewMain.TopPageNumber = topPage;
                this.UpdateZoomControls();
            }
        }

        private void cboDocuments_SelectedIndexChanged(object sender, EventArgs e)
        {
            DocumentItem item = this.cboDocuments.SelectedItem as DocumentItem;
            // Ignores selections made from code while m_loading is set.
            if (!m_loading && item != null)
            {
                this.GoToDocument(item.Document);
            }
        }

        private void pagesViewMain_PageChanged(object sender, EventArgs e)
        {
            this.UpdatePageControls();
        }

        private void pagesViewMain_Scroll(object sender, ScrollEventArgs e)
        {
            this.UpdatePageControls();
        }

        private void pagesViewMain_Resize(object sender, EventArgs e)
        {
            this.UpdateZoomControls();
        }

        private void pagesViewMain_TabSelected(object sender, EventArgs e)
        {
            this.SetState();
        }

        private void pagesViewMain_MatchBoxSelected(object sender, EventArgs e)
        {
            this.SetState();
        }

        private void pagesViewMain_TabDoubleClicked(object sender, Tab tab)
        {
            this.ShowTabPropertiesDialog(tab);
        }

        private void pagesViewThumbnails_AddPage(object sender, EventArgs e)
        {
            this.AddDocument();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            CloseButtonControl closeButton = sender as CloseButtonControl;
            // Only close buttons that carry a document remove one.
            if (closeButton != null && closeButton.Document != null)
            {
                this.RemoveDocument(closeButton.Document);
            }
        }

        private void gradientPanelDocumentEdit_Click(object sender, EventArgs e)
        {
            this.ManageEnvelope(false);
        }

        private void gradientPanelRecipientsEdit_Click(object sender, EventArgs e)
        {
            this.ManageEnvelope(true);
        }

        /// <summary>
        /// The add and edit buttons of the side panels show only while the mouse is on their picture.
        /// </summary>
        private void HideGradientPanelButtons(object sender, EventArgs e)
        {
            // Hides all four so that at most one shows at a time.
            this.gradientPanelDocumentAdd.Visible = false;
            this.gradientPanelDocumentEdit.Visible = false;
            this.gradientPanelRecipientsAdd.Visible = false;
            this.gradientPanelRecipientsEdit.Visible = false;
        }

        private void ShowGradientPanelButton(GradientPanel button)
        {
            this.HideGradientPanelButtons(button, EventArgs.Empty);
            // In read-only mode only the edit buttons show; the add buttons stay hidden.
            button.Visible = !m_readOnly || button == this.gradientPanelDocumentEdit || button == this.gradientPanelRecipientsEdit;
            button.BringToFront();
        }

        private void picDocumentsAdd_MouseEnter(object sender, EventArgs e)
        {
            this.ShowGradientPanelButton(this.gradientPanelDocumentAdd);
        }

        private void picDocumentsEdit_MouseEnter(object sender, EventArgs e)
        {
            this.ShowGradientPanelButton(this.gradientPanelDocumentEdit);
        }

        private void picRecipientsAdd_MouseEnter(object sender, EventArgs e)
        {
            this.ShowGradientPanelButton(this.gradientPanelRecipientsAdd);
        }

        private void picRecipientsEdit_MouseEnter(object sender, EventArgs e)
        {
            this.ShowGradientPanelButton(this.gradientPanelRecipientsEdit);
        }

        private void gradientPanel_MouseDown(object sender, MouseEventArgs e)
        {
            GradientPanel panel = (GradientPanel)sender;
            // The pressed colours show while the button is held; mouse up restores the hover
            // colours.
            panel.GradientStartColor = GraphicsUtil.OrangeMouseDownGradientStartColor;
            panel.GradientEndColor = GraphicsUtil.OrangeMouseDownGradientEndColor;
            panel.Invalidate();
        }

        private void gradientPanel_MouseUp(object sender, MouseEventArgs e)
        {
            GradientPanel panel = (GradientPanel)sender;
            panel.GradientStartColor = GraphicsUtil.OrangeMouseOverGradientStartColor;
            panel.GradientEndColor = GraphicsUtil.OrangeMouseOverGradientEndColor;
            panel.Invalidate();
        }

        #endregion

        #region Palette drag

        private void tvTabs_MouseDown(object sender, MouseEventArgs e)
        {
            TreeNode node = this.tvTabs.GetNodeAt(e.Location);
            // Only a left press on a node that carries a tab arms a drag; the library folder node
            // has no tab.
            m_dragNode = node != null && node.Tag is Tab && e.Button == MouseButtons.Left ? node : null;
            m_dragStart = e.Location;
        }

        private void tvTabs_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_dragNode == null || m_readOnly || e.Button != MouseButtons.Left)
            {
                return;
            }
            Size dragSize = SystemInformation.DragSize;
            // The drag starts only after the mouse leaves the system drag rectangle, so a plain
            // click does not start one.
            if (Math.Abs(e.X - m_dragStart.X) > dragSize.Width || Math.Abs(e.Y - m_dragStart.Y) > dragSize.Height)
            {
                Tab tab = (Tab)m_dragNode.Tag;
                // Cleared first so further mouse moves don't start a second drag.
                m_dragNode = null;
                this.pagesViewMain.AddingTab = tab;
                // DoDragDrop returns only when the drag ends, so AddingTab is reset right after
                // the drop or cancel.
                this.tvTabs.DoDragDrop(tab, DragDropEffects.Copy);
                this.pagesViewMain.AddingTab = null;
            }
        }

        private void tvTabs_MouseUp(object sender, MouseEventArgs e)
        {
            m_dragNode = null;
        }

        /// <summary>
        /// A chosen palette tab is placed by the next click on a page.
        /// </summary>
        private void tvTabs_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Shows the node's tool tip as the hint, or the original hint when the node has none.
            this.lblDragDropHint.Text = string.IsNullOrEmpty(e.Node.ToolTipText) ? m_dragDropHint : e.Node.ToolTipText;
            // Selections made from code report Unknown and are ignored; a user selection arms the
            // tab so the next click on a page places it.
            if (e.Action != TreeViewAction.Unknown && !m_readOnly)
            {
                this.pagesViewMain.AddingTab = e.Node.Tag as Tab;
            }
        }

        #endregion

        #region Header

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // Writes the name to the file only for user edits in an editable, loaded file.
            if (!m_loading && this.File != null && !m_readOnly)
            {
                this.File.Name = this.txtName.Text;
            }
        }

        /// <summary>
        /// The one-line description opens the multi-line box over it for editing.
        /// </summary>
        private void txtDescription_Enter(object sender, EventArgs e)
        {
            if (m_readOnly)
            {
                return;
            }
            // The multi-line box is placed over the one-line box at the same screen spot, five
            // lines tall.
            Point location = this.PointToClient(this.txtDescription.Parent.PointToScreen(this.txtDescription.Location));
            this.txtDescriptionML.Bounds = new Rectangle(location, new Size(this.txtDescription.Width, this.txtDescription.Height * 5));
            this.txtDescriptionML.Visible = true;
            this.txtDescriptionML.BringToFront();
            // Focus moves after the Enter event has finished, through BeginInvoke.
            this.BeginInvoke(new MethodInvoker(delegate { this.txtDescriptionML.Focus(); }));
        }

        private void txtDescriptionML_TextChanged(object sender, EventArgs e)
        {
            if (!m_loading && this.File != null && !m_readOnly)
            {
                this.Description = this.txtDescriptionML.Text;
                // The one-line box shows the same text with line breaks as spaces.
                this.txtDescription.Text = this.txtDescriptionML.Text.Replace(Environment.NewLine, " ");
            }
        }

        private void txtDescriptionML_Leave(object sender, EventArgs e)
        {
            // Hidden when focus leaves; the text was already written through TextChanged.
            this.txtDescriptionML.Visible = false;
        }

        private void comboBoxVaulting_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while loading, without a file, or with nothing selected.
            if (m_loading || this.File == null || this.comboBoxVaulting.SelectedItem == null)
            {
                return;
            }
            DocuSignApi.VaultingModeCode vaulting = Envelope.GetVaultingOptionFromDescr((string)this.comboBoxVaulting.SelectedItem);
            // Any vaulting mode but None needs e-vaulting on the account; otherwise the combo goes
            // back to the file's current mode.
            if (vaulting != DocuSignApi.VaultingModeCode.None && !Preferences.E_VaultingForTheAccount)
            {
                this.ShowMessage(Properties.Resources.Tagger_EvaultingNotEnabledOnAccount);
                // Guarded so that putting the old item back does not run this handler again.
                m_loading = true;
                this.comboBoxVaulting.SelectedItem = Envelope.GetVaultingOptionDescr(m_envelope != null ? m_envelope.Vaulting : m_template.Vaulting);
                m_loading = false;
                return;
            }
            if (m_envelope != null)
            {
                m_envelope.Vaulting = vaulting;
            }
            else
            {
                m_template.Vaulting = vaulting;
            }
        }

        #endregion
    }
}
