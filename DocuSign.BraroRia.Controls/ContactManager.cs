/*
 * Lists contacts in a WorkspaceManager view with contact-specific columns and saved column and
 * sort settings. An empty directory string switches the view to the account's server address book.
 * That address book is downloaded into a temporary folder, and changes to it go through web calls.
 * A non-empty directory shows the local .vcf files, which are saved to disk. New local contacts
 * are refused if a matching contact already exists. Editing and deleting on the server are limited
 * to contacts the user owns. Web failures are shown to the user through WebCall.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Web.Services.Protocols;
using System.Windows.Forms;

using DocuSign.BraroRia.Common;
using DocuSign.BraroRia.Controls.Properties;


namespace DocuSign.BraroRia.Controls
{
  /// <summary>
  /// The contacts (.vcf) of the Contacts folder or, when loaded with an empty directory, of the
  /// account's address book on the server.
  /// </summary>
  public class ContactManager : WorkspaceManager<Contact>
  {
    /// <summary>
    /// The base receives the file pattern "*.vcf" and the extension used for the items.
    /// </summary>
    public ContactManager() : base("*" + DocuSignFile.ContactVcfExtension, DocuSignFile.ContactVcfExtension)
    {
      AddColumn("ColFirstName", Resources.ContactsManager_ColFirstName, true, delegate(Contact c) { return c.NameFirst; });
      AddColumn("ColMiddleName", Resources.ContactsManager_ColMiddleName, false, delegate(Contact c) { return c.NameMiddle; });
      AddColumn("ColLastName", Resources.ContactsManager_ColLastName, true, delegate(Contact c) { return c.NameLast; });
      AddColumn("ColEmail", Resources.ContactsManager_ColEmail, true, delegate(Contact c) { return c.Email; });
      AddColumn("ColCompany", Resources.ContactsManager_ColCompany, true, delegate(Contact c) { return c.Company; });
      AddColumn("ColTitle", Resources.ContactsManager_ColTitle, false, delegate(Contact c) { return c.Title; });
      AddColumn("ColNote", Resources.ContactsManager_ColNote, false, delegate(Contact c) { return c.Note; });
      AddColumn("ColVerified", Resources.ContactsManager_ColVerified, true, delegate(Contact c) { return c.Verified; });
      AddColumn("ColAccount", Resources.ContactsManager_ColAccount, false, delegate(Contact c) { return c.WebContact.AccountName; });
      AddColumn("ColOwn", Resources.ContactsManager_ColOwn, false, delegate(Contact c) { return c.Owner; });
      AddColumn("ColShared", Resources.ContactsManager_ColShared, false, delegate(Contact c) { return c.WebContact.Shared; });
      AddColumn("ColId", Resources.ContactsManager_ColId, false, delegate(Contact c) { return c.AddressBookId; });
      AddFileNameColumn(Resources.ContactsManager_ColFileName);
    }

    /// <summary>
    /// The column layout is persisted in Preferences, separately from the other managers.
    /// </summary>
    protected override string ColumnsSetting
    {
      get { return Preferences.ContactColumns; }
      set { Preferences.ContactColumns = value; }
    }

    protected override string ArrangeBySetting
    {
      get { return Preferences.ContactArrangeBy; }
      set { Preferences.ContactArrangeBy = value; }
    }

    /// <summary>
    /// True while the server address book is on show.
    /// </summary>
    private bool ServerContacts
    {
      // Only the empty string means the server view. A null directory does not.
      get { return m_directory == string.Empty; }
    }

    protected override void LoadItems(string directory)
    {
      // An empty directory loads the address book from the web into
      // Preferences.TemporaryWebContactsFolder, instead of reading a folder.
      if (directory == string.Empty)
        m_items.LoadDataFromWeb(Preferences.TemporaryWebContactsFolder, typeof(Contact), "*" + DocuSignFile.ContactVcfExtension);
      else
        base.LoadItems(directory);
    }

    public override bool CanPaste
    {
      // Pasting and moving are refused in the server view, because its items are server entries
      // rather than folder files.
      get { return !ServerContacts && base.CanPaste; }
    }

    public override bool CanMove
    {
      get { return !ServerContacts; }
    }

    /// <summary>
    /// A new contact goes to the Contacts folder, or to the address book when that is on show.
    /// </summary>
    public override void NewItem(bool visible)
    {
      Contact contact = new Contact();
      // If the editor is cancelled, nothing is saved.
      if (new ContactEditor(contact).ShowDialog(this) != DialogResult.OK)
        return;
      // When the view is visible, the save runs inside Reload. When it is not, the contact is
      // saved directly.
      if (visible)
        Reload(delegate { SaveContact(contact, true, visible); });
      else
        SaveContact(contact, true, visible);
    }

    protected override void OpenItem(Contact item)
    {
      // In the server view, contacts owned by someone else cannot be edited. The message names the
      // user's email.
      if (ServerContacts && !item.Owner)
      {
        MessageBox.Show(this, string.Format(Resources.ContactsManager_ContactNotOwnedCannotUpdate, Preferences.UserEmail), Application.ProductName);
        return;
      }
      if (new ContactEditor(item).ShowDialog(this) == DialogResult.OK)
        Reload(delegate { SaveContact(item, false, true); });
    }

    private void SaveContact(Contact contact, bool isNew, bool visible)
    {
      // A server save happens only when the view is visible. In that case the contact is sent to
      // UpdateAddressBookItems and nothing is written to disk.
      if (ServerContacts && visible)
      {
        WebCall(delegate { return Contact.UpdateAddressBookItems(new Contact[] { contact }); },
          Resources.ContactsManager_UnableToUpdateContactOnWeb, contact.Name);
      }
      else if (isNew && Contact.GetFirstMatchingContact(contact, new DirectoryInfo(contact.Directory)) != null)
      {
        MessageBox.Show(this, string.Format(Resources.ContactsManager_DuplicateContactsNotAllowed, contact.Name), Application.ProductName);
      }
      else
      {
        contact.SaveToDisk();
      }
    }

    /// <summary>
    /// In the address book only the user's own contacts are deleted, on the server; local
    /// contacts go to Deleted Items.
    /// </summary>
    public override void Delete()
    {
      if (!ServerContacts)
      {
        base.Delete();
        return;
      }
      List<string> ids = new List<string>();
      List<string> names = new List<string>();
      // If any selected contact is not owned, the whole delete is abandoned before anything is
      // sent. For example, selecting three contacts where one is not owned deletes none.
      foreach (DocuSignFile file in SelectedItems)
      {
        Contact contact = (Contact)file;
        if (!contact.Owner)
        {
          MessageBox.Show(this, string.Format(Resources.ContactsManager_ContactsNotOwnedCannotDelete, Preferences.UserEmail), Application.ProductName);
          return;
        }
        ids.Add(contact.AddressBookId);
        names.Add(contact.Name);
      }
      // All the selected ids go in one server call, and a failure message lists every name, joined
      // with ", ".
      Reload(delegate
      {
        WebCall(delegate { return Contact.DeleteServerAddressBookItems(ids.ToArray()); },
          Resources.ContactsManager_UnableToDeleteContactOnWeb, string.Join(", ", names.ToArray()));
      });
    }

    private delegate bool AddressBookCall();

    /// <summary>
    /// Runs an address book call; a refusal or a fault is shown with its reason.
    /// </summary>
    private void WebCall(AddressBookCall call, string failureFormat, string names)
    {
      // A null reason means success. A false result from the call gives an empty reason, so the
      // message is still shown, with no detail after the line break.
      string reason = null;
      try
      {
        if (!call())
          reason = string.Empty;
      }
      catch (SoapException ex)
      {
        reason = ex.Message;
      }
      catch (WebException ex)
      {
        reason = ex.Message;
      }
      if (reason != null)
        MessageBox.Show(this, string.Format(failureFormat, names, Environment.NewLine + reason), Application.ProductName);
    }
  }
}
