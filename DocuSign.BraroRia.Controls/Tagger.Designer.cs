using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security.Permissions;
using System.Windows.Forms;
using DocuSign.BraroRia.Common;

namespace DocuSign.BraroRia.Controls
{
    public partial class Tagger : UserControl
    {
        [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof (Tagger));
            this.pnlRight = new Panel();
            this.splitContainerRight = new SplitContainer();
            this.pnlRecipientsContainer = new Panel();
            this.pnlRecipients = new Panel();
            this.pnlTabsContainer = new Panel();
            this.lblDragDropHint = new Label();
            this.tvTabs = new TreeView();
            this.imageList1 = new ImageList(this.components);
            this.addDocToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsddbNew = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiNewDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNewRecipient = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnSave = new System.Windows.Forms.ToolStripButton();
            this.tsBtnDelete = new System.Windows.Forms.ToolStripButton();
            this.tsSepSendDivider = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnSend = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnNavFirstPage = new System.Windows.Forms.ToolStripButton();
            this.tsBtnNavPrevPage = new System.Windows.Forms.ToolStripButton();
            this.tsTxtPage = new System.Windows.Forms.ToolStripTextBox();
            this.tsBtnNavNextPage = new System.Windows.Forms.ToolStripButton();
            this.tsBtnNavLastPage = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnZoomOut = new System.Windows.Forms.ToolStripButton();
            this.tsTxtZoom = new System.Windows.Forms.ToolStripTextBox();
            this.tsDDBtnZoom = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiZoom200 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiZoom150 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiZoom100 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiZoom75 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiZoom50 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiZoom25 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiZoomFullPage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiZoomPageWidth = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBtnZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnHand = new System.Windows.Forms.ToolStripButton();
            this.tsBtnPointer = new System.Windows.Forms.ToolStripButton();
            this.tsBtnIdrRegions = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnHelp = new System.Windows.Forms.ToolStripButton();
            this.contextMenuPagesView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiRecipients = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiLocked = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRequired = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAnchor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiCut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSepProperties = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlDocumentsContainer = new Panel();
            this.pnlDocCboDivider = new Panel();
            this.cboDocuments = new ComboBox();
            this.pnlMainContainer = new Panel();
            this.pnlMainPagesViewContainer = new Panel();
            this.txtDescriptionML = new TextBox();
            this.rightClickDoc = new ContextMenuStrip(this.components);
            this.identifyingWordsToolStripMenuItem = new ToolStripMenuItem();
            this.passwordToolStripMenuItem = new ToolStripMenuItem();
            this.changeSourceToolStripMenuItem = new ToolStripMenuItem();
            this.rotateDocStripMenuItem = new ToolStripMenuItem();
            this.deletePageToolStripMenuItem = new ToolStripMenuItem();
            this.recognizeNowToolStripMenuItem = new ToolStripMenuItem();
            this.recognizeDocumentNowToolStripMenuItem = new ToolStripMenuItem();
            this.recognizeUnrecognizedDocumentsNowToolStripMenuItem = new ToolStripMenuItem();
            this.recognizeAllDocumentsNowToolStripMenuItem = new ToolStripMenuItem();
            this.tsmiPasteTab = new System.Windows.Forms.ToolStripMenuItem();
            this.gradientPanel1 = new GradientPanel();
            this.labelVaulting = new System.Windows.Forms.Label();
            this.comboBoxVaulting = new System.Windows.Forms.ComboBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.pagesViewMain = new PagesView();
            this.gradientPanelDocuments = new GradientPanel();
            this.gradientPanelDocumentAdd = new GradientPanel();
            this.gradientPanelDocumentEdit = new GradientPanel();
            this.picDocumentsEdit = new PictureBox();
            this.picDocumentsAdd = new PictureBox();
            this.pagesViewThumbnails = new PagesView();
            this.gradientPanelRecipients = new GradientPanel();
            this.gradientPanelRecipientsEdit = new GradientPanel();
            this.gradientPanelRecipientsAdd = new GradientPanel();
            this.picRecipientsEdit = new PictureBox();
            this.picRecipientsAdd = new PictureBox();
            this.gradientPanelTabs = new GradientPanel();
            this.pnlRight.SuspendLayout();
            this.splitContainerRight.Panel1.SuspendLayout();
            this.splitContainerRight.Panel2.SuspendLayout();
            this.splitContainerRight.SuspendLayout();
            this.pnlRecipientsContainer.SuspendLayout();
            this.pnlTabsContainer.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.contextMenuPagesView.SuspendLayout();
            this.pnlDocumentsContainer.SuspendLayout();
            this.pnlMainContainer.SuspendLayout();
            this.pnlMainPagesViewContainer.SuspendLayout();
            this.rightClickDoc.SuspendLayout();
            this.gradientPanel1.SuspendLayout();
            this.gradientPanelDocuments.SuspendLayout();
            ((ISupportInitialize)this.picDocumentsEdit).BeginInit();
            ((ISupportInitialize)this.picDocumentsAdd).BeginInit();
            this.gradientPanelRecipients.SuspendLayout();
            ((ISupportInitialize)this.picRecipientsEdit).BeginInit();
            ((ISupportInitialize)this.picRecipientsAdd).BeginInit();
            this.SuspendLayout();

            this.pnlRight.Controls.Add(this.splitContainerRight);
            resources.ApplyResources(this.pnlRight, "pnlRight");
            this.pnlRight.Name = "pnlRight";

            resources.ApplyResources(this.splitContainerRight, "splitContainerRight");
            this.splitContainerRight.Name = "splitContainerRight";
            this.splitContainerRight.Panel1.Controls.Add(this.pnlRecipientsContainer);
            this.splitContainerRight.Panel2.Controls.Add(this.pnlTabsContainer);

            this.pnlRecipientsContainer.BackColor = Color.White;
            this.pnlRecipientsContainer.BorderStyle = BorderStyle.FixedSingle;
            this.pnlRecipientsContainer.Controls.Add(this.pnlRecipients);
            this.pnlRecipientsContainer.Controls.Add(this.gradientPanelRecipients);
            resources.ApplyResources(this.pnlRecipientsContainer, "pnlRecipientsContainer");
            this.pnlRecipientsContainer.Name = "pnlRecipientsContainer";

            resources.ApplyResources(this.pnlRecipients, "pnlRecipients");
            this.pnlRecipients.Name = "pnlRecipients";
            this.pnlRecipients.Resize += new EventHandler(this.pnlRecipients_Resize);

