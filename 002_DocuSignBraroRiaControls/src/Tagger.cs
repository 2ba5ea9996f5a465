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

    /// <summary>
    /// The document tagger: the pages of an envelope or template, its recipients and the tab palette.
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

        private Envelope m_envelope;
        private Template m_template;
        private bool m_readOnly;
        private bool m_idrRegionsMode;
        private List<Tab> m_selectedTabs = new List<Tab>();
        private static List<Tab> s_tabsClipboard = new List<Tab>();

        /// <summary>
        /// Raised when the state of the editor's menus must be refreshed.
        /// </summary>
        public event EventHandler OnSetState;

        public Tagger()
        {
            this.InitializeComponent();
            this.pagesViewMain.ParentTagger = this;
            this.pagesViewThumbnails.ParentTagger = this;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public CursorModes CursorMode { get { return this.pagesViewMain.CursorMode; } set { this.pagesViewMain.CursorMode = value; } }
        public Envelope Envelope { get { return m_envelope; } set { m_envelope = value; } }
        public Template Template { get { return m_template; } set { m_template = value; } }
        public bool ReadOnly { get { return m_readOnly; } set { m_readOnly = value; } }
        public Document.MatchBox SelectedMatchBox { get { return this.pagesViewMain.SelectedMatchBox; } set { this.pagesViewMain.SelectedMatchBox = value; } }
        public int TopPageNumber { get { return this.pagesViewMain.TopPageNumber; } set { this.pagesViewMain.TopPageNumber = value; } }
        public ZoomLevels ZoomLevel { get { return this.pagesViewMain.ZoomLevel; } set { this.pagesViewMain.ZoomLevel = value; } }
        public List<Tab> SelectedTabs { get { return m_selectedTabs; } }
        public List<Tab> TabsClipboard { get { return s_tabsClipboard; } }
        public bool IdrRegionsMode { get { return m_idrRegionsMode; } set { m_idrRegionsMode = value; } }

        public static void SetCredentialsError(string message) { }
        public static void UnsetCredentialsError() { }

        public bool SaveData() { return false; }
        public bool Send() { return false; }
        public void AddDocument() { }
        public void AddRecipient() { }
        public void ManageEnvelope(bool recipientsPage) { }
        public void ShowTabPropertiesDialog(Tab tab) { }
        public void CutSelectedTabs() { }
        public void CopySelectedTabs() { }
        public void PasteTabs() { }
        public void DeleteSelectedTabs(bool ask) { }
        public void DeleteSelectedMatchBox() { }
        public void StopRenderingPages() { }
        public void LoadEnvelope(Envelope envelope, bool autoRecognize) { m_envelope = envelope; }
        public void LoadTemplate(Template template) { m_template = template; }

        private void pnlRecipients_Resize(object sender, EventArgs e)
        {
        }

        private void tvTabs_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void tvTabs_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }

        private void tvTabs_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void tvTabs_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void ToolBar_Click(object sender, EventArgs e)
        {
        }

        private void tsTxtPage_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void tsTxtZoom_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void tsBtnHand_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void contextMenuPagesView_Opening(object sender, CancelEventArgs e)
        {
        }

        private void ContextMenuPagesView_Click(object sender, EventArgs e)
        {
        }

        private void cboDocuments_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void HideGradientPanelButtons(object sender, EventArgs e)
        {
        }

        private void txtDescriptionML_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtDescriptionML_Leave(object sender, EventArgs e)
        {
        }

        private void rightClickDoc_Opening(object sender, CancelEventArgs e)
        {
        }

        private void identifyingWordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void passwordToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void changeSourceToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void rotateDocStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void deletePageToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void recognizeDocumentNowToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void recognizeUnrecognizedDocumentsNowToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void recognizeAllDocumentsNowToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void tsmiPasteTab_Click(object sender, EventArgs e)
        {
        }

        private void comboBoxVaulting_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void txtDescription_Enter(object sender, EventArgs e)
        {
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
        }

        private void pagesViewMain_PageChanged(object sender, EventArgs e)
        {
        }

        private void pagesViewMain_Scroll(object sender, ScrollEventArgs e)
        {
        }

        private void pagesViewMain_Resize(object sender, EventArgs e)
        {
        }

        private void pagesViewMain_TabSelected(object sender, EventArgs e)
        {
        }

        private void pagesViewThumbnails_AddPage(object sender, EventArgs e)
        {
        }

        private void pagesViewMain_MatchBoxSelected(object sender, EventArgs e)
        {
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
        }

        private void pagesViewMain_TabDoubleClicked(object sender, Tab tab)
        {
        }

        private void gradientPanel_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void gradientPanel_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void gradientPanelDocumentEdit_Click(object sender, EventArgs e)
        {
        }

        private void picDocumentsEdit_MouseEnter(object sender, EventArgs e)
        {
        }

        private void picDocumentsAdd_MouseEnter(object sender, EventArgs e)
        {
        }

        private void gradientPanelRecipientsEdit_Click(object sender, EventArgs e)
        {
        }

        private void picRecipientsEdit_MouseEnter(object sender, EventArgs e)
        {
        }

        private void picRecipientsAdd_MouseEnter(object sender, EventArgs e)
        {
        }

    }
}
