namespace DocuSign.BraroRia.Controls
{
    partial class BulkProgressDialog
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
            this.cancelProgressButton = new System.Windows.Forms.Button();
            this.bulkProgressTotal = new System.Windows.Forms.Label();
            this.bulkProgressRemaining = new System.Windows.Forms.Label();
            this.bulkProgress = new System.Windows.Forms.ProgressBar();
            this.bulkSend = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // cancelProgressButton
            // 
            this.cancelProgressButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cancelProgressButton.Location = new System.Drawing.Point(165, 104);
            this.cancelProgressButton.Name = "cancelProgressButton";
            this.cancelProgressButton.Size = new System.Drawing.Size(75, 23);
            this.cancelProgressButton.TabIndex = 0;
            this.cancelProgressButton.Text = "Cancel";
            this.cancelProgressButton.UseVisualStyleBackColor = true;
            this.cancelProgressButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // bulkProgressTotal
            // 
            this.bulkProgressTotal.AutoSize = true;
            this.bulkProgressTotal.Location = new System.Drawing.Point(136, 15);
            this.bulkProgressTotal.Name = "bulkProgressTotal";
            this.bulkProgressTotal.Size = new System.Drawing.Size(116, 13);
            this.bulkProgressTotal.TabIndex = 1;
            this.bulkProgressTotal.Text = "Sending {0} Envelopes";
            // 
            // bulkProgressRemaining
            // 
            this.bulkProgressRemaining.AutoSize = true;
            this.bulkProgressRemaining.Location = new System.Drawing.Point(147, 74);
            this.bulkProgressRemaining.Name = "bulkProgressRemaining";
            this.bulkProgressRemaining.Size = new System.Drawing.Size(107, 13);
            this.bulkProgressRemaining.TabIndex = 2;
            this.bulkProgressRemaining.Text = "{0} remaining to send";
            // 
            // bulkProgress
            // 
            this.bulkProgress.Location = new System.Drawing.Point(31, 38);
            this.bulkProgress.Name = "bulkProgress";
            this.bulkProgress.Size = new System.Drawing.Size(345, 23);
            this.bulkProgress.TabIndex = 3;
            // 
            // bulkSend
            // 
            this.bulkSend.WorkerReportsProgress = true;
            this.bulkSend.WorkerSupportsCancellation = true;
            this.bulkSend.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bulkSend_DoWork);
            this.bulkSend.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bulkSend_RunWorkerCompleted);
            this.bulkSend.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bulkSend_ProgressChanged);
            // 
            // BulkProgressDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(407, 143);
            this.ControlBox = false;
            this.Controls.Add(this.bulkProgress);
            this.Controls.Add(this.bulkProgressRemaining);
            this.Controls.Add(this.bulkProgressTotal);
            this.Controls.Add(this.cancelProgressButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BulkProgressDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Status of Bulk Sending";
            this.Load += new System.EventHandler(this.bulkProgressLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button cancelProgressButton;
        private System.Windows.Forms.Label bulkProgressTotal;
        private System.Windows.Forms.Label bulkProgressRemaining;
        private System.Windows.Forms.ProgressBar bulkProgress;
        private System.ComponentModel.BackgroundWorker bulkSend;
    }
}