            this.pnlTabsContainer.BackColor = Color.White;
            this.pnlTabsContainer.BorderStyle = BorderStyle.FixedSingle;
            this.pnlTabsContainer.Controls.Add(this.gradientPanelTabs);
            this.pnlTabsContainer.Controls.Add(this.lblDragDropHint);
            this.pnlTabsContainer.Controls.Add(this.tvTabs);
            resources.ApplyResources(this.pnlTabsContainer, "pnlTabsContainer");
            this.pnlTabsContainer.Name = "pnlTabsContainer";

            resources.ApplyResources(this.lblDragDropHint, "lblDragDropHint");
            this.lblDragDropHint.Name = "lblDragDropHint";

            this.tvTabs.AllowDrop = true;
            resources.ApplyResources(this.tvTabs, "tvTabs");
            this.tvTabs.BorderStyle = BorderStyle.None;
            this.tvTabs.FullRowSelect = true;
            this.tvTabs.ImageList = this.imageList1;
            this.tvTabs.Name = "tvTabs";
            this.tvTabs.TabStop = false;
            this.tvTabs.MouseUp += new MouseEventHandler(this.tvTabs_MouseUp);
            this.tvTabs.AfterSelect += new TreeViewEventHandler(this.tvTabs_AfterSelect);
            this.tvTabs.MouseMove += new MouseEventHandler(this.tvTabs_MouseMove);
            this.tvTabs.MouseDown += new MouseEventHandler(this.tvTabs_MouseDown);

