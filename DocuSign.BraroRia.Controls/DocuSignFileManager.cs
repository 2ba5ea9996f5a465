/*
 * Shows files of any kind in a WorkspaceManager view. Opening and pasting are disabled here.
 * Delete removes the selected files from disk inside Reload, instead of using the base manager's
 * delete.
 */
using System;
using System.IO;

using DocuSign.BraroRia.Common;
using DocuSign.BraroRia.Controls.Properties;


namespace DocuSign.BraroRia.Controls
{
  /// <summary>
  /// The Deleted Items folder: files of every kind; items leave it by moving them back, and
  /// deleting them here is for good.
  /// </summary>
  public class DocuSignFileManager : WorkspaceManager<DocuSignFile>
  {
    /// <summary>
    /// Only the "*" pattern is passed, so every file is listed and no item extension is given.
    /// </summary>
    public DocuSignFileManager() : base("*")
    {
      AddColumn("ColName", Resources.DocuSignFleManager_ColName, true, delegate(DocuSignFile f) { return f.Name; });
      AddColumn("ColType", Resources.DocuSignFleManager_ColType, true, delegate(DocuSignFile f) { return f.ReadableType; });
      AddColumn("ColLastModified", Resources.DocuSignFleManager_ColLastModified, true, delegate(DocuSignFile f) { return f.LastModified; });
      AddFileNameColumn(Resources.DocuSignFleManager_ColFileName);
    }

    protected override string ColumnsSetting
    {
      get { return Preferences.DocuSignFileColumns; }
      set { Preferences.DocuSignFileColumns = value; }
    }

    protected override string ArrangeBySetting
    {
      get { return Preferences.DocuSignFileArrangeBy; }
      set { Preferences.DocuSignFileArrangeBy = value; }
    }

    public override bool CanOpen
    {
      get { return false; }
    }

    public override bool CanPaste
    {
      get { return false; }
    }

    public override void Delete()
    {
      Reload(delegate
      {
        // File.Delete removes each file permanently, by its full path, with no move to another
        // folder.
        foreach (DocuSignFile file in SelectedItems)
          File.Delete(FullPath(file));
      });
    }
  }
}
