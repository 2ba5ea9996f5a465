/*
 * A generic base control for the workspace managers. It shows the files of one folder as grid rows
 * backed by an ItemCollection of T, with one cell-value delegate per column. Subclasses register
 * their columns with AddColumn and AddFileNameColumn before the first LoadData. LoadData fills
 * m_items, builds one row per item, re-applies the saved sort and restores any cut selection.
 * File-watcher events reach the grid afterwards as per-row updates, marshalled to the UI thread
 * and matched by the file name cell. m_loading silences those events, selection changes and sort
 * saving while a load rebuilds the grid. Paste, delete and move run through Reload, which stops
 * the watcher, changes the folder and loads it again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using DocuSign.BraroRia.Common;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;


namespace DocuSign.BraroRia.Controls
{
  /// <summary>
  /// What the workspace managers share: a grid with one row per file of the loaded folder, held in
  /// an ItemCollection, the columns each manager names, a preview pane below the grid, and the
  /// clipboard, recycle and move/copy plumbing of IWorkspaceControl.
  /// </summary>
  public class WorkspaceManager<T> : IWorkspaceControl where T : DocuSignFile, new()
  {
    /// <summary>
    /// Computes one cell of a row from an item; the delegate at index i of m_cellValues feeds
    /// column i.
    /// </summary>
    protected delegate object CellValue(T item);

    protected DataGridView dgvItems;
    private TextBox txtPreview;
    private Splitter splitterPreview;

    /// <summary>
    /// Holds the loaded folder's files; rows are tied to its entries only through the file name
    /// cell.
    /// </summary>
    protected ItemCollection<T> m_items = new ItemCollection<T>();
    // The directory passed to LoadData; null until the first load.
    protected string m_directory;
    /// <summary>
    /// Kept parallel to dgvItems.Columns, because AddColumn appends to both at once, so RowValues
    /// can fill cell i from delegate i.
    /// </summary>
    private readonly List<CellValue> m_cellValues = new List<CellValue>();
    // Items opened in an editor by this manager, until their window closes.
    private readonly List<T> m_openItems = new List<T>();
    /// <summary>
    /// Handed to m_items.LoadData by LoadItems to choose which files of the folder become rows.
    /// </summary>
    private readonly string m_searchPattern;
    /// <summary>
    /// Limits which clipboard files CanPaste and Paste accept.
    /// </summary>
    private readonly List<string> m_extensions;
    /// <summary>
    /// The index of the file name column, which is how rows are matched back to items; it stays 0
    /// until AddFileNameColumn runs.
    /// </summary>
    private int m_fileNameColumn;
    private bool m_showPreviewPane;
    /// <summary>
    /// True while LoadData rebuilds the grid, so watcher events and selection changes are ignored
    /// and the sort it applies is not saved as a setting.
    /// </summary>
    private bool m_loading;
    /// <summary>
    /// The column setting is applied once, on the first LoadData, when the subclass has added all
    /// its columns.
    /// </summary>
    private bool m_columnsApplied;

    /// <summary>
    /// Builds the grid and the hidden preview pane; the subclass constructor then adds the columns.
    /// </summary>
    protected WorkspaceManager(string searchPattern, params string[] extensions)
    {
      m_searchPattern = searchPattern;
      m_extensions = new List<string>(extensions);

      dgvItems = new DataGridView();
      dgvItems.Dock = DockStyle.Fill;
      dgvItems.AllowUserToAddRows = false;
      dgvItems.AllowUserToDeleteRows = false;
      dgvItems.AllowUserToResizeRows = false;
      dgvItems.ReadOnly = true;
      dgvItems.RowHeadersVisible = false;
      dgvItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      dgvItems.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
      dgvItems.BackgroundColor = System.Drawing.SystemColors.Window;
      dgvItems.CellDoubleClick += new DataGridViewCellEventHandler(dgvItems_CellDoubleClick);
      dgvItems.KeyDown += new KeyEventHandler(dgvItems_KeyDown);
      dgvItems.MouseDown += new MouseEventHandler(dgvItems_MouseDown);
      dgvItems.SelectionChanged += new EventHandler(dgvItems_SelectionChanged);
      dgvItems.Sorted += new EventHandler(dgvItems_Sorted);

      splitterPreview = new Splitter();
      splitterPreview.Dock = DockStyle.Bottom;
      txtPreview = new TextBox();
      txtPreview.Dock = DockStyle.Bottom;
      txtPreview.Multiline = true;
      txtPreview.ReadOnly = true;
      txtPreview.BackColor = System.Drawing.SystemColors.Window;
      txtPreview.ScrollBars = ScrollBars.Vertical;
      txtPreview.Height = 120;

      // The grid is added first so that it fills what the preview pane leaves.
      Controls.Add(dgvItems);
      // The splitter is added before the preview box, so it docks just above it and dragging it
      // resizes the pane.
      Controls.Add(splitterPreview);
      Controls.Add(txtPreview);
      // Hides the pane and splitter through the property setter.
      ShowPreviewPane = false;

      // Watcher notifications from m_items arrive in Items_OnItemChanged.
      m_items.OnItemChangedEventHandler += new ItemCollectionBase.ItemChangedEventHandler(Items_OnItemChanged);
    }

    #region Columns

    /// <summary>
    /// Adds a column; name is what the View menus and the column preferences store.
    /// </summary>
    protected void AddColumn(string name, string header, bool visible, CellValue value)
    {
      DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
      column.Name = name;
      column.HeaderText = header;
      column.Visible = visible;
      // Automatic sorting lets a header click sort the grid, which fires Sorted and saves
      // ArrangeBySetting.
      column.SortMode = DataGridViewColumnSortMode.Automatic;
      dgvItems.Columns.Add(column);
      m_cellValues.Add(value);
    }

    /// <summary>
    /// The file name column, hidden unless chosen, identifies each row's file.
    /// </summary>
    protected void AddFileNameColumn(string header)
    {
      // Read before the column is added, so it equals the new column's index.
      m_fileNameColumn = dgvItems.Columns.Count;
      AddColumn("ColFileName", header, false, delegate(T item) { return item.FileName; });
    }

    /// <summary>
    /// The visible columns, by name, separated by commas; empty keeps the defaults.
    /// </summary>
    protected virtual string ColumnsSetting
    {
      // The base keeps no setting: get returns empty, so the defaults stay, and set discards the
      // value; managers override both to persist them.
      get { return string.Empty; }
      set { }
    }

    /// <summary>
    /// The sort column's name and direction, e.g. "ColName,Descending".
    /// </summary>
    protected virtual string ArrangeBySetting
    {
      // When this is empty, ApplyArrangeBySetting finds no column with that name and leaves the
      // rows in loaded order.
      get { return string.Empty; }
      set { }
    }

    private void ApplyColumnsSetting()
    {
      string setting = ColumnsSetting;
      if (!string.IsNullOrEmpty(setting))
      {
        // Every column not named is hidden, the file name column included; e.g.
        // "ColName,ColFileName" shows just those two.
        List<string> visible = new List<string>(setting.Split(','));
        foreach (DataGridViewColumn column in dgvItems.Columns)
          column.Visible = visible.Contains(column.Name);
      }
      // Set even when the setting is empty, so the defaults are not re-read on later loads.
      m_columnsApplied = true;
    }

    private void SaveColumnsSetting()
    {
      List<string> visible = new List<string>();
      foreach (DataGridViewColumn column in dgvItems.Columns)
      {
        if (column.Visible)
          visible.Add(column.Name);
      }
      // Column names joined by commas, the same form ApplyColumnsSetting reads back.
      ColumnsSetting = string.Join(",", visible.ToArray());
    }

    private void ApplyArrangeBySetting()
    {
      // For "ColName,Descending" this gives "ColName" and "Descending"; a missing or different
      // second part sorts ascending.
      string[] arrangeBy = ArrangeBySetting.Split(',');
      DataGridViewColumn column = dgvItems.Columns[arrangeBy[0]];
      if (column != null)
      {
        dgvItems.Sort(column, (arrangeBy.Length > 1 && arrangeBy[1] == ListSortDirection.Descending.ToString()) ?
          ListSortDirection.Descending : ListSortDirection.Ascending);
      }
    }

    #endregion

    #region Loading and rows

    public override void LoadData(string directory)
    {
      // Applied here rather than in the constructor, because the subclass's columns only exist
      // after it.
      if (!m_columnsApplied)
        ApplyColumnsSetting();

      m_directory = directory;
      // Must be set before the rows change, so the SelectionChanged and Sorted events they cause
      // are ignored.
      m_loading = true;
      try
      {
        dgvItems.Rows.Clear();
        LoadItems(directory);
        // Rows are added in collection order, then re-sorted by the saved setting.
        foreach (T item in m_items)
          dgvItems.Rows.Add(RowValues(item));
        ApplyArrangeBySetting();
        // Re-selects rows that were cut before the reload, matched by the file name column.
        RestoreCutSelection(dgvItems, m_items.Directory, m_fileNameColumn);
      }
      finally
      {
        // Reset in finally so a failed load does not leave the watcher and selection handlers
        // silenced; the change event is raised only when the load succeeds.
        m_loading = false;
        UpdatePreview();
      }
      RaiseOnItemChangedEvent();
    }

    /// <summary>
    /// Fills m_items from the folder (or, in the managers that have one, from the server).
    /// </summary>
    protected virtual void LoadItems(string directory)
    {
      // Subclasses can override this to fill m_items from elsewhere before the rows are built.
      m_items.LoadData(directory, m_searchPattern);
    }

    /// <summary>
    /// Runs an action that changes the folder without the watcher, then loads the folder again.
    /// </summary>
    protected void Reload(ThreadSafeNoParam action)
    {
      // With no folder loaded yet there is nothing to reload, so the action simply runs.
      if (m_directory == null)
      {
        action();
        return;
      }
      // Stopping the watcher keeps the action's own file changes from arriving as row updates
      // alongside the full reload.
      m_items.StopWatchingFiles();
      try
      {
        action();
      }
      finally
      {
        // The reload runs even when the action throws, so the grid still matches the disk.
        LoadData(m_directory);
      }
    }

    private object[] RowValues(T item)
    {
      object[] values = new object[m_cellValues.Count];
      for (int i = 0; i < values.Length; i++)
        values[i] = m_cellValues[i](item);
      return values;
    }

    private DataGridViewRow FindRow(string fileName)
    {
      foreach (DataGridViewRow row in dgvItems.Rows)
      {
        // Ordinal, case-sensitive match on the file name cell; returns null when no row shows that
        // file.
        if (string.Equals(row.Cells[m_fileNameColumn].Value as string, fileName))
          return row;
      }
      return null;
    }

    /// <summary>
    /// Files added, changed, renamed or deleted in the folder reach the grid here, on the
    /// watcher's thread.
    /// </summary>
    private void Items_OnItemChanged(DocuSignFile sender, ItemCollectionBase.ItemChangeType ct, string fileName, string oldFileName)
    {
      // During a load the rows are rebuilt anyway, so single-row updates would only duplicate
      // them.
      if (m_loading)
        return;
      Delegate method;
      object[] args;
      if (ct == ItemCollectionBase.ItemChangeType.ItemDeleted)
      {
        method = new ThreadSafeDeleteDataGridRow(DeleteDataGridRow);
        args = new object[] { dgvItems, fileName };
      }
      else
      {
        method = new ThreadSafeReloadDataGridRow(ReloadDataGridRow);
        args = new object[] { dgvItems, fileName, oldFileName };
      }
      // The watcher calls in on another thread, so the update is posted to the UI thread with
      // BeginInvoke and runs there later; on the UI thread it runs at once.
      if (InvokeRequired)
        BeginInvoke(method, args);
      else
        method.DynamicInvoke(args);
    }

    private void ReloadDataGridRow(DataGridView dgv, string newFileName, string oldFileName)
    {
      // The item is looked up by its new name; if it has left the collection by the time the
      // posted call runs, nothing changes.
      T item = m_items[newFileName];
      if (item == null)
        return;
      // A rename finds the row under its old name and overwrites it, e.g. a.pdf to b.pdf rewrites
      // the a.pdf row so its file name cell reads b.pdf; when no row is found, a new row is
      // appended.
      DataGridViewRow row = FindRow(string.IsNullOrEmpty(oldFileName) ? newFileName : oldFileName);
      if (row == null)
        dgv.Rows.Add(RowValues(item));
      else
        row.SetValues(RowValues(item));
      UpdatePreview();
      RaiseOnItemChangedEvent();
    }

    private void DeleteDataGridRow(DataGridView dgv, string fileName)
    {
      // A file without a row is skipped, but listeners are still notified.
      DataGridViewRow row = FindRow(fileName);
      if (row != null)
        dgv.Rows.Remove(row);
      RaiseOnItemChangedEvent();
    }

    public override void StartWatchingFiles()
    {
      m_items.StartWatchingFiles();
    }

    public override void StopWatchingFiles()
    {
      m_items.StopWatchingFiles();
    }

    public override List<DocuSignFile> SelectedItems
    {
      get
      {
        List<DocuSignFile> items = new List<DocuSignFile>();
        foreach (DataGridViewRow row in dgvItems.SelectedRows)
        {
          // Each selected row is mapped back to its item by file name; rows whose file is no
          // longer in m_items are left out.
          T item = m_items[row.Cells[m_fileNameColumn].Value as string];
          if (item != null)
            items.Add(item);
        }
        return items;
      }
    }

    /// <summary>
    /// The full path of an item of the loaded folder.
    /// </summary>
    protected string FullPath(DocuSignFile item)
    {
      // Uses the collection's directory rather than m_directory.
      return Path.Combine(m_items.Directory, item.FileName);
    }

    #endregion

    #region Opening and editing

    public override void OpenSelectedItems()
    {
      // The cast holds because SelectedItems only returns entries of m_items.
      foreach (DocuSignFile item in SelectedItems)
        OpenItem((T)item);
    }

    /// <summary>
    /// Opens one item of the grid for editing.
    /// </summary>
    protected virtual void OpenItem(T item)
    { }

    /// <summary>
    /// Shows an editor window and keeps its item for IsAnythingDirty and SaveEverything until the
    /// window closes.
    /// </summary>
    protected void ShowEditor(T item, Form editor)
    {
      // The editor is modeless; its item counts for IsAnythingDirty and SaveEverything only until
      // FormClosed removes it.
      m_openItems.Add(item);
      editor.FormClosed += delegate { m_openItems.Remove(item); };
      editor.Show();
      editor.BringToFront();
    }

    public override bool IsAnythingDirty()
    {
      return m_openItems.Exists(delegate(T item) { return item.Dirty; });
    }

    /// <summary>
    /// Saves the open items that are dirty; returns how many could not be saved (0 on success).
    /// </summary>
    public override int SaveEverything()
    {
      int failed = 0;
      // Loops over a snapshot, so m_openItems changing during a save does not break the
      // enumeration.
      foreach (T item in m_openItems.ToArray())
      {
        if (!item.Dirty)
          continue;
        try
        {
          item.SaveToDisk();
        }
        catch (Exception ex)
        {
          // A failed save is logged and counted, and the remaining items are still saved.
          Logger.Write(ex.ToString(), LogCategories.UI.ToString(), 2);
          failed++;
        }
      }
      return failed;
    }

    /// <summary>
    /// New items go to the folder on show when the manager is visible and that folder lies in
    /// the item's home folder; otherwise to the home folder.
    /// </summary>
    protected string NewItemDirectory(bool visible, string homeFolder)
    {
      // A hidden manager, or one with no folder loaded, always gives the home folder.
      if (visible && !string.IsNullOrEmpty(m_directory) &&
        DocuSignFile.IsParentFolder(new DirectoryInfo(m_directory), new DirectoryInfo(homeFolder)))
        return m_directory;
      return homeFolder;
    }

    #endregion

    #region Clipboard, delete, move and copy

    public override bool CanPaste
    {
      // Needs a loaded folder to paste into and clipboard files with one of this manager's
      // extensions.
      get { return !string.IsNullOrEmpty(m_directory) && CanPasteFiles(m_extensions); }
    }

    public override void Cut()
    {
      // Cut changes no files yet, so no reload is needed.
      CutFiles(dgvItems, m_fileNameColumn, m_items, Preferences.DeletedItemsFolder);
    }

    public override void Copy()
    {
      CopyFiles(dgvItems, m_fileNameColumn, m_items);
    }

    public override void Paste()
    {
      Reload(delegate { PasteFiles(dgvItems, m_items, m_extensions, false); });
    }

    public override void Delete()
    {
      Reload(delegate { DeleteFiles(dgvItems, m_fileNameColumn, m_items, Preferences.DeletedItemsFolder); });
    }

    public override void MoveToFolder(GetRootTreeNode getRootTreeNode)
    {
      // A move takes files out of this folder, so the grid is reloaded; a copy leaves the folder
      // as it was.
      Reload(delegate { CopyFiles(dgvItems, m_fileNameColumn, m_items, true, getRootTreeNode); });
    }

    public override void CopyToFolder(GetRootTreeNode getRootTreeNode)
    {
      CopyFiles(dgvItems, m_fileNameColumn, m_items, false, getRootTreeNode);
    }

    #endregion

    #region View menus and preview pane

    public override void UpdateViewArrangeByMenu(ToolStripMenuItem tsmi)
    {
      // Only visible columns are offered, and the current sort column is checked.
      tsmi.DropDownItems.Clear();
      foreach (DataGridViewColumn column in dgvItems.Columns)
      {
        if (!column.Visible)
          continue;
        ToolStripMenuItem item = new ToolStripMenuItem(column.HeaderText);
        item.Tag = column;
        item.Checked = (column == dgvItems.SortedColumn);
        item.Click += new EventHandler(ArrangeBy_Click);
        tsmi.DropDownItems.Add(item);
      }
    }

    public override void UpdateViewColumnsMenu(ToolStripMenuItem tsmi)
    {
      // Every column is listed, hidden ones included, and checked when visible.
      tsmi.DropDownItems.Clear();
      foreach (DataGridViewColumn column in dgvItems.Columns)
      {
        ToolStripMenuItem item = new ToolStripMenuItem(column.HeaderText);
        item.Tag = column;
        item.Checked = column.Visible;
        item.Click += new EventHandler(Columns_Click);
        tsmi.DropDownItems.Add(item);
      }
    }

    private void ArrangeBy_Click(object sender, EventArgs e)
    {
      DataGridViewColumn column = (DataGridViewColumn)((ToolStripItem)sender).Tag;
      // Choosing the sort column again turns the order around.
      bool descending = (column == dgvItems.SortedColumn && dgvItems.SortOrder == SortOrder.Ascending);
      // Sort raises Sorted, which saves the new order as the setting.
      dgvItems.Sort(column, descending ? ListSortDirection.Descending : ListSortDirection.Ascending);
      RaiseOnItemChangedEvent();
    }

    private void Columns_Click(object sender, EventArgs e)
    {
      DataGridViewColumn column = (DataGridViewColumn)((ToolStripItem)sender).Tag;
      // The last visible column stays.
      if (column.Visible && dgvItems.Columns.GetColumnCount(DataGridViewElementStates.Visible) == 1)
        return;
      // Toggles the column and stores the new set of visible columns.
      column.Visible = !column.Visible;
      SaveColumnsSetting();
      RaiseOnItemChangedEvent();
    }

    public override bool ShowPreviewPane
    {
      get { return m_showPreviewPane; }
      set
      {
        // The pane's text is refreshed at once so it is not stale when it appears.
        m_showPreviewPane = value;
        txtPreview.Visible = value;
        splitterPreview.Visible = value;
        UpdatePreview();
      }
    }

    /// <summary>
    /// The preview pane lists every column of the single selected row.
    /// </summary>
    private void UpdatePreview()
    {
      if (!m_showPreviewPane)
        return;
      // The pane is empty when no row or several rows are selected.
      string text = string.Empty;
      if (dgvItems.SelectedRows.Count == 1)
      {
        // Every cell is listed, hidden columns included, as "Header: value" lines.
        foreach (DataGridViewCell cell in dgvItems.SelectedRows[0].Cells)
          text += cell.OwningColumn.HeaderText + ": " + Convert.ToString(cell.Value) + Environment.NewLine;
      }
      txtPreview.Text = text;
    }

    #endregion

    #region Grid events

    protected override void OnContextMenuStripChanged(EventArgs e)
    {
      base.OnContextMenuStripChanged(e);
      // The grid fills the control, so the control's context menu is passed on to it.
      dgvItems.ContextMenuStrip = ContextMenuStrip;
    }

    private void dgvItems_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      try
      {
        // RowIndex is -1 for a header double-click, which only sorts.
        if (e.RowIndex >= 0)
          OpenSelectedItems();
      }
      catch (Exception ex)
      {
        // Failures go through the "UI Policy", which decides whether the exception is rethrown.
        bool rethrow = ExceptionPolicy.HandleException(ex, "UI Policy");
        if (rethrow) throw;
      }
    }

    private void dgvItems_KeyDown(object sender, KeyEventArgs e)
    {
      try
      {
        if (e.KeyCode == Keys.Enter)
        {
          // Handled stops the grid from also moving to the next row on Enter.
          e.Handled = true;
          OpenSelectedItems();
        }
      }
      catch (Exception ex)
      {
        bool rethrow = ExceptionPolicy.HandleException(ex, "UI Policy");
        if (rethrow) throw;
      }
    }

    private void dgvItems_MouseDown(object sender, MouseEventArgs e)
    {
      MouseDown(dgvItems, e);
    }

    private void dgvItems_SelectionChanged(object sender, EventArgs e)
    {
      // Changes caused by loading are left to LoadData, which refreshes the preview and raises the
      // event itself.
      if (m_loading)
        return;
      UpdatePreview();
      RaiseOnItemChangedEvent();
    }

    private void dgvItems_Sorted(object sender, EventArgs e)
    {
      // Saved in the form ApplyArrangeBySetting reads, e.g. "ColName,Descending"; the sorts done
      // by LoadData are skipped.
      if (!m_loading && dgvItems.SortedColumn != null)
        ArrangeBySetting = dgvItems.SortedColumn.Name + "," +
          (dgvItems.SortOrder == SortOrder.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending);
    }

    #endregion
  }
}
