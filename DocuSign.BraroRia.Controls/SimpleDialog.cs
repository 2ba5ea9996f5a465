using System;
using System.Drawing;
using System.Windows.Forms;
using DocuSign.BraroRia.Controls.Properties;

namespace DocuSign.BraroRia.Controls
{
    /// <summary>
    /// Base of the small dialogs built in code: their controls stacked top-down above a row of
    /// OK and Cancel buttons. OK calls OnOk, which closes with OK unless a check fails.
    /// </summary>
    public class SimpleDialog : Form
    {
        protected readonly FlowLayoutPanel Content = new FlowLayoutPanel();
        protected readonly FlowLayoutPanel ButtonRow = new FlowLayoutPanel();
        protected readonly Button OkButton = new Button();
        protected readonly Button CloseButton = new Button();

        protected SimpleDialog(string title, int width, int height)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(width, height);

            Content.Dock = DockStyle.Fill;
            Content.FlowDirection = FlowDirection.TopDown;
            Content.WrapContents = false;
            Content.Padding = new Padding(6);
            ButtonRow.Dock = DockStyle.Bottom;
            ButtonRow.FlowDirection = FlowDirection.RightToLeft;
            ButtonRow.Height = 34;
            OkButton.Text = Resources.OK;
            OkButton.Click += delegate { OnOk(); };
            CloseButton.Text = Resources.Cancel;
            CloseButton.DialogResult = DialogResult.Cancel;
            ButtonRow.Controls.Add(CloseButton);
            ButtonRow.Controls.Add(OkButton);
            Controls.Add(Content);
            Controls.Add(ButtonRow);
            AcceptButton = OkButton;
            CancelButton = CloseButton;
        }

        /// <summary>Adds a control below the ones before it, as wide as the dialog.</summary>
        protected T Add<T>(T control) where T : Control
        {
            control.Width = ClientSize.Width - 20;
            Content.Controls.Add(control);
            return control;
        }

        protected Label AddLabel(string text)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.MaximumSize = new Size(ClientSize.Width - 20, 0);
            Content.Controls.Add(label);
            return label;
        }

        protected virtual void OnOk()
        {
            DialogResult = DialogResult.OK;
        }
    }
}
