/*
 * Lists the custom tabs (.dct) in a WorkspaceManager view with four tab columns and saved
 * settings. New and existing tabs are edited in TabPropertiesDialog. New tabs rely on the dialog
 * to save; edited tabs are saved here after OK.
 */
using System;
using System.IO;
using System.Windows.Forms;

using DocuSign.BraroRia.Common;
using DocuSign.BraroRia.Controls.Properties;


namespace DocuSign.BraroRia.Controls
{
  /// <summary>
  /// The custom tabs (.dct) of the Form Field Library, edited in the tab properties dialog.
  /// </summary>
  public class CustomTabManager : WorkspaceManager<CustomTab>
  {
    public CustomTabManager() : base("*" + DocuSignFile.TabDctExtension, DocuSignFile.TabDctExtension)
    {
      // The Name column shows the tab's ToolTip text.
      AddColumn("ColName", Resources.CustomTagManager_ColName, true, delegate(CustomTab t) { return t.ToolTip; });
      AddColumn("ColLabel", Resources.CustomTagManager_ColLabel, true, delegate(CustomTab t) { return t.Label; });
      AddColumn("ColData", Resources.CustomTagManager_ColData, true, delegate(CustomTab t) { return t.Data; });
      AddColumn("ColAnchor", Resources.CustomTagManager_ColAnchor, true, delegate(CustomTab t) { return t.Anchor; });
      AddFileNameColumn(Resources.CustomTagManager_ColFileName);
    }

    protected override string ColumnsSetting
    {
      get { return Preferences.CustomTabColumns; }
      set { Preferences.CustomTabColumns = value; }
    }

    protected override string ArrangeBySetting
    {
      get { return Preferences.CustomTabArrangeBy; }
      set { Preferences.CustomTabArrangeBy = value; }
    }

    /// <summary>
    /// The dialog saves a new tab to the library itself.
    /// </summary>
    public override void NewItem(bool visible)
    {
      CustomTab customTab = new CustomTab();
      // The true flag marks the dialog as handling a new tab. Its result is not checked here.
      TabPropertiesDialog dialog = new TabPropertiesDialog(customTab.Tab, true);
      if (visible)
        Reload(delegate { dialog.ShowDialog(this); });
      else
        dialog.ShowDialog(this);
    }

    protected override void OpenItem(CustomTab item)
    {
      // The tab is read fresh from its file, so the dialog edits a new copy and not the listed
      // item.
      CustomTab customTab = new CustomTab(new FileInfo(FullPath(item)));
      TabPropertiesDialog dialog = new TabPropertiesDialog(customTab.Tab, false);
      // The copy is saved inside Reload only when the dialog returns OK.
      if (dialog.ShowDialog(this) == DialogResult.OK)
        Reload(delegate { customTab.SaveToDisk(); });
    }
  }
}
