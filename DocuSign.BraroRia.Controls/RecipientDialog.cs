/*
 * Edits one recipient of an envelope or template: type, name, email, in-person signer name,
 * routing order, and for templates a role. The constructor builds the controls, fills them from an
 * existing recipient when one is given, and calls UpdateLabels, which reruns whenever the type or
 * the bulk box changes. OnOk validates the entries, with a separate path for bulk recipients that
 * asks for a CSV file, and closes with OK only when they pass. ApplyTo copies the entries into a
 * Recipient and, for bulk, the chosen file into the envelope. Either the envelope or the template
 * may be null, and the optional controls are null to match.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DocuSign.BraroRia.Common;
using DocuSign.BraroRia.Controls.Properties;
using DocuSignApi = DocuSign.BraroRia.Common.DocuSignApi;

namespace DocuSign.BraroRia.Controls
{
    /// <summary>
    /// The recipient entry of the tagger: kind, name and email (looked up in the contacts),
    /// routing order, and the role of a template recipient.
    /// </summary>
    public class RecipientDialog : SimpleDialog
    {
        private readonly Envelope m_envelope;
        private readonly Template m_template;
        private readonly Recipient m_recipient;
        /// <summary>
        /// Parallel to the combo's items, so combo index i maps to m_types[i]; AddType keeps the
        /// two lists aligned.
        /// </summary>
        private readonly List<DocuSignApi.RecipientTypeCode> m_types = new List<DocuSignApi.RecipientTypeCode>();
        private readonly ComboBox m_type;
        private readonly TextBox m_role;
        private readonly Label m_nameLabel;
        private readonly TextBox m_name;
        private readonly Label m_emailLabel;
        private readonly TextBox m_email;
        private readonly Label m_signerNameLabel;
        private readonly TextBox m_signerName;
        private readonly NumericUpDown m_routingOrder;
        private readonly CheckBox m_bulk;
        /// <summary>
        /// Starts as the envelope's bulk file name, is replaced by the file picked in OnOk, and is
        /// written back by ApplyTo.
        /// </summary>
        private string m_bulkFile;

        public RecipientDialog(Envelope envelope, Template template, Recipient recipient)
            : base(template != null ? Resources.EnvelopeRecipientDialog_TemplateTitle : Resources.RecipientDialog_IndividualRecipient, 320, 300)
        {
            m_envelope = envelope;
            m_template = template;
            m_recipient = recipient;

            m_type = Add(new ComboBox());
            m_type.Name = "cboType";
            m_type.DropDownStyle = ComboBoxStyle.DropDownList;
            AddType(DocuSignApi.RecipientTypeCode.Signer, Resources.RecipientDialog_SignerLabel);
            AddType(DocuSignApi.RecipientTypeCode.CarbonCopy, Resources.RecipientDialog_CCLabel);
            AddType(DocuSignApi.RecipientTypeCode.CertifiedDelivery, Resources.RecipientDialog_CDLabel);
            // The in-person type is offered only when the preference allows it.
            if (Preferences.InPersonSigningSupported)
            {
                AddType(DocuSignApi.RecipientTypeCode.InPersonSigner, Resources.RecipientDialog_InPersonSignerLabel);
            }
            m_type.SelectedIndexChanged += delegate { UpdateLabels(); };

            // The role box exists only for templates; elsewhere m_role stays null, and later code
            // checks for that.
            if (template != null)
            {
                AddLabel(Resources.EnvelopeRecipientDialog_TemplateTitle);
                m_role = Add(new TextBox());
                m_role.Name = "txtRole";
            }
            m_nameLabel = AddLabel(Resources.RecipientDialog_Name);
            m_name = Add(new TextBox());
            m_name.Name = "txtName";
            m_emailLabel = AddLabel(Resources.RecipientDialog_Email);
            m_email = Add(new TextBox());
            m_email.Name = "txtEmail";
            m_signerNameLabel = AddLabel(Resources.RecipientDialog_SignerLabel);
            m_signerName = Add(new TextBox());
            m_signerName.Name = "txtSignerName";
            m_routingOrder = Add(new NumericUpDown());
            m_routingOrder.Name = "nudRoutingOrder";
            // Routing order is limited to 1..32767.
            m_routingOrder.Minimum = 1;
            m_routingOrder.Maximum = 32767;
            // The bulk check box exists only with an envelope, so m_bulk being non-null also means
            // m_envelope is non-null.
            if (envelope != null)
            {
                // A bulk recipient stands for the rows of a CSV file, one envelope each.
                m_bulk = Add(new CheckBox());
                m_bulk.Name = "chkBulk";
                m_bulk.Text = Resources.RecipientDialog_BulkRecipient;
                m_bulk.Checked = recipient != null && recipient.BulkRecipient;
                m_bulkFile = envelope.BulkRecipientFilename;
                m_bulk.CheckedChanged += delegate { UpdateLabels(); };
            }

            Button lookup = new Button();
            lookup.Text = Resources.Select;
            new ToolTip().SetToolTip(lookup, Resources.RecipientDialog_LookupContactsTooltip);
            lookup.Click += new EventHandler(this.lookup_Click);
            ButtonRow.Controls.Add(lookup);

            if (recipient != null)
            {
                // A type that is not in the list (such as in-person when it is not offered) gives
                // IndexOf -1, which falls back to index 0, the signer type.
                m_type.SelectedIndex = Math.Max(0, m_types.IndexOf(recipient.RecipientType));
                m_name.Text = recipient.Name;
                m_email.Text = recipient.Email;
                m_signerName.Text = recipient.SignerName;
                // A stored routing order of 0 is shown as 1, which fits the control's minimum.
                m_routingOrder.Value = Math.Max((ushort)1, recipient.RoutingOrder);
                if (m_role != null)
                {
                    m_role.Text = recipient.RoleName;
                }
            }
            else
            {
                // A new recipient starts as the first type, the signer.
                m_type.SelectedIndex = 0;
            }
            UpdateLabels();
        }

        public DocuSignApi.RecipientTypeCode RecipientType
        {
            // Relies on a selection being present; the constructor always sets one.
            get { return m_types[m_type.SelectedIndex]; }
        }

        /// <summary>
        /// Writes what the user entered into the recipient.
        /// </summary>
        public void ApplyTo(Recipient recipient)
        {
            recipient.RecipientType = RecipientType;
            recipient.Name = m_name.Text;
            recipient.Email = m_email.Text;
            // The signer name is kept only for in-person signers and cleared for every other type.
            recipient.SignerName = RecipientType == DocuSignApi.RecipientTypeCode.InPersonSigner ? m_signerName.Text : string.Empty;
            recipient.RoutingOrder = (ushort)m_routingOrder.Value;
            if (m_bulk != null)
            {
                recipient.BulkRecipient = m_bulk.Checked;
                // Unchecking bulk clears the envelope's bulk file name.
                m_envelope.BulkRecipientFilename = m_bulk.Checked ? m_bulkFile : null;
            }
            if (m_role != null)
            {
                recipient.RoleName = m_role.Text.Trim();
            }
        }

        private void AddType(DocuSignApi.RecipientTypeCode type, string text)
        {
            m_types.Add(type);
            m_type.Items.Add(text);
        }

        /// <summary>
        /// An in-person signer is entered through the host who brings the signer.
        /// </summary>
        private void UpdateLabels()
        {
            // The index check keeps RecipientType from reading m_types with an index of -1.
            bool inPerson = m_type.SelectedIndex >= 0 && RecipientType == DocuSignApi.RecipientTypeCode.InPersonSigner;
            m_nameLabel.Text = inPerson ? Resources.RecipientDialog_SigningHostName : Resources.RecipientDialog_Name;
            m_emailLabel.Text = inPerson ? Resources.RecipientDialog_SigningHostEmail : Resources.RecipientDialog_Email;
            m_signerNameLabel.Visible = m_signerName.Visible = inPerson;
            // A checked bulk box disables name and email entry.
            m_name.Enabled = m_email.Enabled = m_bulk == null || !m_bulk.Checked;
        }

        private void lookup_Click(object sender, EventArgs e)
        {
            using (LookupContacts lookup = new LookupContacts())
            {
                if (lookup.ShowDialog(this) == DialogResult.OK && lookup.SelectedContact != null)
                {
                    Contact contact = lookup.SelectedContact;
                    // Joins first and last name and trims the result, so a missing part leaves no
                    // stray space; for example, "" and "Lee" give "Lee".
                    m_name.Text = (contact.NameFirst + " " + contact.NameLast).Trim();
                    m_email.Text = contact.Email;
                }
            }
        }

        protected override void OnOk()
        {
            string error = null;
            bool inPerson = RecipientType == DocuSignApi.RecipientTypeCode.InPersonSigner;
            // A bulk recipient skips the other checks. Only one bulk recipient is allowed per
            // envelope unless the one being edited is already bulk. Cancelling the file picker
            // keeps the dialog open.
            if (m_bulk != null && m_bulk.Checked)
            {
                if (m_envelope.ContainsBulkRecipient && (m_recipient == null || !m_recipient.BulkRecipient))
                {
                    ValidationErrorDialog.ShowValidationMessage(this, Resources.RecipientDialog_BulkRecipientExists);
                    return;
                }
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.Filter = "CSV (*.csv)|*.csv";
                    dialog.FileName = m_bulkFile;
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    m_bulkFile = dialog.FileName;
                }
                DialogResult = DialogResult.OK;
                return;
            }
            // The checks run in order, and only the first failing rule's message is shown.
            if (m_role != null && m_role.Text.Trim().Length == 0)
            {
                error = Resources.RecipientDialog_RoleRequired;
            }
            else if (m_template == null && m_name.Text.Trim().Length == 0)
            {
                error = Resources.RecipientDialog_NameRequiredEnvelope;
            }
            else if ((m_template == null || m_email.Text.Trim().Length > 0) && !Recipient.IsValidEmail(m_email.Text.Trim()))
            {
                error = Resources.RecipientDialog_EmailRequired;
            }
            else if (inPerson && m_template == null && m_signerName.Text.Trim().Length == 0)
            {
                error = Resources.RecipientDialog_SignerNameRequired;
            }
            if (error != null)
            {
                ValidationErrorDialog.ShowValidationMessage(this, error);
                return;
            }
            // Looks for a recipient with the same email (ignoring case) and the exact trimmed
            // name, and asks about each match. Answering No keeps the dialog open; answering Yes
            // goes on checking the rest.
            if (m_envelope != null && m_email.Text.Trim().Length > 0)
            {
                foreach (Recipient other in m_envelope.GetAllEnvelopeAndTemplateRecipients())
                {
                    if (other != m_recipient && string.Equals(other.Email, m_email.Text.Trim(), StringComparison.OrdinalIgnoreCase) && other.Name == m_name.Text.Trim() &&
                        MessageBox.Show(this, Resources.RecipientDialog_DuplicateRecipientAsk, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return;
                    }
                }
            }
            DialogResult = DialogResult.OK;
        }
    }
}
