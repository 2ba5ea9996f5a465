/*
 * Dialog that edits one Contact. The constructor lays out seven labelled text boxes in a
 * three-column table, with a verify button beside the email box. m_verified starts from the
 * contact's stored flag. It is cleared whenever the email text changes and is set again only by a
 * check against the service. The OK handler validates the fields, then copies them and the flag
 * back into the contact and closes with OK. Cancel leaves the contact untouched.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DocuSign.BraroRia.Common;
using DocuSign.BraroRia.Controls.Properties;


namespace DocuSign.BraroRia.Controls
{
  /// <summary>
  /// Edits one contact: name parts, email (which can be verified with the service), account and
  /// note. OK writes the fields back to the contact; the caller saves it.
  /// </summary>
  public class ContactEditor : Form
  {
    private Contact m_contact;
    /// <summary>
    /// Verification state shown on the button. It is written to contact.Verified only when OK
    /// succeeds.
    /// </summary>
    private bool m_verified;
    private TextBox txtFirstName = new TextBox();
    private TextBox txtMiddleName = new TextBox();
    private TextBox txtLastName = new TextBox();
    private TextBox txtTitle = new TextBox();
    private TextBox txtEmail = new TextBox();
    private TextBox txtCompany = new TextBox();
    private TextBox txtNote = new TextBox();
    private Button btnVerify = new Button();
    private ToolTip toolTip = new ToolTip();

    public ContactEditor(Contact contact)
    {
      m_contact = contact;
      m_verified = contact.Verified;

      Text = Application.ProductName;
      Icon = Resources.ICO_User;
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
      AutoSize = true;
      AutoSizeMode = AutoSizeMode.GrowAndShrink;

      TableLayoutPanel table = new TableLayoutPanel();
      table.AutoSize = true;
      table.ColumnCount = 3;
      table.Padding = new Padding(8);
      // Each AddRow call takes the next row, so the call order fixes the rows: first name 0,
      // middle 1, last 2, title 3, email 4, account 5, note 6.
      AddRow(table, Resources.ContactsManager_ColFirstName, txtFirstName, contact.NameFirst);
      AddRow(table, Resources.ContactsManager_ColMiddleName, txtMiddleName, contact.NameMiddle);
      AddRow(table, Resources.ContactsManager_ColLastName, txtLastName, contact.NameLast);
      AddRow(table, Resources.ContactsManager_ColTitle, txtTitle, contact.Title);
      AddRow(table, Resources.ContactsManager_ColEmail, txtEmail, contact.Email);
      AddRow(table, Resources.ContactEditor_Account, txtCompany, contact.Company);
      AddRow(table, Resources.ContactsManager_ColNote, txtNote, contact.Note);
      txtNote.Multiline = true;
      txtNote.Height = 60;

      btnVerify.Size = new System.Drawing.Size(24, 22);
      btnVerify.Click += new EventHandler(btnVerify_Click);
      // Column 2, row 4 puts the button to the right of the email box, because email was the fifth
      // row added.
      table.Controls.Add(btnVerify, 2, 4);
      // A stored true shows the success image. A stored false shows the not-yet-verified look
      // (null), not the failure look.
      ShowVerified(m_verified ? (bool?)true : null);
      // Attached after AddRow has filled the email box, so loading the stored address does not
      // clear the loaded flag. Any later edit does clear it.
      txtEmail.TextChanged += delegate { m_verified = false; ShowVerified(null); };

      FlowLayoutPanel buttons = new FlowLayoutPanel();
      buttons.AutoSize = true;
      // Right-to-left flow puts Cancel, which is added first, at the far right, with OK to its
      // left.
      buttons.FlowDirection = FlowDirection.RightToLeft;
      buttons.Dock = DockStyle.Fill;
      Button btnCancel = new Button();
      btnCancel.Text = Resources.Cancel;
      // Cancel closes the dialog through its DialogResult alone. OK has none, so btnOK_Click
      // decides whether the dialog closes.
      btnCancel.DialogResult = DialogResult.Cancel;
      Button btnOK = new Button();
      btnOK.Text = Resources.OK;
      btnOK.Click += new EventHandler(btnOK_Click);
      buttons.Controls.Add(btnCancel);
      buttons.Controls.Add(btnOK);
      // table.RowCount is 7 after the seven rows, so the buttons go in row 7, spanning all three
      // columns.
      table.Controls.Add(buttons, 0, table.RowCount);
      table.SetColumnSpan(buttons, 3);

      Controls.Add(table);
      AcceptButton = btnOK;
      CancelButton = btnCancel;
    }

    /// <summary>
    /// Puts the label in column 0 and the box in column 1 of the current last row, then grows
    /// RowCount so the next call starts a new row.
    /// </summary>
    private static void AddRow(TableLayoutPanel table, string label, TextBox textBox, string value)
    {
      Label lbl = new Label();
      lbl.Text = label;
      lbl.AutoSize = true;
      lbl.Anchor = AnchorStyles.Left;
      textBox.Width = 260;
      textBox.Text = value;
      table.Controls.Add(lbl, 0, table.RowCount);
      table.Controls.Add(textBox, 1, table.RowCount);
      table.RowCount++;
    }

    /// <summary>
    /// true: verified; false: the service could not verify it; null: not verified yet.
    /// </summary>
    private void ShowVerified(bool? verified)
    {
      btnVerify.Image = (verified == false) ? Resources.IMG_Fail : (verified == true) ? Resources.IMG_Success : Resources.IMG_Information;
      toolTip.SetToolTip(btnVerify, (verified == false) ? Resources.ContactEditor_UnableToVerifyToolTip : Resources.ContactEditor_VerifyToolTip);
    }

    /// <summary>
    /// An email is verified when the service knows names for it.
    /// </summary>
    private void btnVerify_Click(object sender, EventArgs e)
    {
      // The format is checked first, so the service is never asked about an address that fails
      // Recipient.IsValidEmail.
      if (!Recipient.IsValidEmail(txtEmail.Text.Trim()))
      {
        MessageBox.Show(this, Resources.ContactEditor_InvalidEmail, Application.ProductName);
        return;
      }
      Cursor = Cursors.WaitCursor;
      List<string> names;
      bool reservedRecipientEmail, anySigner;
      // Only names is used. The reserved-recipient and any-signer results are ignored here.
      Envelope.GetEmailNames(Envelope.CurrentUserInfo(), txtEmail.Text.Trim(), out names, out reservedRecipientEmail, out anySigner);
      Cursor = Cursors.Default;
      // A null or empty list counts as not verified, and ShowVerified then shows the failure
      // image.
      m_verified = (names != null && names.Count > 0);
      ShowVerified(m_verified);
      if (!m_verified)
        MessageBox.Show(this, Resources.ContactEditor_UnableToVerify, Application.ProductName);
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      string message = null;
      // Checks run in this order and only the first failure is reported. For example, missing
      // first and last names report only the first name.
      if (txtFirstName.Text.Trim().Length == 0)
        message = Resources.ContactEditor_FirstNameRequired;
      else if (txtLastName.Text.Trim().Length == 0)
        message = Resources.ContactEditor_LastNameRequired;
      else if (txtEmail.Text.Trim().Length == 0)
        message = Resources.ContactEditor_EmailRequired;
      else if (!Recipient.IsValidEmail(txtEmail.Text.Trim()))
        message = Resources.ContactEditor_InvalidEmail;
      if (message != null)
      {
        MessageBox.Show(this, message, Application.ProductName);
        return;
      }

      m_contact.NameFirst = txtFirstName.Text.Trim();
      m_contact.NameMiddle = txtMiddleName.Text.Trim();
      m_contact.NameLast = txtLastName.Text.Trim();
      m_contact.Title = txtTitle.Text.Trim();
      m_contact.Email = txtEmail.Text.Trim();
      m_contact.Company = txtCompany.Text.Trim();
      // The note is stored as typed, while the other fields are trimmed.
      m_contact.Note = txtNote.Text;
      m_contact.Verified = m_verified;
      // Setting DialogResult closes the modal dialog with OK, which tells the caller to save.
      DialogResult = DialogResult.OK;
    }
  }
}
