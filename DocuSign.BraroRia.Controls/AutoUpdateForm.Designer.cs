namespace DocuSign.BraroRia.Controls
{
    partial class AutoUpdateForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.bottomRightPanel = new System.Windows.Forms.Panel();
            this.getUpdateButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.leftPanel = new System.Windows.Forms.Panel();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.middlePanel = new System.Windows.Forms.Panel();
            this.messageTextBox = new System.Windows.Forms.TextBox();
            this.labelDownloadProgress = new System.Windows.Forms.Label();
            this.labelDownload = new System.Windows.Forms.Label();
            this.progressBarDownload = new System.Windows.Forms.ProgressBar();
            this.bottomPanel.SuspendLayout();
            this.bottomRightPanel.SuspendLayout();
            this.leftPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.middlePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.bottomRightPanel);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 220);
            this.bottomPanel.Margin = new System.Windows.Forms.Padding(2);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(376, 34);
            this.bottomPanel.TabIndex = 0;
            // 
            // bottomRightPanel
            // 
            this.bottomRightPanel.Controls.Add(this.getUpdateButton);
            this.bottomRightPanel.Controls.Add(this.closeButton);
            this.bottomRightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.bottomRightPanel.Location = new System.Drawing.Point(-1, 0);
            this.bottomRightPanel.Margin = new System.Windows.Forms.Padding(2);
            this.bottomRightPanel.Name = "bottomRightPanel";
            this.bottomRightPanel.Size = new System.Drawing.Size(377, 34);
            this.bottomRightPanel.TabIndex = 2;
            // 
            // getUpdateButton
            // 
            this.getUpdateButton.AutoSize = true;
            this.getUpdateButton.Location = new System.Drawing.Point(55, 0);
            this.getUpdateButton.Margin = new System.Windows.Forms.Padding(2);
            this.getUpdateButton.Name = "getUpdateButton";
            this.getUpdateButton.Size = new System.Drawing.Size(95, 23);
            this.getUpdateButton.TabIndex = 1;
            this.getUpdateButton.Text = "&Update";
            this.getUpdateButton.UseVisualStyleBackColor = true;
            this.getUpdateButton.Click += new System.EventHandler(this.getUpdateButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.AutoSize = true;
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(237, 0);
            this.closeButton.Margin = new System.Windows.Forms.Padding(2);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(80, 23);
            this.closeButton.TabIndex = 1;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // leftPanel
            // 
            this.leftPanel.Controls.Add(this.pictureBox);
            this.leftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel.Location = new System.Drawing.Point(0, 0);
            this.leftPanel.Margin = new System.Windows.Forms.Padding(2);
            this.leftPanel.Name = "leftPanel";
            this.leftPanel.Padding = new System.Windows.Forms.Padding(8, 8, 0, 8);
            this.leftPanel.Size = new System.Drawing.Size(43, 220);
            this.leftPanel.TabIndex = 1;
            // 
            // pictureBox
            // 
            this.pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox.Image = DocuSign.BraroRia.Controls.Properties.Resources.IMG_Success;
            this.pictureBox.Location = new System.Drawing.Point(8, 8);
            this.pictureBox.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(35, 204);
            this.pictureBox.TabIndex = 0;
            this.pictureBox.TabStop = false;
            // 
            // middlePanel
            // 
            this.middlePanel.Controls.Add(this.messageTextBox);
            this.middlePanel.Controls.Add(this.labelDownloadProgress);
            this.middlePanel.Controls.Add(this.labelDownload);
            this.middlePanel.Controls.Add(this.progressBarDownload);
            this.middlePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.middlePanel.Location = new System.Drawing.Point(43, 0);
            this.middlePanel.Margin = new System.Windows.Forms.Padding(2);
            this.middlePanel.Name = "middlePanel";
            this.middlePanel.Padding = new System.Windows.Forms.Padding(12, 12, 11, 12);
            this.middlePanel.Size = new System.Drawing.Size(333, 220);
            this.middlePanel.TabIndex = 2;
            // 
            // messageTextBox
            // 
            this.messageTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.messageTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.messageTextBox.Location = new System.Drawing.Point(12, 12);
            this.messageTextBox.Margin = new System.Windows.Forms.Padding(2);
            this.messageTextBox.Multiline = true;
            this.messageTextBox.Name = "messageTextBox";
            this.messageTextBox.ReadOnly = true;
            this.messageTextBox.Size = new System.Drawing.Size(308, 96);
            this.messageTextBox.TabIndex = 2;
            this.messageTextBox.Text = "TEXT TEXT TEXT TEXT TEXT TEXT TEXT TEXT TEXT TEXT TEXT TEXT TEXT TEXT TEXT TEXT TEXT TEXT TEXT TEXT TEXT TEXT TEXT TEXT";
            // 
            // labelDownloadProgress
            // 
            this.labelDownloadProgress.AutoSize = true;
            this.labelDownloadProgress.Location = new System.Drawing.Point(9, 185);
            this.labelDownloadProgress.Name = "labelDownloadProgress";
            this.labelDownloadProgress.Size = new System.Drawing.Size(70, 13);
            this.labelDownloadProgress.TabIndex = 5;
            this.labelDownloadProgress.Text = "Connecting...";
            this.labelDownloadProgress.Visible = false;
            // 
            // labelDownload
            // 
            this.labelDownload.Location = new System.Drawing.Point(9, 110);
            this.labelDownload.Name = "labelDownload";
            this.labelDownload.Size = new System.Drawing.Size(307, 52);
            this.labelDownload.TabIndex = 4;
            this.labelDownload.Text = "Downloading update...";
            this.labelDownload.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.labelDownload.Visible = false;
            // 
            // progressBarDownload
            // 
            this.progressBarDownload.Location = new System.Drawing.Point(12, 167);
            this.progressBarDownload.Name = "progressBarDownload";
            this.progressBarDownload.Size = new System.Drawing.Size(260, 14);
            this.progressBarDownload.TabIndex = 3;
            this.progressBarDownload.Visible = false;
            // 
            // AutoUpdateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(376, 254);
            this.Controls.Add(this.middlePanel);
            this.Controls.Add(this.leftPanel);
            this.Controls.Add(this.bottomPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutoUpdateForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Status of Updates";
            this.Load += new System.EventHandler(this.AutoUpdateForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AutoUpdateForm_FormClosed);
            this.bottomPanel.ResumeLayout(false);
            this.bottomRightPanel.ResumeLayout(false);
            this.bottomRightPanel.PerformLayout();
            this.leftPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.middlePanel.ResumeLayout(false);
            this.middlePanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Panel leftPanel;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Panel middlePanel;
        private System.Windows.Forms.TextBox messageTextBox;
        private System.Windows.Forms.Panel bottomRightPanel;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Button getUpdateButton;
        private System.Windows.Forms.ProgressBar progressBarDownload;
        private System.Windows.Forms.Label labelDownload;
        private System.Windows.Forms.Label labelDownloadProgress;
    }
}