            this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "");
            this.imageList1.Images.SetKeyName(6, "");
            this.imageList1.Images.SetKeyName(7, "SingleLine.gif");
            this.imageList1.Images.SetKeyName(8, "MultiLine.gif");
            this.imageList1.Images.SetKeyName(9, "DropDown.gif");
            this.imageList1.Images.SetKeyName(10, "SignHereAnchored.gif");
            this.imageList1.Images.SetKeyName(11, "InitialAnchored.gif");
            this.imageList1.Images.SetKeyName(12, "CustomTab2Anchored.gif");
            this.imageList1.Images.SetKeyName(13, "CheckBoxAnchored.gif");
            this.imageList1.Images.SetKeyName(14, "RadioButtonAnchored.gif");
            this.imageList1.Images.SetKeyName(15, "MultiLineAnchored.gif");
            this.imageList1.Images.SetKeyName(16, "DropDownAnchored.gif");
            this.imageList1.Images.SetKeyName(17, "IMG_SignerAttachment.ico");

            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[23]
        {
          this.tsddbNew,
          this.toolStripSeparator8,
          this.tsBtnSave,
          this.tsBtnDelete,
          this.tsSepSendDivider,
          this.tsBtnSend,
          this.toolStripSeparator2,
          this.tsBtnNavFirstPage,
          this.tsBtnNavPrevPage,
          this.tsTxtPage,
          this.tsBtnNavNextPage,
          this.tsBtnNavLastPage,
          this.toolStripSeparator5,
          this.tsBtnZoomOut,
          this.tsTxtZoom,
          this.tsDDBtnZoom,
          this.tsBtnZoomIn,
          this.toolStripSeparator3,
          this.tsBtnHand,
          this.tsBtnPointer,
          this.tsBtnIdrRegions,
          this.toolStripSeparator10,
          this.tsBtnHelp
        });
            this.toolStrip1.Name = "toolStrip1";

            this.tsddbNew.DropDownItems.AddRange(new ToolStripItem[2]
        {
          this.tsmiNewDocument,
          this.tsmiNewRecipient
        });
            this.tsddbNew.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_user;
            resources.ApplyResources(this.tsddbNew, "tsddbNew");
            this.tsddbNew.Name = "tsddbNew";

            this.tsmiNewDocument.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_pdf;
            this.tsmiNewDocument.Name = "tsmiNewDocument";
            resources.ApplyResources(this.tsmiNewDocument, "tsmiNewDocument");
            this.tsmiNewDocument.Click += new EventHandler(this.ToolBar_Click);

            this.tsmiNewRecipient.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_user;
            resources.ApplyResources(this.tsmiNewRecipient, "tsmiNewRecipient");
            this.tsmiNewRecipient.Name = "tsmiNewRecipient";
            this.tsmiNewRecipient.Click += new EventHandler(this.ToolBar_Click);

            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");

            this.tsBtnSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsBtnSave, "tsBtnSave");
            this.tsBtnSave.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_Save;
            this.tsBtnSave.Name = "tsBtnSave";
            this.tsBtnSave.Click += new EventHandler(this.ToolBar_Click);

            this.tsBtnDelete.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsBtnDelete, "tsBtnDelete");
            this.tsBtnDelete.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_DeleteHS;
            this.tsBtnDelete.Name = "tsBtnDelete";
            this.tsBtnDelete.Click += new EventHandler(this.ToolBar_Click);

            this.tsSepSendDivider.Name = "tsSepSendDivider";
            resources.ApplyResources(this.tsSepSendDivider, "tsSepSendDivider");

            this.tsBtnSend.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_Send;
            resources.ApplyResources(this.tsBtnSend, "tsBtnSend");
            this.tsBtnSend.Name = "tsBtnSend";
            this.tsBtnSend.Click += new EventHandler(this.ToolBar_Click);

            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");

            resources.ApplyResources(this.tsBtnNavFirstPage, "tsBtnNavFirstPage");
            this.tsBtnNavFirstPage.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsBtnNavFirstPage.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_MoveFirst;
            this.tsBtnNavFirstPage.Margin = new Padding(10, 1, 0, 2);
            this.tsBtnNavFirstPage.Name = "tsBtnNavFirstPage";
            this.tsBtnNavFirstPage.Click += new EventHandler(this.ToolBar_Click);

            resources.ApplyResources(this.tsBtnNavPrevPage, "tsBtnNavPrevPage");
            this.tsBtnNavPrevPage.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsBtnNavPrevPage.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_MovePrevious;
            this.tsBtnNavPrevPage.Name = "tsBtnNavPrevPage";
            this.tsBtnNavPrevPage.Click += new EventHandler(this.ToolBar_Click);

            this.tsTxtPage.Name = "tsTxtPage";
            resources.ApplyResources(this.tsTxtPage, "tsTxtPage");
            this.tsTxtPage.KeyUp += new KeyEventHandler(this.tsTxtPage_KeyUp);

            resources.ApplyResources(this.tsBtnNavNextPage, "tsBtnNavNextPage");
            this.tsBtnNavNextPage.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsBtnNavNextPage.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_MoveNext;
            this.tsBtnNavNextPage.Name = "tsBtnNavNextPage";
            this.tsBtnNavNextPage.Click += new EventHandler(this.ToolBar_Click);

            resources.ApplyResources(this.tsBtnNavLastPage, "tsBtnNavLastPage");
            this.tsBtnNavLastPage.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsBtnNavLastPage.Name = "tsBtnNavLastPage";
            this.tsBtnNavLastPage.Click += new EventHandler(this.ToolBar_Click);

            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");

            this.tsBtnZoomOut.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsBtnZoomOut.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_ZoomOut;
            resources.ApplyResources(this.tsBtnZoomOut, "tsBtnZoomOut");
            this.tsBtnZoomOut.Margin = new Padding(0, 1, 4, 2);
            this.tsBtnZoomOut.Name = "tsBtnZoomOut";
            this.tsBtnZoomOut.Click += new EventHandler(this.ToolBar_Click);

            this.tsTxtZoom.AcceptsReturn = true;
            this.tsTxtZoom.Name = "tsTxtZoom";
            resources.ApplyResources(this.tsTxtZoom, "tsTxtZoom");
            this.tsTxtZoom.KeyUp += new KeyEventHandler(this.tsTxtZoom_KeyUp);

            this.tsDDBtnZoom.DisplayStyle = ToolStripItemDisplayStyle.None;
            this.tsDDBtnZoom.DropDownItems.AddRange(new ToolStripItem[9]
        {
          this.tsmiZoom200,
          this.tsmiZoom150,
          this.tsmiZoom100,
          this.tsmiZoom75,
          this.tsmiZoom50,
          this.tsmiZoom25,
          this.toolStripSeparator7,
          this.tsmiZoomFullPage,
          this.tsmiZoomPageWidth
        });
            resources.ApplyResources(this.tsDDBtnZoom, "tsDDBtnZoom");
            this.tsDDBtnZoom.Name = "tsDDBtnZoom";

            this.tsmiZoom200.CheckOnClick = true;
            this.tsmiZoom200.Name = "tsmiZoom200";
            resources.ApplyResources(this.tsmiZoom200, "tsmiZoom200");
            this.tsmiZoom200.Click += new EventHandler(this.ToolBar_Click);

            this.tsmiZoom150.CheckOnClick = true;
            this.tsmiZoom150.Name = "tsmiZoom150";
            resources.ApplyResources(this.tsmiZoom150, "tsmiZoom150");
            this.tsmiZoom150.Click += new EventHandler(this.ToolBar_Click);

            this.tsmiZoom100.CheckOnClick = true;
            this.tsmiZoom100.Name = "tsmiZoom100";
            resources.ApplyResources(this.tsmiZoom100, "tsmiZoom100");
            this.tsmiZoom100.Click += new EventHandler(this.ToolBar_Click);

            this.tsmiZoom75.CheckOnClick = true;
            this.tsmiZoom75.Name = "tsmiZoom75";
            resources.ApplyResources(this.tsmiZoom75, "tsmiZoom75");
            this.tsmiZoom75.Click += new EventHandler(this.ToolBar_Click);

            this.tsmiZoom50.CheckOnClick = true;
            this.tsmiZoom50.Name = "tsmiZoom50";
            resources.ApplyResources(this.tsmiZoom50, "tsmiZoom50");
            this.tsmiZoom50.Click += new EventHandler(this.ToolBar_Click);

            this.tsmiZoom25.CheckOnClick = true;
            this.tsmiZoom25.Name = "tsmiZoom25";
            resources.ApplyResources(this.tsmiZoom25, "tsmiZoom25");
            this.tsmiZoom25.Click += new EventHandler(this.ToolBar_Click);

            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");

            this.tsmiZoomFullPage.CheckOnClick = true;
            this.tsmiZoomFullPage.Name = "tsmiZoomFullPage";
            resources.ApplyResources(this.tsmiZoomFullPage, "tsmiZoomFullPage");
            this.tsmiZoomFullPage.Click += new EventHandler(this.ToolBar_Click);

            this.tsmiZoomPageWidth.Checked = true;
            this.tsmiZoomPageWidth.CheckOnClick = true;
            this.tsmiZoomPageWidth.CheckState = CheckState.Checked;
            this.tsmiZoomPageWidth.Name = "tsmiZoomPageWidth";
            resources.ApplyResources(this.tsmiZoomPageWidth, "tsmiZoomPageWidth");
            this.tsmiZoomPageWidth.Click += new EventHandler(this.ToolBar_Click);

            this.tsBtnZoomIn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsBtnZoomIn.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_ZoomIn;
            resources.ApplyResources(this.tsBtnZoomIn, "tsBtnZoomIn");
            this.tsBtnZoomIn.Margin = new Padding(4, 1, 0, 2);
            this.tsBtnZoomIn.Name = "tsBtnZoomIn";
            this.tsBtnZoomIn.Click += new EventHandler(this.ToolBar_Click);

            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");

            this.tsBtnHand.CheckOnClick = true;
            this.tsBtnHand.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsBtnHand.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_Hand;
            resources.ApplyResources(this.tsBtnHand, "tsBtnHand");
            this.tsBtnHand.Name = "tsBtnHand";
            this.tsBtnHand.MouseUp += new MouseEventHandler(this.tsBtnHand_MouseUp);
            this.tsBtnHand.Click += new EventHandler(this.ToolBar_Click);

            this.tsBtnPointer.Checked = true;
            this.tsBtnPointer.CheckOnClick = true;
            this.tsBtnPointer.CheckState = CheckState.Checked;
            this.tsBtnPointer.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsBtnPointer.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_Pointer;
            resources.ApplyResources(this.tsBtnPointer, "tsBtnPointer");
            this.tsBtnPointer.Name = "tsBtnPointer";
            this.tsBtnPointer.Click += new EventHandler(this.ToolBar_Click);

            this.tsBtnIdrRegions.CheckOnClick = true;
            this.tsBtnIdrRegions.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsBtnIdrRegions.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_IdrRegions;
            resources.ApplyResources(this.tsBtnIdrRegions, "tsBtnIdrRegions");
            this.tsBtnIdrRegions.Name = "tsBtnIdrRegions";
            this.tsBtnIdrRegions.Click += new EventHandler(this.ToolBar_Click);

            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");

            this.tsBtnHelp.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsBtnHelp.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_Help;
            resources.ApplyResources(this.tsBtnHelp, "tsBtnHelp");
            this.tsBtnHelp.Name = "tsBtnHelp";

            this.contextMenuPagesView.Items.AddRange(new ToolStripItem[13]
        {
          this.tsmiRecipients,
          this.toolStripSeparator1,
          this.tsmiLocked,
          this.tsmiRequired,
          this.tsmiAnchor,
          this.toolStripSeparator4,
          this.tsmiCut,
          this.tsmiCopy,
          this.tsmiPaste,
          this.toolStripSeparator6,
          this.tsmiDelete,
          this.tsSepProperties,
          this.tsmiProperties
        });
            this.contextMenuPagesView.Name = "contextMenuPagesView";
            resources.ApplyResources(this.contextMenuPagesView, "contextMenuPagesView");
            this.contextMenuPagesView.Opening += new CancelEventHandler(this.contextMenuPagesView_Opening);

            this.tsmiRecipients.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_user;
            this.tsmiRecipients.Name = "tsmiRecipients";
            resources.ApplyResources(this.tsmiRecipients, "tsmiRecipients");

            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");

            this.tsmiLocked.Name = "tsmiLocked";
            resources.ApplyResources(this.tsmiLocked, "tsmiLocked");
            this.tsmiLocked.Click += new EventHandler(this.ContextMenuPagesView_Click);

            this.tsmiRequired.Name = "tsmiRequired";
            resources.ApplyResources(this.tsmiRequired, "tsmiRequired");
            this.tsmiRequired.Click += new EventHandler(this.ContextMenuPagesView_Click);

            this.tsmiAnchor.Name = "tsmiAnchor";
            resources.ApplyResources(this.tsmiAnchor, "tsmiAnchor");
            this.tsmiAnchor.Click += new EventHandler(this.ContextMenuPagesView_Click);

            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");

            this.tsmiCut.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_Cut;
            this.tsmiCut.Name = "tsmiCut";
            resources.ApplyResources(this.tsmiCut, "tsmiCut");
            this.tsmiCut.Click += new EventHandler(this.ContextMenuPagesView_Click);

            this.tsmiCopy.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_Copy;
            this.tsmiCopy.Name = "tsmiCopy";
            resources.ApplyResources(this.tsmiCopy, "tsmiCopy");
            this.tsmiCopy.Click += new EventHandler(this.ContextMenuPagesView_Click);

            this.tsmiPaste.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_Paste;
            this.tsmiPaste.Name = "tsmiPaste";
            resources.ApplyResources(this.tsmiPaste, "tsmiPaste");
            this.tsmiPaste.Click += new EventHandler(this.ContextMenuPagesView_Click);

            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");

            this.tsmiDelete.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_Delete;
            resources.ApplyResources(this.tsmiDelete, "tsmiDelete");
            this.tsmiDelete.Name = "tsmiDelete";
            this.tsmiDelete.Click += new EventHandler(this.ContextMenuPagesView_Click);

            this.tsSepProperties.Name = "tsSepProperties";
            resources.ApplyResources(this.tsSepProperties, "tsSepProperties");

            this.tsmiProperties.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_Properties;
            this.tsmiProperties.Name = "tsmiProperties";
            resources.ApplyResources(this.tsmiProperties, "tsmiProperties");
            this.tsmiProperties.Click += new EventHandler(this.ContextMenuPagesView_Click);

            this.pnlDocumentsContainer.BackColor = Color.White;
            this.pnlDocumentsContainer.BorderStyle = BorderStyle.FixedSingle;
            this.pnlDocumentsContainer.Controls.Add(this.pnlDocCboDivider);
            this.pnlDocumentsContainer.Controls.Add(this.cboDocuments);
            this.pnlDocumentsContainer.Controls.Add(this.gradientPanelDocuments);
            this.pnlDocumentsContainer.Controls.Add(this.pagesViewThumbnails);
            resources.ApplyResources(this.pnlDocumentsContainer, "pnlDocumentsContainer");
            this.pnlDocumentsContainer.Name = "pnlDocumentsContainer";

            resources.ApplyResources(this.pnlDocCboDivider, "pnlDocCboDivider");
            this.pnlDocCboDivider.BackColor = Color.Black;
            this.pnlDocCboDivider.Name = "pnlDocCboDivider";

            resources.ApplyResources(this.cboDocuments, "cboDocuments");
            this.cboDocuments.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboDocuments.FormattingEnabled = true;
            this.cboDocuments.Name = "cboDocuments";
            this.cboDocuments.SelectedIndexChanged += new EventHandler(this.cboDocuments_SelectedIndexChanged);
            this.cboDocuments.MouseEnter += new EventHandler(this.HideGradientPanelButtons);

            resources.ApplyResources(this.pnlMainContainer, "pnlMainContainer");
            this.pnlMainContainer.BackColor = SystemColors.GradientInactiveCaption;
            this.pnlMainContainer.BorderStyle = BorderStyle.FixedSingle;
            this.pnlMainContainer.Controls.Add(this.pnlMainPagesViewContainer);
            this.pnlMainContainer.Controls.Add(this.pnlDocumentsContainer);
            this.pnlMainContainer.Controls.Add(this.pnlRight);
            this.pnlMainContainer.Name = "pnlMainContainer";

            this.pnlMainPagesViewContainer.Controls.Add(this.pagesViewMain);
            resources.ApplyResources(this.pnlMainPagesViewContainer, "pnlMainPagesViewContainer");
            this.pnlMainPagesViewContainer.Name = "pnlMainPagesViewContainer";

            this.txtDescriptionML.AcceptsReturn = true;
            resources.ApplyResources(this.txtDescriptionML, "txtDescriptionML");
            this.txtDescriptionML.Name = "txtDescriptionML";
            this.txtDescriptionML.TextChanged += new EventHandler(this.txtDescriptionML_TextChanged);
            this.txtDescriptionML.Leave += new EventHandler(this.txtDescriptionML_Leave);

            this.rightClickDoc.Items.AddRange(new ToolStripItem[7]
        {
          this.identifyingWordsToolStripMenuItem,
          this.passwordToolStripMenuItem,
          this.changeSourceToolStripMenuItem,
          this.rotateDocStripMenuItem,
          this.deletePageToolStripMenuItem,
          this.recognizeNowToolStripMenuItem,
          this.tsmiPasteTab
        });
            this.rightClickDoc.Name = "rightClickDoc";
            resources.ApplyResources(this.rightClickDoc, "rightClickDoc");
            this.rightClickDoc.Opening += new CancelEventHandler(this.rightClickDoc_Opening);

            this.identifyingWordsToolStripMenuItem.Name = "identifyingWordsToolStripMenuItem";
            resources.ApplyResources(this.identifyingWordsToolStripMenuItem, "identifyingWordsToolStripMenuItem");
            this.identifyingWordsToolStripMenuItem.Click += new EventHandler(this.identifyingWordsToolStripMenuItem_Click);

            this.passwordToolStripMenuItem.Name = "passwordToolStripMenuItem";
            resources.ApplyResources(this.passwordToolStripMenuItem, "passwordToolStripMenuItem");
            this.passwordToolStripMenuItem.Click += new EventHandler(this.passwordToolStripMenuItem_Click);

            this.changeSourceToolStripMenuItem.Name = "changeSourceToolStripMenuItem";
            resources.ApplyResources(this.changeSourceToolStripMenuItem, "changeSourceToolStripMenuItem");
            this.changeSourceToolStripMenuItem.Click += new EventHandler(this.changeSourceToolStripMenuItem_Click);

            this.rotateDocStripMenuItem.Name = "rotateDocStripMenuItem";
            resources.ApplyResources(this.rotateDocStripMenuItem, "rotateDocStripMenuItem");
            this.rotateDocStripMenuItem.Click += new EventHandler(this.rotateDocStripMenuItem_Click);

            this.deletePageToolStripMenuItem.Name = "deletePageToolStripMenuItem";
            resources.ApplyResources(this.deletePageToolStripMenuItem, "deletePageToolStripMenuItem");
            this.deletePageToolStripMenuItem.Click += new EventHandler(this.deletePageToolStripMenuItem_Click);

            this.recognizeNowToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[3]
        {
          this.recognizeDocumentNowToolStripMenuItem,
          this.recognizeUnrecognizedDocumentsNowToolStripMenuItem,
          this.recognizeAllDocumentsNowToolStripMenuItem
        });
            this.recognizeNowToolStripMenuItem.Name = "recognizeNowToolStripMenuItem";
            resources.ApplyResources(this.recognizeNowToolStripMenuItem, "recognizeNowToolStripMenuItem");

            this.recognizeDocumentNowToolStripMenuItem.Name = "recognizeDocumentNowToolStripMenuItem";
            resources.ApplyResources(this.recognizeDocumentNowToolStripMenuItem, "recognizeDocumentNowToolStripMenuItem");
            this.recognizeDocumentNowToolStripMenuItem.Click += new EventHandler(this.recognizeDocumentNowToolStripMenuItem_Click);

            this.recognizeUnrecognizedDocumentsNowToolStripMenuItem.Name = "recognizeUnrecognizedDocumentsNowToolStripMenuItem";
            resources.ApplyResources(this.recognizeUnrecognizedDocumentsNowToolStripMenuItem, "recognizeUnrecognizedDocumentsNowToolStripMenuItem");
            this.recognizeUnrecognizedDocumentsNowToolStripMenuItem.Click += new EventHandler(this.recognizeUnrecognizedDocumentsNowToolStripMenuItem_Click);

            this.recognizeAllDocumentsNowToolStripMenuItem.Name = "recognizeAllDocumentsNowToolStripMenuItem";
            resources.ApplyResources(this.recognizeAllDocumentsNowToolStripMenuItem, "recognizeAllDocumentsNowToolStripMenuItem");
            this.recognizeAllDocumentsNowToolStripMenuItem.Click += new EventHandler(this.recognizeAllDocumentsNowToolStripMenuItem_Click);

            this.tsmiPasteTab.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_Paste;
            this.tsmiPasteTab.Name = "tsmiPasteTab";
            resources.ApplyResources(this.tsmiPasteTab, "tsmiPasteTab");
            this.tsmiPasteTab.Click += new EventHandler(this.tsmiPasteTab_Click);

            resources.ApplyResources(this.gradientPanel1, "gradientPanel1");
            this.gradientPanel1.BackColor = SystemColors.GradientInactiveCaption;
            this.gradientPanel1.BorderBottom = true;
            this.gradientPanel1.BorderColor = Color.Black;
            this.gradientPanel1.BorderLeft = true;
            this.gradientPanel1.BorderRight = true;
            this.gradientPanel1.BorderTop = true;
            this.gradientPanel1.Controls.Add(this.labelVaulting);
            this.gradientPanel1.Controls.Add(this.comboBoxVaulting);
            this.gradientPanel1.Controls.Add(this.txtDescription);
            this.gradientPanel1.Controls.Add(this.lblName);
            this.gradientPanel1.Controls.Add(this.txtName);
            this.gradientPanel1.Controls.Add(this.lblDescription);
            this.gradientPanel1.GradientEndColor = SystemColors.GradientInactiveCaption;
            this.gradientPanel1.GradientMode = LinearGradientMode.Horizontal;
            this.gradientPanel1.GradientStartColor = SystemColors.GradientInactiveCaption;
            this.gradientPanel1.HeaderColor = Color.White;
            this.gradientPanel1.HeaderFont = new Font("Arial", 12f, FontStyle.Bold);
            this.gradientPanel1.HeaderLocation = new Point(3, 3);
            this.gradientPanel1.HeaderText = "";
            this.gradientPanel1.LogoFolderTab = false;
            this.gradientPanel1.LogoFolderTabColor = Color.White;
            this.gradientPanel1.LogoImage = null;
            this.gradientPanel1.Name = "gradientPanel1";

            resources.ApplyResources(this.labelVaulting, "labelVaulting");
            this.labelVaulting.Name = "labelVaulting";

            resources.ApplyResources(this.comboBoxVaulting, "comboBoxVaulting");
            this.comboBoxVaulting.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxVaulting.FormattingEnabled = true;
            this.comboBoxVaulting.Name = "comboBoxVaulting";
            this.comboBoxVaulting.SelectedIndexChanged += new EventHandler(this.comboBoxVaulting_SelectedIndexChanged);

            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Enter += new EventHandler(this.txtDescription_Enter);

            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";

            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            this.txtName.TextChanged += new EventHandler(this.txtName_TextChanged);

            this.lblDescription.BackColor = Color.Transparent;
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";

            this.pagesViewMain.AddingTab = null;
            resources.ApplyResources(this.pagesViewMain, "pagesViewMain");
            this.pagesViewMain.BackColor = Color.White;
            this.pagesViewMain.CurrentPageView = null;
            this.pagesViewMain.Cursor = Cursors.Default;
            this.pagesViewMain.CursorMode = CursorModes.Pointer;
            this.pagesViewMain.MovingTab = false;
            this.pagesViewMain.MovingTabAnchor = false;
            this.pagesViewMain.Name = "pagesViewMain";
            this.pagesViewMain.ParentTagger = null;
            this.pagesViewMain.SelectedMatchBox = null;
            this.pagesViewMain.TabStop = false;
            this.pagesViewMain.ThumbNailView = false;
            this.pagesViewMain.TopPage = null;
            this.pagesViewMain.TopPageNumber = 1;
            this.pagesViewMain.ZoomLevel = ZoomLevels.PageWidth;
            this.pagesViewMain.PageChanged += new EventHandler(this.pagesViewMain_PageChanged);
            this.pagesViewMain.Scroll += new ScrollEventHandler(this.pagesViewMain_Scroll);
            this.pagesViewMain.Resize += new EventHandler(this.pagesViewMain_Resize);
            this.pagesViewMain.TabSelected += new EventHandler(this.pagesViewMain_TabSelected);
            this.pagesViewMain.AddPage += new EventHandler(this.pagesViewThumbnails_AddPage);
            this.pagesViewMain.MatchBoxSelected += new EventHandler(this.pagesViewMain_MatchBoxSelected);
            this.pagesViewMain.CloseButtonClicked += new EventHandler(this.CloseButton_Click);
            this.pagesViewMain.TabDoubleClicked += new PageView.TabDoubleClickedEventHandler(this.pagesViewMain_TabDoubleClicked);

            this.gradientPanelDocuments.BorderBottom = true;
            this.gradientPanelDocuments.BorderColor = Color.Black;
            this.gradientPanelDocuments.BorderLeft = false;
            this.gradientPanelDocuments.BorderRight = false;
            this.gradientPanelDocuments.BorderTop = false;
            this.gradientPanelDocuments.Controls.Add(this.gradientPanelDocumentAdd);
            this.gradientPanelDocuments.Controls.Add(this.gradientPanelDocumentEdit);
            this.gradientPanelDocuments.Controls.Add(this.picDocumentsEdit);
            this.gradientPanelDocuments.Controls.Add(this.picDocumentsAdd);
            resources.ApplyResources(this.gradientPanelDocuments, "gradientPanelDocuments");
            this.gradientPanelDocuments.GradientEndColor = SystemColors.Highlight;
            this.gradientPanelDocuments.GradientMode = LinearGradientMode.Vertical;
            this.gradientPanelDocuments.GradientStartColor = SystemColors.GradientActiveCaption;
            this.gradientPanelDocuments.HeaderColor = SystemColors.ActiveCaptionText;
            this.gradientPanelDocuments.HeaderFont = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.gradientPanelDocuments.HeaderLocation = new Point(3, 3);
            this.gradientPanelDocuments.HeaderText = "Documents";
            this.gradientPanelDocuments.LogoFolderTab = false;
            this.gradientPanelDocuments.LogoFolderTabColor = Color.White;
            this.gradientPanelDocuments.LogoImage = null;
            this.gradientPanelDocuments.Name = "gradientPanelDocuments";
            this.gradientPanelDocuments.MouseLeave += new EventHandler(this.HideGradientPanelButtons);
            this.gradientPanelDocuments.MouseEnter += new EventHandler(this.HideGradientPanelButtons);

            resources.ApplyResources(this.gradientPanelDocumentAdd, "gradientPanelDocumentAdd");
            this.gradientPanelDocumentAdd.BackgroundImage = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_TableAdd;
            this.gradientPanelDocumentAdd.BorderBottom = true;
            this.gradientPanelDocumentAdd.BorderColor = Color.Black;
            this.gradientPanelDocumentAdd.BorderLeft = true;
            this.gradientPanelDocumentAdd.BorderRight = true;
            this.gradientPanelDocumentAdd.BorderTop = true;
            this.gradientPanelDocumentAdd.GradientEndColor = Color.FromArgb(255, 208, 145);
            this.gradientPanelDocumentAdd.GradientMode = LinearGradientMode.Vertical;
            this.gradientPanelDocumentAdd.GradientStartColor = Color.FromArgb(255, 244, 204);
            this.gradientPanelDocumentAdd.HeaderColor = Color.Black;
            this.gradientPanelDocumentAdd.HeaderFont = new Font("Microsoft Sans Serif", 8.25f);
            this.gradientPanelDocumentAdd.HeaderLocation = new Point(3, 3);
            this.gradientPanelDocumentAdd.HeaderText = "";
            this.gradientPanelDocumentAdd.LogoFolderTab = false;
            this.gradientPanelDocumentAdd.LogoFolderTabColor = Color.White;
            this.gradientPanelDocumentAdd.LogoImage = null;
            this.gradientPanelDocumentAdd.Name = "gradientPanelDocumentAdd";
            this.addDocToolTip.SetToolTip(this.gradientPanelDocumentAdd, resources.GetString("gradientPanelDocumentAdd.ToolTip"));
            this.gradientPanelDocumentAdd.MouseLeave += new EventHandler(this.HideGradientPanelButtons);
            this.gradientPanelDocumentAdd.Click += new EventHandler(this.ToolBar_Click);
            this.gradientPanelDocumentAdd.MouseDown += new MouseEventHandler(this.gradientPanel_MouseDown);
            this.gradientPanelDocumentAdd.MouseUp += new MouseEventHandler(this.gradientPanel_MouseUp);

            resources.ApplyResources(this.gradientPanelDocumentEdit, "gradientPanelDocumentEdit");
            this.gradientPanelDocumentEdit.BackgroundImage = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_TableEdit;
            this.gradientPanelDocumentEdit.BorderBottom = true;
            this.gradientPanelDocumentEdit.BorderColor = Color.Black;
            this.gradientPanelDocumentEdit.BorderLeft = true;
            this.gradientPanelDocumentEdit.BorderRight = true;
            this.gradientPanelDocumentEdit.BorderTop = true;
            this.gradientPanelDocumentEdit.GradientEndColor = Color.FromArgb(255, 208, 145);
            this.gradientPanelDocumentEdit.GradientMode = LinearGradientMode.Vertical;
            this.gradientPanelDocumentEdit.GradientStartColor = Color.FromArgb(255, 244, 204);
            this.gradientPanelDocumentEdit.HeaderColor = Color.Black;
            this.gradientPanelDocumentEdit.HeaderFont = new Font("Microsoft Sans Serif", 8.25f);
            this.gradientPanelDocumentEdit.HeaderLocation = new Point(3, 3);
            this.gradientPanelDocumentEdit.HeaderText = "";
            this.gradientPanelDocumentEdit.LogoFolderTab = false;
            this.gradientPanelDocumentEdit.LogoFolderTabColor = Color.White;
            this.gradientPanelDocumentEdit.LogoImage = null;
            this.gradientPanelDocumentEdit.Name = "gradientPanelDocumentEdit";
            this.addDocToolTip.SetToolTip(this.gradientPanelDocumentEdit, resources.GetString("gradientPanelDocumentEdit.ToolTip"));
            this.gradientPanelDocumentEdit.MouseLeave += new EventHandler(this.HideGradientPanelButtons);
            this.gradientPanelDocumentEdit.Click += new EventHandler(this.gradientPanelDocumentEdit_Click);
            this.gradientPanelDocumentEdit.MouseDown += new MouseEventHandler(this.gradientPanel_MouseDown);
            this.gradientPanelDocumentEdit.MouseUp += new MouseEventHandler(this.gradientPanel_MouseUp);

            resources.ApplyResources(this.picDocumentsEdit, "picDocumentsEdit");
            this.picDocumentsEdit.BackColor = Color.Transparent;
            this.picDocumentsEdit.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_TableEdit;
            this.picDocumentsEdit.Name = "picDocumentsEdit";
            this.picDocumentsEdit.TabStop = false;
            this.picDocumentsEdit.MouseEnter += new EventHandler(this.picDocumentsEdit_MouseEnter);

            resources.ApplyResources(this.picDocumentsAdd, "picDocumentsAdd");
            this.picDocumentsAdd.BackColor = Color.Transparent;
            this.picDocumentsAdd.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_TableAdd;
            this.picDocumentsAdd.Name = "picDocumentsAdd";
            this.picDocumentsAdd.TabStop = false;
            this.picDocumentsAdd.MouseEnter += new EventHandler(this.picDocumentsAdd_MouseEnter);

            this.pagesViewThumbnails.AddingTab = null;
            resources.ApplyResources(this.pagesViewThumbnails, "pagesViewThumbnails");
            this.pagesViewThumbnails.BackColor = Color.White;
            this.pagesViewThumbnails.CurrentPageView = null;
            this.pagesViewThumbnails.Cursor = Cursors.Default;
            this.pagesViewThumbnails.CursorMode = CursorModes.Pointer;
            this.pagesViewThumbnails.MovingTab = false;
            this.pagesViewThumbnails.MovingTabAnchor = false;
            this.pagesViewThumbnails.Name = "pagesViewThumbnails";
            this.pagesViewThumbnails.ParentTagger = null;
            this.pagesViewThumbnails.SelectedMatchBox = null;
            this.pagesViewThumbnails.TabStop = false;
            this.pagesViewThumbnails.ThumbNailView = true;
            this.pagesViewThumbnails.TopPage = null;
            this.pagesViewThumbnails.TopPageNumber = 1;
            this.pagesViewThumbnails.ZoomLevel = ZoomLevels.PageWidth;
            this.pagesViewThumbnails.AddPage += new EventHandler(this.pagesViewThumbnails_AddPage);
            this.pagesViewThumbnails.CloseButtonClicked += new EventHandler(this.CloseButton_Click);

            this.gradientPanelRecipients.BorderBottom = true;
            this.gradientPanelRecipients.BorderColor = Color.Black;
            this.gradientPanelRecipients.BorderLeft = false;
            this.gradientPanelRecipients.BorderRight = false;
            this.gradientPanelRecipients.BorderTop = false;
            this.gradientPanelRecipients.Controls.Add(this.gradientPanelRecipientsEdit);
            this.gradientPanelRecipients.Controls.Add(this.gradientPanelRecipientsAdd);
            this.gradientPanelRecipients.Controls.Add(this.picRecipientsEdit);
            this.gradientPanelRecipients.Controls.Add(this.picRecipientsAdd);
            resources.ApplyResources(this.gradientPanelRecipients, "gradientPanelRecipients");
            this.gradientPanelRecipients.GradientEndColor = SystemColors.Highlight;
            this.gradientPanelRecipients.GradientMode = LinearGradientMode.Vertical;
            this.gradientPanelRecipients.GradientStartColor = SystemColors.GradientActiveCaption;
            this.gradientPanelRecipients.HeaderColor = SystemColors.ActiveCaptionText;
            this.gradientPanelRecipients.HeaderFont = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.gradientPanelRecipients.HeaderLocation = new Point(3, 3);
            this.gradientPanelRecipients.HeaderText = "Recipients";
            this.gradientPanelRecipients.LogoFolderTab = false;
            this.gradientPanelRecipients.LogoFolderTabColor = Color.White;
            this.gradientPanelRecipients.LogoImage = null;
            this.gradientPanelRecipients.Name = "gradientPanelRecipients";
            this.gradientPanelRecipients.MouseLeave += new EventHandler(this.HideGradientPanelButtons);
            this.gradientPanelRecipients.MouseEnter += new EventHandler(this.HideGradientPanelButtons);

            resources.ApplyResources(this.gradientPanelRecipientsEdit, "gradientPanelRecipientsEdit");
            this.gradientPanelRecipientsEdit.BackgroundImage = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_TableEdit;
            this.gradientPanelRecipientsEdit.BorderBottom = true;
            this.gradientPanelRecipientsEdit.BorderColor = Color.Black;
            this.gradientPanelRecipientsEdit.BorderLeft = true;
            this.gradientPanelRecipientsEdit.BorderRight = true;
            this.gradientPanelRecipientsEdit.BorderTop = true;
            this.gradientPanelRecipientsEdit.GradientEndColor = Color.FromArgb(255, 208, 145);
            this.gradientPanelRecipientsEdit.GradientMode = LinearGradientMode.Vertical;
            this.gradientPanelRecipientsEdit.GradientStartColor = Color.FromArgb(255, 244, 204);
            this.gradientPanelRecipientsEdit.HeaderColor = Color.Black;
            this.gradientPanelRecipientsEdit.HeaderFont = new Font("Microsoft Sans Serif", 8.25f);
            this.gradientPanelRecipientsEdit.HeaderLocation = new Point(3, 3);
            this.gradientPanelRecipientsEdit.HeaderText = "";
            this.gradientPanelRecipientsEdit.LogoFolderTab = false;
            this.gradientPanelRecipientsEdit.LogoFolderTabColor = Color.White;
            this.gradientPanelRecipientsEdit.LogoImage = null;
            this.gradientPanelRecipientsEdit.Name = "gradientPanelRecipientsEdit";
            this.addDocToolTip.SetToolTip(this.gradientPanelRecipientsEdit, resources.GetString("gradientPanelRecipientsEdit.ToolTip"));
            this.gradientPanelRecipientsEdit.MouseLeave += new EventHandler(this.HideGradientPanelButtons);
            this.gradientPanelRecipientsEdit.Click += new EventHandler(this.gradientPanelRecipientsEdit_Click);
            this.gradientPanelRecipientsEdit.MouseDown += new MouseEventHandler(this.gradientPanel_MouseDown);
            this.gradientPanelRecipientsEdit.MouseUp += new MouseEventHandler(this.gradientPanel_MouseUp);

            resources.ApplyResources(this.gradientPanelRecipientsAdd, "gradientPanelRecipientsAdd");
            this.gradientPanelRecipientsAdd.BackgroundImage = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_TableAdd;
            this.gradientPanelRecipientsAdd.BorderBottom = true;
            this.gradientPanelRecipientsAdd.BorderColor = Color.Black;
            this.gradientPanelRecipientsAdd.BorderLeft = true;
            this.gradientPanelRecipientsAdd.BorderRight = true;
            this.gradientPanelRecipientsAdd.BorderTop = true;
            this.gradientPanelRecipientsAdd.GradientEndColor = Color.FromArgb(255, 208, 145);
            this.gradientPanelRecipientsAdd.GradientMode = LinearGradientMode.Vertical;
            this.gradientPanelRecipientsAdd.GradientStartColor = Color.FromArgb(255, 244, 204);
            this.gradientPanelRecipientsAdd.HeaderColor = Color.Black;
            this.gradientPanelRecipientsAdd.HeaderFont = new Font("Microsoft Sans Serif", 8.25f);
            this.gradientPanelRecipientsAdd.HeaderLocation = new Point(3, 3);
            this.gradientPanelRecipientsAdd.HeaderText = "";
            this.gradientPanelRecipientsAdd.LogoFolderTab = false;
            this.gradientPanelRecipientsAdd.LogoFolderTabColor = Color.White;
            this.gradientPanelRecipientsAdd.LogoImage = null;
            this.gradientPanelRecipientsAdd.Name = "gradientPanelRecipientsAdd";
            this.addDocToolTip.SetToolTip(this.gradientPanelRecipientsAdd, resources.GetString("gradientPanelRecipientsAdd.ToolTip"));
            this.gradientPanelRecipientsAdd.MouseLeave += new EventHandler(this.HideGradientPanelButtons);
            this.gradientPanelRecipientsAdd.Click += new EventHandler(this.ToolBar_Click);
            this.gradientPanelRecipientsAdd.MouseDown += new MouseEventHandler(this.gradientPanel_MouseDown);
            this.gradientPanelRecipientsAdd.MouseUp += new MouseEventHandler(this.gradientPanel_MouseUp);

            resources.ApplyResources(this.picRecipientsEdit, "picRecipientsEdit");
            this.picRecipientsEdit.BackColor = Color.Transparent;
            this.picRecipientsEdit.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_TableEdit;
            this.picRecipientsEdit.Name = "picRecipientsEdit";
            this.picRecipientsEdit.TabStop = false;
            this.picRecipientsEdit.MouseEnter += new EventHandler(this.picRecipientsEdit_MouseEnter);

            resources.ApplyResources(this.picRecipientsAdd, "picRecipientsAdd");
            this.picRecipientsAdd.BackColor = Color.Transparent;
            this.picRecipientsAdd.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_TableAdd;
            this.picRecipientsAdd.Name = "picRecipientsAdd";
            this.picRecipientsAdd.TabStop = false;
            this.picRecipientsAdd.MouseEnter += new EventHandler(this.picRecipientsAdd_MouseEnter);

            this.gradientPanelTabs.BorderBottom = true;
            this.gradientPanelTabs.BorderColor = Color.Black;
            this.gradientPanelTabs.BorderLeft = false;
            this.gradientPanelTabs.BorderRight = false;
            this.gradientPanelTabs.BorderTop = false;
            resources.ApplyResources(this.gradientPanelTabs, "gradientPanelTabs");
            this.gradientPanelTabs.GradientEndColor = SystemColors.Highlight;
            this.gradientPanelTabs.GradientMode = LinearGradientMode.Vertical;
            this.gradientPanelTabs.GradientStartColor = SystemColors.GradientActiveCaption;
            this.gradientPanelTabs.HeaderColor = SystemColors.ActiveCaptionText;
            this.gradientPanelTabs.HeaderFont = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.gradientPanelTabs.HeaderLocation = new Point(3, 3);
            this.gradientPanelTabs.HeaderText = "Tabs";
            this.gradientPanelTabs.LogoFolderTab = false;
            this.gradientPanelTabs.LogoFolderTabColor = Color.White;
            this.gradientPanelTabs.LogoImage = null;
            this.gradientPanelTabs.Name = "gradientPanelTabs";
            this.gradientPanelTabs.MouseLeave += new EventHandler(this.HideGradientPanelButtons);
            this.gradientPanelTabs.MouseEnter += new EventHandler(this.HideGradientPanelButtons);

            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = SystemColors.GradientInactiveCaption;
            this.Controls.Add(this.txtDescriptionML);

            this.Controls.Add(this.gradientPanel1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.pnlMainContainer);
            this.MinimumSize = new Size(600, 400);
            this.Name = "Tagger";
            resources.ApplyResources(this, "$this");

            this.pnlRight.ResumeLayout(false);
            this.splitContainerRight.Panel1.ResumeLayout(false);
            this.splitContainerRight.Panel2.ResumeLayout(false);
            this.splitContainerRight.ResumeLayout(false);
            this.pnlRecipientsContainer.ResumeLayout(false);
            this.pnlTabsContainer.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.contextMenuPagesView.ResumeLayout(false);
            this.pnlDocumentsContainer.ResumeLayout(false);
            this.pnlMainContainer.ResumeLayout(false);
            this.pnlMainPagesViewContainer.ResumeLayout(false);
            this.rightClickDoc.ResumeLayout(false);
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            this.gradientPanelDocuments.ResumeLayout(false);
            ((ISupportInitialize)this.picDocumentsEdit).EndInit();
            ((ISupportInitialize)this.picDocumentsAdd).EndInit();
            this.gradientPanelRecipients.ResumeLayout(false);
            ((ISupportInitialize)this.picRecipientsEdit).EndInit();
            ((ISupportInitialize)this.picRecipientsAdd).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
