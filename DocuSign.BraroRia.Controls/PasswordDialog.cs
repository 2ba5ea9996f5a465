/*
 * Shows password boxes for a template and, on OK, checks the entries before storing the new
 * password. The current-password box exists only when the template already has a password, so OnOk
 * treats a null box as nothing to verify. A mismatch shows a message and keeps the dialog open.
 */
using System;
using System.Windows.Forms;
using DocuSign.BraroRia.Common;
using DocuSign.BraroRia.Controls.Properties;

namespace DocuSign.BraroRia.Controls
{
    /// <summary>
    /// Sets the password that protects a template: the current one first, then the new one twice.
    /// An empty new password removes the protection.
    /// </summary>
    public class PasswordDialog : SimpleDialog
    {
        private readonly Template m_template;
        private readonly TextBox m_current;
        private readonly TextBox m_password;
        private readonly TextBox m_confirm;

        public PasswordDialog(Template template, string title)
            : base(title.Replace("&", string.Empty), 300, 130)
        {
            m_template = template;
            AddLabel(template.Name);
            if (!string.IsNullOrEmpty(template.Password))
            {
                m_current = Add(new TextBox());
                m_current.UseSystemPasswordChar = true;
            }
            m_password = Add(new TextBox());
            m_password.UseSystemPasswordChar = true;
            m_confirm = Add(new TextBox());
            m_confirm.UseSystemPasswordChar = true;
        }

        protected override void OnOk()
        {
            // Fails if a current password is required and does not match, or if the two new
            // entries differ; the dialog then stays open.
            if ((m_current != null && m_current.Text != m_template.Password) || m_password.Text != m_confirm.Text)
            {
                ValidationErrorDialog.ShowValidationMessage(this, Resources.PasswordDialog_InvalidPassword);
                return;
            }
            m_template.Password = m_password.Text;
            // An empty new password turns RequirePassword off; any non-empty one turns it on.
            m_template.RequirePassword = m_password.Text.Length > 0;
            DialogResult = DialogResult.OK;
        }
    }
}
