/*
 * A modal password prompt for a template. The template's name is shown as a label and the password
 * is typed into a masked box. OK closes the dialog only when the typed text equals the template's
 * password; otherwise a warning is shown and the dialog stays open.
 */
using System;
using System.Windows.Forms;
using DocuSign.BraroRia.Common;
using DocuSign.BraroRia.Controls.Properties;

namespace DocuSign.BraroRia.Controls
{
    /// <summary>
    /// Asks for the template's password; OK only once it is the right one.
    /// </summary>
    public class TemplatePasswordDialog : SimpleDialog
    {
        private readonly Template m_template;
        private readonly TextBox m_password;

        public TemplatePasswordDialog(Template template)
            : base(Resources.EnvEditor_TemplateTitle, 300, 90)
        {
            m_template = template;
            AddLabel(template.Name);
            m_password = Add(new TextBox());
            m_password.UseSystemPasswordChar = true;
        }

        protected override void OnOk()
        {
            // The comparison is an exact, case-sensitive string match.
            if (m_password.Text != m_template.Password)
            {
                MessageBox.Show(this, Resources.PasswordDialog_InvalidPassword, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Selecting the wrong entry lets the next keystrokes replace it, and returning
                // without setting DialogResult keeps the dialog open.
                m_password.SelectAll();
                return;
            }
            // Setting DialogResult on a modal form closes it with that result.
            DialogResult = DialogResult.OK;
        }
    }
}
