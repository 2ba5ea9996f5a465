/*
 * Builds a checklist of the contacts in the default Outlook contacts folder, reached over COM
 * interop. On OK each checked row becomes a program Contact that is saved to disk. Loading runs in
 * the constructor, before the form is visible, so any reason the list cannot be shown is kept in
 * m_openingError and reported only in OnShown, which then closes the form. Each row's Tag holds
 * the Outlook contact it came from, and the OK handler reads every field back from that object
 * rather than from the visible columns.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using DocuSign.BraroRia.Common;
using DocuSign.BraroRia.Controls.Properties;
using Outlook = Microsoft.Office.Interop.Outlook;


namespace DocuSign.BraroRia.Controls
{
  /// <summary>
  /// Lists the contacts of Outlook's contacts folder, all checked, and saves the checked ones as
  /// contacts (.vcf) in the Contacts folder. When Outlook is missing, its contacts cannot be read or
  /// there are none, the dialog tells so when it opens and closes.
  /// </summary>
  public class ImportOutlookContactsDialog : Form
  {
    private ListView lvContacts = new ListView();
    /// <summary>
    /// Set by LoadOutlookContacts when Outlook cannot be started, its folder cannot be read or no
    /// contact was found; null means the list loaded.
    /// </summary>
    private string m_openingError;

    public ImportOutlookContactsDialog()
    {
      Text = System.Windows.Forms.Application.ProductName;
      Icon = Resources.ICO_User;
      ShowInTaskbar = false;
      MinimizeBox = false;
      StartPosition = FormStartPosition.CenterParent;
      Size = new System.Drawing.Size(560, 360);

      lvContacts.View = View.Details;
      lvContacts.CheckBoxes = true;
      lvContacts.FullRowSelect = true;
      lvContacts.Dock = DockStyle.Fill;
      lvContacts.Columns.Add(Resources.ContactsManager_ColFirstName, 110);
      lvContacts.Columns.Add(Resources.ContactsManager_ColLastName, 110);
      lvContacts.Columns.Add(Resources.ContactsManager_ColEmail, 170);
      lvContacts.Columns.Add(Resources.ContactsManager_ColCompany, 120);

      FlowLayoutPanel buttons = new FlowLayoutPanel();
      buttons.AutoSize = true;
      buttons.FlowDirection = FlowDirection.RightToLeft;
      buttons.Dock = DockStyle.Bottom;
      Button btnCancel = new Button();
      btnCancel.Text = Resources.Cancel;
      btnCancel.DialogResult = DialogResult.Cancel;
      Button btnOK = new Button();
      btnOK.Name = "btnOK";
      btnOK.Text = Resources.OK;
      btnOK.Click += new EventHandler(btnOK_Click);
      buttons.Controls.Add(btnCancel);
      buttons.Controls.Add(btnOK);

      Controls.Add(lvContacts);
      Controls.Add(buttons);
      AcceptButton = btnOK;
      CancelButton = btnCancel;

      // Called last, after the list and its columns exist, so rows can be added to it.
      LoadOutlookContacts();
    }

    private void LoadOutlookContacts()
    {
      Outlook.Application outlook;
      try
      {
        // Creating the application object throws a COMException when Outlook cannot be started;
        // that case is reported as not installed.
        outlook = new Outlook.Application();
      }
      catch (COMException)
      {
        m_openingError = Resources.ImportOutlookContacts_OutlookNotInstalled;
        return;
      }

      Outlook.Items items;
      try
      {
        // Reaching the contacts folder through the MAPI namespace can also fail over COM, and that
        // case gets its own message.
        items = outlook.GetNamespace("MAPI").GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts).Items;
      }
      catch (COMException)
      {
        m_openingError = Resources.ImportOutlookContacts_OutlookNotInstallImportOutlookContacts_CouldNotReadContacts;
        return;
      }

      // The folder may hold distribution lists too; only contact items are listed.
      foreach (object item in items)
      {
        Outlook.ContactItem outlookContact = item as Outlook.ContactItem;
        if (outlookContact == null)
          continue;
        // The cells follow the order of the headers added in the constructor: first name, last
        // name, email, company.
        ListViewItem row = new ListViewItem(new string[] { outlookContact.FirstName, outlookContact.LastName, outlookContact.Email1Address, outlookContact.CompanyName });
        // The Outlook object is kept here so that fields not shown in the list, such as title,
        // middle name and notes, can be copied on OK.
        row.Tag = outlookContact;
        row.Checked = true;
        lvContacts.Items.Add(row);
      }

      if (lvContacts.Items.Count == 0)
        m_openingError = Resources.ImportOutlookContacts_NoContacts;
    }

    /// <summary>
    /// A message box shown from the constructor would appear before the form. Here it sits over the
    /// visible dialog, and Close then ends the dialog.
    /// </summary>
    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);
      if (m_openingError != null)
      {
        MessageBox.Show(this, m_openingError, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        Close();
      }
    }

    /// <summary>
    /// Saves each checked contact in the Contacts folder; a contact whose file exists already is
    /// written over only when the user agrees.
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
      foreach (ListViewItem row in lvContacts.CheckedItems)
      {
        Outlook.ContactItem outlookContact = (Outlook.ContactItem)row.Tag;
        Contact contact = new Contact();
        contact.NameTitle = outlookContact.Title;
        contact.NameFirst = outlookContact.FirstName;
        contact.NameMiddle = outlookContact.MiddleName;
        contact.NameLast = outlookContact.LastName;
        contact.NameSuffix = outlookContact.Suffix;
        contact.Title = outlookContact.JobTitle;
        contact.Company = outlookContact.CompanyName;
        contact.Email = outlookContact.Email1Address;
        contact.Note = outlookContact.Body;

        // For a contact whose file already exists, No skips only that contact, while Yes deletes
        // the existing .vcf before saving.
        if (contact.FileExists())
        {
          if (MessageBox.Show(this, string.Format(Resources.ImportContacts_Overwrite, contact.Name), System.Windows.Forms.Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            continue;
          // The path is rebuilt from the contact's directory and the file name suggested for
          // contact.Name, plus .vcf.
          File.Delete(Path.Combine(contact.Directory, FileHandlers.GetSuggestedFileNameNoExtension(contact.Name) + ".vcf"));
        }
        contact.SaveToDisk();
      }

      // Only the checked rows are saved; an empty check list still ends with OK.
      DialogResult = DialogResult.OK;
      Close();
    }
  }
}
