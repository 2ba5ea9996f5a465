/*
 * Lists template files in a workspace view. It switches to the account's server templates when the
 * current directory is the temporary web templates folder, which the OnWeb check detects. Loading,
 * creating, pasting and deleting each branch on that check. Opening and creating go through Edit,
 * which shows an EnvelopeEditor for the template. Column layout and arrangement are read from and
 * written to Preferences.
 */
using System;
using System.IO;
using System.Net;
using System.Web.Services.Protocols;
using System.Windows.Forms;

using DocuSign.BraroRia.Common;
using DocuSign.BraroRia.Controls.Properties;


namespace DocuSign.BraroRia.Controls
{
  /// <summary>
  /// The templates (.dpd) of the Templates folders and of "Templates on Web", the account's
  /// server templates; templates pasted there are uploaded.
  /// </summary>
  public class TemplateManager : WorkspaceManager<Template>
  {
    private bool m_canOpenItems = true;

    /// <summary>
    /// The base receives a search pattern built by prefixing the extension with "*", plus the bare
    /// extension.
    /// </summary>
    public TemplateManager() : base("*" + DocuSignFile.TemplateDpdExtension, DocuSignFile.TemplateDpdExtension)
    {
      // Each delegate reads the value its column shows from one Template row.
      AddColumn("ColName", Resources.TemplateManager_ColName, true, delegate(Template t) { return t.Name; });
      AddColumn("ColDescription", Resources.TemplateManager_ColDescription, true, delegate(Template t) { return t.Description; });
      AddColumn("ColRecipient", Resources.TemplateManager_ColRecipient, true, delegate(Template t) { return t.AllRecipients; });
      AddColumn("ColDocuments", Resources.TemplateManager_ColDocuments, false, delegate(Template t) { return t.Documents.Count; });
      AddColumn("ColPages", Resources.TemplateManager_ColPages, true, delegate(Template t) { return t.Documents.TotalPages; });
      AddColumn("ColShared", Resources.TemplateManager_ColShared, false, delegate(Template t) { return t.Shared; });
      AddColumn("ColLastModified", Resources.TemplateManager_ColLastModified, true, delegate(Template t) { return t.LastModified; });
      AddFileNameColumn(Resources.TemplateManager_ColFileName);
    }

    protected override string ColumnsSetting
    {
      get { return Preferences.TemplateColumns; }
      set { Preferences.TemplateColumns = value; }
    }

    protected override string ArrangeBySetting
    {
      get { return Preferences.TemplateArrangeBy; }
      set { Preferences.TemplateArrangeBy = value; }
    }

    /// <summary>
    /// Whether items may be opened in the editor.
    /// </summary>
    public bool CanOpenItems
    {
      get { return m_canOpenItems; }
      set { m_canOpenItems = value; }
    }

    /// <summary>
    /// Whether more than one row can be selected.
    /// </summary>
    public bool Multiselect
    {
      get { return dgvItems.MultiSelect; }
      set { dgvItems.MultiSelect = value; }
    }

    /// <summary>
    /// Reports the same flag that OpenSelectedItems checks, so both agree.
    /// </summary>
    public override bool CanOpen
    {
      get { return m_canOpenItems; }
    }

    private bool OnWeb
    {
      get
      {
        // A null or empty directory returns false before any DirectoryInfo is built. Comparing
        // FullName values lets relative and absolute forms match, but the comparison is ordinal
        // and case-sensitive.
        return !string.IsNullOrEmpty(m_directory) &&
          string.Equals(new DirectoryInfo(m_directory).FullName, new DirectoryInfo(Preferences.TemporaryWebTemplatesFolder).FullName);
      }
    }

    protected override void LoadItems(string directory)
    {
      // The web folder is filled through LoadDataFromWeb with the same file pattern instead of a
      // plain directory scan.
      if (OnWeb)
        m_items.LoadDataFromWeb(directory, typeof(Template), "*" + DocuSignFile.TemplateDpdExtension);
      else
        base.LoadItems(directory);
    }

    public override void OpenSelectedItems()
    {
      if (m_canOpenItems)
        base.OpenSelectedItems();
    }

    protected override void OpenItem(Template item)
    {
      // Edits a new Template read from the item's full path, not the listed instance.
      Edit(new Template(new FileInfo(FullPath(item))));
    }

    public override void NewItem(bool visible)
    {
      Template template = new Template();
      // On the web folder no Directory is set, so the new template gets no local folder.
      if (!OnWeb)
        template.Directory = NewItemDirectory(visible, Preferences.TemplatesFolder);
      Edit(template);
    }

    private void Edit(Template template)
    {
      ShowEditor(template, new EnvelopeEditor(template, null));
    }

    /// <summary>
    /// Pasting into "Templates on Web" uploads the templates on the clipboard to the account.
    /// </summary>
    public override void Paste()
    {
      if (!OnWeb)
      {
        base.Paste();
        return;
      }
      // A null result means the clipboard holds no file data, and pasting does nothing.
      ClipboardFileData data = GetClipboardFileDataObject();
      if (data == null)
        return;
      int uploaded = 0;
      string uploadedName = string.Empty;
      foreach (ClipboardFileData.FileItem file in data.Files)
      {
        FileInfo fi = new FileInfo(file.SrcFilePath);
        // Skips missing files and other extensions; the check ignores case, so ".DPD" passes.
        if (!fi.Exists || !string.Equals(fi.Extension, DocuSignFile.TemplateDpdExtension, StringComparison.OrdinalIgnoreCase))
          continue;
        string name = new Template(fi).Name;
        // Null means success. An empty string means the upload returned false with no message. Any
        // other value is the exception text.
        string reason = null;
        try
        {
          if (!Template.Web.UploadServerTemplate(fi, false))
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
        if (reason == null)
        {
          uploaded++;
          // Only the last name is kept; it is shown only when exactly one upload succeeds.
          uploadedName = name;
        }
        else
          MessageBox.Show(this, string.Format(Resources.TemplateManager_UnableToUpdateTemplate, name, Environment.NewLine + reason), Application.ProductName);
      }
      if (uploaded > 0)
      {
        // With one upload the message names that template; with three it shows the count 3.
        MessageBox.Show(this, uploaded == 1 ? string.Format(Resources.TemplateManager_UploadingTemplate, uploadedName) :
          string.Format(Resources.TemplateManager_UploadingTemplates, uploaded), Application.ProductName);
        // Reloads the folder so the uploaded templates appear in the list.
        LoadData(m_directory);
      }
    }

    /// <summary>
    /// The account's templates cannot be deleted from here.
    /// </summary>
    public override void Delete()
    {
      // On the web folder the user sees only a message, and nothing is deleted.
      if (OnWeb)
        MessageBox.Show(this, Resources.TemplateManager_CannotDeleteTemplates, Application.ProductName);
      else
        base.Delete();
    }
  }
}
