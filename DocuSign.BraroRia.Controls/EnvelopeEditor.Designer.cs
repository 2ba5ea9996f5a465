namespace DocuSign.BraroRia.Controls
{
    partial class EnvelopeEditor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
        [System.Security.Permissions.EnvironmentPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnvelopeEditor));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFileSaveAndNew = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSendSeperator = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiSend = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiFileClose = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEditCut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEditPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiDeleteMatchBox = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiDocuments = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiManageDocuments = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRecipients = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddRecipient = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiManageRecipients = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiView = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiViewProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiViewTabUsage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTemplateProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEnvelopeProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHelpHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tagger1 = new DocuSign.BraroRia.Controls.Tagger();
            this.menuStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFile,
            this.tsmiEdit,
            this.tsmiView,
            this.tsmiHelp});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // tsmiFile
            // 
            this.tsmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFileSave,
            this.tsmiFileSaveAndNew,
            this.tsSendSeperator,
            this.tsmiSend,
            this.toolStripSeparator3,
            this.tsmiFileClose});
            this.tsmiFile.Name = "tsmiFile";
            resources.ApplyResources(this.tsmiFile, "tsmiFile");
            // 
            // tsmiFileSave
            // 
            resources.ApplyResources(this.tsmiFileSave, "tsmiFileSave");
            this.tsmiFileSave.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_Save;
            this.tsmiFileSave.Name = "tsmiFileSave";
            this.tsmiFileSave.Click += new System.EventHandler(this.Menu_Click);
            // 
            // tsmiFileSaveAndNew
            // 
            resources.ApplyResources(this.tsmiFileSaveAndNew, "tsmiFileSaveAndNew");
            this.tsmiFileSaveAndNew.Name = "tsmiFileSaveAndNew";
            this.tsmiFileSaveAndNew.Click += new System.EventHandler(this.Menu_Click);
            // 
            // tsSendSeperator
            // 
            this.tsSendSeperator.Name = "tsSendSeperator";
            resources.ApplyResources(this.tsSendSeperator, "tsSendSeperator");
            // 
            // tsmiSend
            // 
            this.tsmiSend.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_Send;
            this.tsmiSend.Name = "tsmiSend";
            resources.ApplyResources(this.tsmiSend, "tsmiSend");
            this.tsmiSend.Click += new System.EventHandler(this.Menu_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // tsmiFileClose
            // 
            this.tsmiFileClose.Name = "tsmiFileClose";
            resources.ApplyResources(this.tsmiFileClose, "tsmiFileClose");
            this.tsmiFileClose.Click += new System.EventHandler(this.Menu_Click);
            // 
            // tsmiEdit
            // 
            this.tsmiEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiEditCut,
            this.tsmiEditCopy,
            this.tsmiEditPaste,
            this.toolStripSeparator2,
            this.tsmiDeleteMatchBox,
            this.tsmiDelete,
            this.toolStripSeparator1,
            this.tsmiDocuments,
            this.tsmiRecipients});
            this.tsmiEdit.Name = "tsmiEdit";
            resources.ApplyResources(this.tsmiEdit, "tsmiEdit");
            // 
            // tsmiEditCut
            // 
            this.tsmiEditCut.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_Cut;
            this.tsmiEditCut.Name = "tsmiEditCut";
            resources.ApplyResources(this.tsmiEditCut, "tsmiEditCut");
            this.tsmiEditCut.Click += new System.EventHandler(this.Menu_Click);
            // 
            // tsmiEditCopy
            // 
            this.tsmiEditCopy.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_Copy;
            this.tsmiEditCopy.Name = "tsmiEditCopy";
            resources.ApplyResources(this.tsmiEditCopy, "tsmiEditCopy");
            this.tsmiEditCopy.Click += new System.EventHandler(this.Menu_Click);
            // 
            // tsmiEditPaste
            // 
            this.tsmiEditPaste.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_Properties;
            this.tsmiEditPaste.Name = "tsmiEditPaste";
            resources.ApplyResources(this.tsmiEditPaste, "tsmiEditPaste");
            this.tsmiEditPaste.Click += new System.EventHandler(this.Menu_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tsmiDeleteMatchBox
            // 
            this.tsmiDeleteMatchBox.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_DeleteHS;
            this.tsmiDeleteMatchBox.Name = "tsmiDeleteMatchBox";
            resources.ApplyResources(this.tsmiDeleteMatchBox, "tsmiDeleteMatchBox");
            this.tsmiDeleteMatchBox.Click += new System.EventHandler(this.Menu_Click);
            // 
            // tsmiDelete
            // 
            this.tsmiDelete.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_Delete;
            resources.ApplyResources(this.tsmiDelete, "tsmiDelete");
            this.tsmiDelete.Name = "tsmiDelete";
            this.tsmiDelete.Click += new System.EventHandler(this.Menu_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsmiDocuments
            // 
            this.tsmiDocuments.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAddDocument,
            this.tsmiManageDocuments});
            this.tsmiDocuments.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_pdf;
            this.tsmiDocuments.Name = "tsmiDocuments";
            resources.ApplyResources(this.tsmiDocuments, "tsmiDocuments");
            // 
            // tsmiAddDocument
            // 
            this.tsmiAddDocument.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_TableAdd;
            this.tsmiAddDocument.Name = "tsmiAddDocument";
            resources.ApplyResources(this.tsmiAddDocument, "tsmiAddDocument");
            this.tsmiAddDocument.Click += new System.EventHandler(this.Menu_Click);
            // 
            // tsmiManageDocuments
            // 
            this.tsmiManageDocuments.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_TableEdit;
            this.tsmiManageDocuments.Name = "tsmiManageDocuments";
            resources.ApplyResources(this.tsmiManageDocuments, "tsmiManageDocuments");
            this.tsmiManageDocuments.Click += new System.EventHandler(this.Menu_Click);
            // 
            // tsmiRecipients
            // 
            this.tsmiRecipients.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAddRecipient,
            this.tsmiManageRecipients});
            this.tsmiRecipients.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_user;
            resources.ApplyResources(this.tsmiRecipients, "tsmiRecipients");
            this.tsmiRecipients.Name = "tsmiRecipients";
            // 
            // tsmiAddRecipient
            // 
            this.tsmiAddRecipient.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_TableAdd;
            this.tsmiAddRecipient.Name = "tsmiAddRecipient";
            resources.ApplyResources(this.tsmiAddRecipient, "tsmiAddRecipient");
            this.tsmiAddRecipient.Click += new System.EventHandler(this.Menu_Click);
            // 
            // tsmiManageRecipients
            // 
            this.tsmiManageRecipients.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_TableEdit;
            this.tsmiManageRecipients.Name = "tsmiManageRecipients";
            resources.ApplyResources(this.tsmiManageRecipients, "tsmiManageRecipients");
            this.tsmiManageRecipients.Click += new System.EventHandler(this.Menu_Click);
            // 
            // tsmiView
            // 
            this.tsmiView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiViewProperties,
            this.tsmiViewTabUsage,
            this.tsmiTemplateProperties,
            this.tsmiEnvelopeProperties});
            this.tsmiView.Name = "tsmiView";
            resources.ApplyResources(this.tsmiView, "tsmiView");
            // 
            // tsmiViewProperties
            // 
            this.tsmiViewProperties.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_Properties;
            this.tsmiViewProperties.Name = "tsmiViewProperties";
            resources.ApplyResources(this.tsmiViewProperties, "tsmiViewProperties");
            this.tsmiViewProperties.Click += new System.EventHandler(this.Menu_Click);
            // 
            // tsmiViewTabUsage
            // 
            this.tsmiViewTabUsage.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_CustomTabs;
            this.tsmiViewTabUsage.Name = "tsmiViewTabUsage";
            resources.ApplyResources(this.tsmiViewTabUsage, "tsmiViewTabUsage");
            this.tsmiViewTabUsage.Click += new System.EventHandler(this.Menu_Click);
            // 
            // tsmiTemplateProperties
            // 
            this.tsmiTemplateProperties.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_TableEdit;
            this.tsmiTemplateProperties.Name = "tsmiTemplateProperties";
            resources.ApplyResources(this.tsmiTemplateProperties, "tsmiTemplateProperties");
            this.tsmiTemplateProperties.Click += new System.EventHandler(this.Menu_Click);
            // 
            // tsmiEnvelopeProperties
            // 
            this.tsmiEnvelopeProperties.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_TableEdit;
            this.tsmiEnvelopeProperties.Name = "tsmiEnvelopeProperties";
            resources.ApplyResources(this.tsmiEnvelopeProperties, "tsmiEnvelopeProperties");
            this.tsmiEnvelopeProperties.Click += new System.EventHandler(this.Menu_Click);
            // 
            // tsmiHelp
            // 
            this.tsmiHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiHelpHelp});
            this.tsmiHelp.Name = "tsmiHelp";
            resources.ApplyResources(this.tsmiHelp, "tsmiHelp");
            // 
            // tsmiHelpHelp
            // 
            this.tsmiHelpHelp.Image = global::DocuSign.BraroRia.Controls.Properties.Resources.IMG_Help;
            resources.ApplyResources(this.tsmiHelpHelp, "tsmiHelpHelp");
            this.tsmiHelpHelp.Name = "tsmiHelpHelp";
            this.tsmiHelpHelp.Click += new System.EventHandler(this.Menu_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.GripMargin = new System.Windows.Forms.Padding(0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tagger1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.statusStrip1);
            // 
            // tagger1
            // 
            this.tagger1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.tagger1.CursorMode = DocuSign.BraroRia.Controls.CursorModes.Pointer;
            resources.ApplyResources(this.tagger1, "tagger1");
            this.tagger1.Envelope = null;
            this.tagger1.MinimumSize = new System.Drawing.Size(600, 400);
            this.tagger1.Name = "tagger1";
            this.tagger1.ReadOnly = false;
            this.tagger1.SelectedMatchBox = null;
            this.tagger1.Template = null;
            this.tagger1.TopPageNumber = 1;
            this.tagger1.ZoomLevel = DocuSign.BraroRia.Controls.ZoomLevels.PageWidth;
            this.tagger1.OnSetState += new System.EventHandler(this.tagger1_OnSetState);
            // 
            // EnvelopeEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.menuStrip1);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "EnvelopeEditor";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Load += new System.EventHandler(this.EnvelopeEditor_Load);
            this.Shown += new System.EventHandler(this.EnvelopeEditor_Shown);
            this.Activated += new System.EventHandler(this.EnvelopeEditor_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EnvelopeEditor_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EnvelopeEditor_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmiFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiHelp;
        private Tagger tagger1;
        private System.Windows.Forms.ToolStripMenuItem tsmiHelpHelp;
        private System.Windows.Forms.ToolStripMenuItem tsmiFileSave;
        private System.Windows.Forms.ToolStripMenuItem tsmiFileSaveAndNew;
        private System.Windows.Forms.ToolStripSeparator tsSendSeperator;
        private System.Windows.Forms.ToolStripMenuItem tsmiFileClose;
        private System.Windows.Forms.ToolStripMenuItem tsmiEdit;
        private System.Windows.Forms.ToolStripMenuItem tsmiView;
        private System.Windows.Forms.ToolStripMenuItem tsmiEditCut;
        private System.Windows.Forms.ToolStripMenuItem tsmiEditCopy;
        private System.Windows.Forms.ToolStripMenuItem tsmiEditPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsmiDelete;
        private System.Windows.Forms.ToolStripMenuItem tsmiViewProperties;
        private System.Windows.Forms.ToolStripMenuItem tsmiViewTabUsage;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmiSend;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmiDocuments;
        private System.Windows.Forms.ToolStripMenuItem tsmiRecipients;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddDocument;
        private System.Windows.Forms.ToolStripMenuItem tsmiManageDocuments;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddRecipient;
        private System.Windows.Forms.ToolStripMenuItem tsmiManageRecipients;
        private System.Windows.Forms.ToolStripMenuItem tsmiTemplateProperties;
        private System.Windows.Forms.ToolStripMenuItem tsmiEnvelopeProperties;
        private System.Windows.Forms.ToolStripMenuItem tsmiDeleteMatchBox;
        private System.Windows.Forms.SplitContainer splitContainer1;
    }
}
