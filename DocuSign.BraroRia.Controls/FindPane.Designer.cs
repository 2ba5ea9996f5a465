using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DocuSign.BraroRia.Controls.Properties;

namespace DocuSign.BraroRia.Controls
{
    partial class FindPane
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindPane));
            this.gradientPanelMain = new DocuSign.BraroRia.Controls.GradientPanel();
            this.gradientPanelClear = new DocuSign.BraroRia.Controls.GradientPanel();
            this.gradientPanelFindNow = new DocuSign.BraroRia.Controls.GradientPanel();
            this.lblClear = new System.Windows.Forms.Label();
            this.lblFindNow = new System.Windows.Forms.Label();
            this.cboFindSearchIn = new DocuSign.BraroRia.Controls.ImageComboBox();
            this.cboLookFor = new System.Windows.Forms.ComboBox();
            this.lblSearchIn = new System.Windows.Forms.Label();
            this.lblLookFor = new System.Windows.Forms.Label();
            this.gradientPanelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanelMain
            // 
            this.gradientPanelMain.BorderBottom = true;
            this.gradientPanelMain.BorderColor = System.Drawing.Color.Black;
            this.gradientPanelMain.BorderLeft = true;
            this.gradientPanelMain.BorderRight = true;
            this.gradientPanelMain.BorderTop = true;
            this.gradientPanelMain.Controls.Add(this.gradientPanelClear);
            this.gradientPanelMain.Controls.Add(this.gradientPanelFindNow);
            this.gradientPanelMain.Controls.Add(this.lblClear);
            this.gradientPanelMain.Controls.Add(this.lblFindNow);
            this.gradientPanelMain.Controls.Add(this.cboFindSearchIn);
            this.gradientPanelMain.Controls.Add(this.cboLookFor);
            this.gradientPanelMain.Controls.Add(this.lblSearchIn);
            this.gradientPanelMain.Controls.Add(this.lblLookFor);
            resources.ApplyResources(this.gradientPanelMain, "gradientPanelMain");
            this.gradientPanelMain.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(217)))), ((int)(((byte)(249)))));
            this.gradientPanelMain.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.gradientPanelMain.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this.gradientPanelMain.HeaderColor = System.Drawing.Color.White;
            this.gradientPanelMain.HeaderFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.gradientPanelMain.HeaderLocation = new System.Drawing.Point(3, 3);
            this.gradientPanelMain.HeaderText = "";
            this.gradientPanelMain.LogoFolderTab = false;
            this.gradientPanelMain.LogoFolderTabColor = System.Drawing.Color.White;
            this.gradientPanelMain.LogoImage = null;
            this.gradientPanelMain.Name = "gradientPanelMain";
            // 
            // gradientPanelClear
            // 
            resources.ApplyResources(this.gradientPanelClear, "gradientPanelClear");
            this.gradientPanelClear.BorderBottom = true;
            this.gradientPanelClear.BorderColor = System.Drawing.Color.Black;
            this.gradientPanelClear.BorderLeft = true;
            this.gradientPanelClear.BorderRight = true;
            this.gradientPanelClear.BorderTop = true;
            this.gradientPanelClear.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(208)))), ((int)(((byte)(145)))));
            this.gradientPanelClear.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gradientPanelClear.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(244)))), ((int)(((byte)(204)))));
            this.gradientPanelClear.HeaderColor = System.Drawing.Color.Black;
            this.gradientPanelClear.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gradientPanelClear.HeaderLocation = new System.Drawing.Point(3, 3);
            this.gradientPanelClear.HeaderText = "Clear";
            this.gradientPanelClear.LogoFolderTab = false;
            this.gradientPanelClear.LogoFolderTabColor = System.Drawing.Color.White;
            this.gradientPanelClear.LogoImage = null;
            this.gradientPanelClear.Name = "gradientPanelClear";
            this.gradientPanelClear.TabStop = true;
            this.gradientPanelClear.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gradientPanel_MouseDown);
            this.gradientPanelClear.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gradientPanel_MouseUp);
            this.gradientPanelClear.MouseLeave += new System.EventHandler(this.gradientPanel_MouseLeave);
            // 
            // gradientPanelFindNow
            // 
            resources.ApplyResources(this.gradientPanelFindNow, "gradientPanelFindNow");
            this.gradientPanelFindNow.BorderBottom = true;
            this.gradientPanelFindNow.BorderColor = System.Drawing.Color.Black;
            this.gradientPanelFindNow.BorderLeft = true;
            this.gradientPanelFindNow.BorderRight = true;
            this.gradientPanelFindNow.BorderTop = true;
            this.gradientPanelFindNow.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(208)))), ((int)(((byte)(145)))));
            this.gradientPanelFindNow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gradientPanelFindNow.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(244)))), ((int)(((byte)(204)))));
            this.gradientPanelFindNow.HeaderColor = System.Drawing.Color.Black;
            this.gradientPanelFindNow.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gradientPanelFindNow.HeaderLocation = new System.Drawing.Point(3, 3);
            this.gradientPanelFindNow.HeaderText = "Find Now";
            this.gradientPanelFindNow.LogoFolderTab = false;
            this.gradientPanelFindNow.LogoFolderTabColor = System.Drawing.Color.White;
            this.gradientPanelFindNow.LogoImage = null;
            this.gradientPanelFindNow.Name = "gradientPanelFindNow";
            this.gradientPanelFindNow.TabStop = true;
            this.gradientPanelFindNow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gradientPanel_MouseDown);
            this.gradientPanelFindNow.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gradientPanel_MouseUp);
            this.gradientPanelFindNow.MouseLeave += new System.EventHandler(this.gradientPanel_MouseLeave);
            // 
            // lblClear
            // 
            resources.ApplyResources(this.lblClear, "lblClear");
            this.lblClear.BackColor = System.Drawing.Color.Transparent;
            this.lblClear.Name = "lblClear";
            this.lblClear.MouseEnter += new System.EventHandler(this.lblClear_MouseEnter);
            // 
            // lblFindNow
            // 
            resources.ApplyResources(this.lblFindNow, "lblFindNow");
            this.lblFindNow.BackColor = System.Drawing.Color.Transparent;
            this.lblFindNow.Name = "lblFindNow";
            this.lblFindNow.MouseEnter += new System.EventHandler(this.lblFindNow_MouseEnter);
            // 
            // cboFindSearchIn
            // 
            resources.ApplyResources(this.cboFindSearchIn, "cboFindSearchIn");
            this.cboFindSearchIn.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboFindSearchIn.DropDownHeight = 180;
            this.cboFindSearchIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFindSearchIn.DropDownWidth = 200;
            this.cboFindSearchIn.FormattingEnabled = true;
            this.cboFindSearchIn.ImageList = null;
            this.cboFindSearchIn.Name = "cboFindSearchIn";
            // 
            // cboLookFor
            // 
            resources.ApplyResources(this.cboLookFor, "cboLookFor");
            this.cboLookFor.FormattingEnabled = true;
            this.cboLookFor.Name = "cboLookFor";
            // 
            // lblSearchIn
            // 
            resources.ApplyResources(this.lblSearchIn, "lblSearchIn");
            this.lblSearchIn.BackColor = System.Drawing.Color.Transparent;
            this.lblSearchIn.Name = "lblSearchIn";
            // 
            // lblLookFor
            // 
            resources.ApplyResources(this.lblLookFor, "lblLookFor");
            this.lblLookFor.BackColor = System.Drawing.Color.Transparent;
            this.lblLookFor.Name = "lblLookFor";
            // 
            // FindPane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.Controls.Add(this.gradientPanelMain);
            this.Name = "FindPane";
            this.Load += new System.EventHandler(this.FindPane_Load);
            this.gradientPanelMain.ResumeLayout(false);
            this.gradientPanelMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private GradientPanel gradientPanelMain;

        private ImageComboBox cboFindSearchIn;
        private System.Windows.Forms.ComboBox cboLookFor;
        private System.Windows.Forms.Label lblSearchIn;
        private System.Windows.Forms.Label lblLookFor;
        private GradientPanel gradientPanelFindNow;
        private System.Windows.Forms.Label lblClear;
        private System.Windows.Forms.Label lblFindNow;
        private GradientPanel gradientPanelClear;
    }
}
