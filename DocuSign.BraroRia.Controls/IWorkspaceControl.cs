using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

using DocuSign.BraroRia.Common;
using DocuSign.BraroRia.Controls.Properties;


namespace DocuSign.BraroRia.Controls
{
  /// <summary>
  /// Base class for the main portion of the navigation panels.
  /// </summary>
  public class IWorkspaceControl : UserControl
  {
    #region Member Data

    private ItemChangedEventHandler OnItemChangedDelegate;

    #endregion

    #region Constructors

    /// <summary>
    /// Default constructor.
    /// </summary>
    public IWorkspaceControl()
    {
    }

    #endregion

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.SuspendLayout();
      this.Name = "IWorkspaceControl";
      this.ResumeLayout(false);
    }

    #endregion

    public delegate TreeNode GetRootTreeNode(string filename);
    public delegate void ItemChangedEventHandler(IWorkspaceControl sender, EventArgs e);
    protected delegate void ThreadSafeNoParam();
    protected delegate void ThreadSafeReloadDataGridRow(DataGridView dgv, string newFileName, string oldFileName);

    /// <summary>
    /// Event notfiying the action area of a change in the class.
    /// </summary>
    public virtual event ItemChangedEventHandler OnItemChanged
    {
      add
      {
        // Explicit add and remove accessors let subclasses override the event while handlers are
        // stored in the base field.
        OnItemChangedDelegate = (ItemChangedEventHandler)
            Delegate.Combine(OnItemChangedDelegate, value);
      }
      remove
      {
        OnItemChangedDelegate = (ItemChangedEventHandler)
            Delegate.Remove(OnItemChangedDelegate, value);
      }
    }

    /// <summary>
    /// Creates a ItemChanged event if there is anyone registered to catch the event.
    /// </summary>
    protected virtual void RaiseOnItemChangedEvent()
    {
      // Handlers receive null rather than EventArgs.Empty.
      if (OnItemChangedDelegate != null)
        OnItemChangedDelegate(this, null);
    }

    public virtual void NewItem(bool visible)
    { }

    /// <summary>
    /// Loads data from the specified directory.
    /// </summary>
    /// <param name="directory">The directory containing the data.</param>
    public virtual void LoadData(string directory)
    { }

    /// <summary>
    /// Opens the selected item(s) for editing.
    /// </summary>
    public virtual void OpenSelectedItems()
    { }

    /// <summary>
    /// Returns the DocuSignFiles of the currently selected items.
    /// </summary>
    public virtual List<DocuSignFile> SelectedItems
    {
      get { return new List<DocuSignFile>(); }
    }

    /// <summary>
    /// Gets and sets whether the form should show the document preview pane, 
    /// depending on whether the system setting allows it. 
    /// </summary>
    public virtual Boolean ShowPreviewPane
    {
      get { return false; }
      set { } 
    }

    /// <summary>
    /// When called - any changes to the data will not create an ItemChanged event.
    /// </summary>
    public virtual void StopWatchingFiles()
    { }

    /// <summary>
    /// When called - changes to the data will raise an OnItemChanged event.
    /// </summary>
    public virtual void StartWatchingFiles()
    { }

    /// <summary>
    /// Returns true if any of the data is dirty, else false;
    /// </summary>
    /// <returns></returns>
    public virtual bool IsAnythingDirty()
    { return false; }

    /// <summary>
    /// Saves all IDirtyable items in the list. Returns the number of items save.
    /// </summary>
    /// <returns></returns>
    public virtual int SaveEverything()
    { return 0; }

    /// <summary>
    /// Returns the default moving mode.
    /// </summary>
    public virtual Boolean AllowMoving
    {
      get { return true; }
    }

    /// <summary>
    /// Returns true if files can be printed.
    /// </summary>
    public virtual Boolean CanPrint
    {
      get { return true; }
    }

    /// <summary>
    /// Returns true if items can be deleted.
    /// </summary>
    public virtual Boolean CanDelete
    {
      get { return true; }
    }

    /// <summary>
    /// Returns true if items can be moved.
    /// </summary>
    public virtual Boolean CanMove
    {
      get { return true; }
    }

    /// <summary>
    /// Returns true if items can be opened.
    /// </summary>
    public virtual Boolean CanOpen
    {
      get { return true; }
    }

    /// <summary>
    /// Returns true if items can be edited.
    /// </summary>
    public virtual Boolean CanEdit
    {
      get { return true; }
    }

    /// <summary>
    /// Returns true if view options are available
    /// </summary>
    public virtual Boolean CanViewOptions
    {
      get { return true; }
    }

    /// <summary>
    /// Returns true if an item is cut and can be pasted.
    /// </summary>
    public virtual Boolean CanPaste
    {
      get { return false; }
    }

    #region Virtual Methods
    /// <summary>
    /// Updates a View/Arrange by menu to show the current state of the system.
    /// </summary>
    /// <param name="tsmi">The ToolStripMenuItem that the list will be attached to.</param>
    public virtual void UpdateViewArrangeByMenu(ToolStripMenuItem tsmi)
    { }

    /// <summary>
    /// Updates a View/Columns menu to show the columns in the system.
    /// </summary>
    /// <param name="tsmi">The ToolStripMenuItem that the list will be attached to.</param>
    public virtual void UpdateViewColumnsMenu(ToolStripMenuItem tsmi)
    { }

    /// <summary>
    /// Cuts all selected items in the main datagridview.
    /// </summary>
    public virtual void Cut()
    { }

    /// <summary>
    /// Copies all selected items in the main datagridview.
    /// </summary>
    public virtual void Copy()
    { }

    /// <summary>
    /// pastes all items currently supported. Clears the clipboard.
    /// </summary>
    public virtual void Paste()
    { }

    /// <summary>
    /// Renames the currently selected item(s)
    /// </summary>
    public virtual void Rename()
    { }

    /// <summary>
    /// Deletes all selected items in the main datagridview.
    /// </summary>
    public virtual void Delete()
    { }

    /// <summary>
    /// Displays a dialog to allow the user to select a folder to move the selected item(s)
    /// </summary>
    /// <param name="getRootTreeNode"></param>
    public virtual void MoveToFolder(GetRootTreeNode getRootTreeNode)
    { }

    /// <summary>
    /// Displays a dialog to allow the user to select a folder to copy the selected item(s)
    /// </summary>
    /// <param name="getRootTreeNode"></param>
    public virtual void CopyToFolder(GetRootTreeNode getRootTreeNode)
    { }

    #endregion

    #region Basic Cut/Copy/Paste Operations

    protected string CopyFileToFolder(string filename, string destFolder, bool move, bool allowOverwrite, string destName)
    {
      FileInfo fileinfo = new FileInfo(filename);
      string newFilename = "";
      if (allowOverwrite)
      {
        // With overwrite, destName takes precedence when it is set; otherwise the source file name
        // is kept.
        newFilename = Path.GetFileName(filename);
        if (!String.IsNullOrEmpty(destName))
        {
          newFilename = destName;
        }
      }
      else
      {
        // Without overwrite, a free name in the destination is chosen and destName is ignored, so
        // a pasted file never replaces an existing one.
        newFilename = DocuSignFile.GetNextAvailableFileName(filename, destFolder);
      }
      string destFilename = Path.Combine(destFolder, newFilename);
      try
      {
        // The file is copied before the source is deleted, so a failed copy leaves the original in
        // place. If the copy succeeds and the delete fails, the message box is shown and null is
        // returned even though the copy exists.
        fileinfo.CopyTo(destFilename, allowOverwrite);
        if (move)
          fileinfo.Delete();
      }
      catch (Exception ex)
      {
        // Failures are reported to the user here rather than thrown, so callers see only a null
        // return.
        MessageBox.Show(ex.Message, Application.ProductName);
        return null;
      }
      return destFilename;
    }

    protected void CutFiles(DataGridView dgv, int filenameColumn, ItemCollectionBase itemCollection, string recycleBinFolder)
    {
      RowsClearCutStyle(dgv);
      // The array is sized to the selection. Rows with no name leave null slots at the end of the
      // array.
      ClipboardFileData.FileItem[] files = new ClipboardFileData.FileItem[dgv.SelectedRows.Count];

      int i = 0;
      foreach (DataGridViewRow row in dgv.SelectedRows)
      {
        string filename = row.Cells[filenameColumn].Value as string;
        // A null cell value is left null, so it is not combined with the directory.
        if (filename != null)
          filename = Path.Combine(itemCollection.Directory, filename);

        // A row is grayed even if its file name is missing.
        RowSetCutStyle(row);

        if (filename != null)
          files[i++] = new ClipboardFileData.FileItem(filename);
      }
      // true marks the clipboard data as a move. PasteFiles then deletes the sources and clears
      // the clipboard.
      SetClipboardFileDataObject(files, true);
      RaiseOnItemChangedEvent();
    }

    protected void CopyFiles(DataGridView dgv, int filenameColumn, ItemCollectionBase itemCollection)
    {
      ClipboardFileData.FileItem[] files = new ClipboardFileData.FileItem[dgv.SelectedRows.Count];

      int i = 0;
      foreach (DataGridViewRow row in dgv.SelectedRows)
      {
        string filename = row.Cells[filenameColumn].Value as string;
        filename = Path.Combine(itemCollection.Directory, filename);

        files[i++] = new ClipboardFileData.FileItem(filename);
      }
      SetClipboardFileDataObject(files, false);
      // A copy replaces any earlier cut on the clipboard, so the gray highlighting is cleared to
      // match.
      RowsClearCutStyle(dgv);
      RaiseOnItemChangedEvent();
    }

    protected List<FileInfo> PasteFiles(DataGridView dgv, ItemCollectionBase itemCollection, List<string> fileExtensions, bool allowOverwrite)
    {
      ClipboardFileData data = GetClipboardFileDataObject();
      List<FileInfo> newFiles = new List<FileInfo>();

      if (data != null)
      {
        foreach (ClipboardFileData.FileItem filedata in data.Files)
        {
          FileInfo info = new FileInfo(filedata.SrcFilePath);

          // check extension - data may be from different location with different file type
          if (fileExtensions.Contains(info.Extension.ToLower()))
          {
            // The file is pasted under DestFileName, which defaults to the source file name.
            string destFile = CopyFileToFolder(filedata.SrcFilePath, itemCollection.Directory, data.Move, allowOverwrite, filedata.DestFileName);
            if (destFile != null)
              newFiles.Add(new FileInfo(destFile));
          }
        }
        RowsClearCutStyle(dgv);
        // After a move the sources are gone, so the clipboard is cleared to prevent a second paste
        // of the same files. After a copy the clipboard is kept, so the same files can be pasted
        // again.
        if (data.Move)
          Clipboard.Clear();
      }
      return newFiles;
    }

    protected void DeleteFiles(DataGridView dgv, int filenameColumn, ItemCollectionBase itemCollection, string recycleBinFolder)
    {
      // The recycle folder is created on demand. Deleting moves each file there under a free name,
      // so files with the same name never overwrite one another.
      if (!new DirectoryInfo(recycleBinFolder).Exists)
        Directory.CreateDirectory(recycleBinFolder);

      foreach (DataGridViewRow row in dgv.SelectedRows)
      {
        string filename = row.Cells[filenameColumn].Value as string;
        filename = Path.Combine(itemCollection.Directory, filename);

        // Each file is moved and renamed if the name is taken. Errors surface only as message
        // boxes, so the remaining rows are still processed.
        CopyFileToFolder(filename, recycleBinFolder, true, false, null);
      }
    }

    protected void CopyFiles(DataGridView dgv, int filenameColumn, ItemCollectionBase itemCollection,
        bool moveFiles, GetRootTreeNode getRootTreeNode)
    {
      List<DocuSignFile> files = new List<DocuSignFile>();
      SortedList<string, DocuSignFile> nodes = itemCollection.GetItemNodes();
      foreach (DataGridViewRow row in dgv.SelectedRows)
      {
        string filename = row.Cells[filenameColumn].Value as string;
        // Selected rows whose name is not in the collection are skipped without notice.
        if (nodes.ContainsKey(filename))
          files.Add(nodes[filename]);
      }

      if (files.Count == 0)
      {
        MessageBox.Show(moveFiles ?
          Resources.MoveDialog_NoFilesSelected : Resources.MoveDialog_NoFilesSelectedForCopy);
        return;
      }

      // The move/copy dialog works from a single tree, so every selected file has to resolve to
      // the same root node.
      if (!AreFileNodesEqual(getRootTreeNode, files))
      {
        MessageBox.Show(Resources.MoveDialog_NotOfOneType);
        return;
      }

      // The root node's TreeView is passed to the dialog.
      TreeNode rootNode = getRootTreeNode(files[0].FileName);

      MoveFolderDialog.DialogModes mode = moveFiles ? 
        MoveFolderDialog.DialogModes.MoveFiles : 
        MoveFolderDialog.DialogModes.CopyFiles;

      new MoveFolderDialog(rootNode.TreeView, rootNode, files, mode).ShowDialog(this);
    }

    private Boolean AreFileNodesEqual(GetRootTreeNode getRootTreeNode, List<DocuSignFile> files)
    {
      if (files.Count == 0)
        return true;
      // Root nodes are compared by reference, so getRootTreeNode has to return the same TreeNode
      // instance for files of one kind.
      TreeNode rootNode = getRootTreeNode(files[0].FileName);
      foreach (DocuSignFile file in files)
      {
        if (rootNode != getRootTreeNode(file.FileName))
          return false;
      }
      return true;
    }

    protected Boolean CanPasteFiles(List<string> fileExtensions)
    {
      bool canPaste = false;
      ClipboardFileData data = GetClipboardFileDataObject();
      // Pasting is offered only while at least one source file still exists and has an accepted
      // extension. The existence check and the extension check can be met by different files.
      if (data != null && AtLeastOneFileExists(data.Files))
      {
        foreach (ClipboardFileData.FileItem file in data.Files)
        {
          FileInfo info = new FileInfo(file.SrcFilePath);
          if (fileExtensions.Contains(info.Extension.ToLower()))
          {
            // only need one good file
            canPaste = true;
            break;
          }
        }
      }
      return canPaste;
    }

    protected delegate void ThreadSafeDeleteDataGridRow(DataGridView dgv, string fileName);
    protected static void RowSetCutStyle(DataGridViewRow row)
    {
      foreach (DataGridViewCell cell in row.Cells)
        cell.Style.ForeColor = Color.Gray;
    }

    protected static void RowsClearCutStyle(DataGridView dgv)
    {
      foreach (DataGridViewRow row in dgv.Rows)
      {
        foreach (DataGridViewCell cell in row.Cells)
        {
          // Black is set explicitly rather than reset to the inherited style, so any per-cell
          // color set before this is overwritten.
          cell.Style.ForeColor = Color.Black;
        }
      }
    }

    protected static void RestoreCutSelection(DataGridView dgv, string directory, int fileNameColumnIndex)
    {
      if (dgv.Rows.Count > 0)
      {
        dgv.ClearSelection();
        // Cut highlighting from any earlier cut is cleared first, so only rows still named on the
        // clipboard end up gray.
        RowsClearCutStyle(dgv);

        ClipboardFileData data = GetClipboardFileDataObject();
        // Only a pending move (cut) is shown in gray; copied files keep their normal color.
        if (data != null && data.Move)
        {
          foreach (DataGridViewRow row in dgv.Rows)
          {
            foreach (ClipboardFileData.FileItem file in data.Files)
            {
              // Rows are matched by full path, so this grid's directory has to be the one that was
              // current when the cut was made. A null cell value here throws.
              if (file.SrcFilePath.Equals(Path.Combine(directory, row.Cells[fileNameColumnIndex].Value.ToString())))
              {
                RowSetCutStyle(row);
              }
            }
          }
        }
        // After the selection is cleared, the first row is always the one selected, whatever was
        // selected before the reload.
        dgv.Rows[0].Selected = true;
      }
    }

    /// <summary>
    /// Returns a collection of the selected values in the datagridview
    /// There is a theoretical bug where if you type in the doc id column, you can paste empty strings in.
    /// </summary>
    /// <param name="dgv">The datagridview to operate with</param>
    /// <param name="idColumn">The column index containing the document ids</param>
    /// <returns>The collection of document ids</returns>
    public static string[] GetSelectedIDs(DataGridView dgv, int idColumn)
    {
      // Non-string cell values become null entries in the result, not skipped entries.
      List<string> IDs = new List<string>();

      foreach (DataGridViewRow row in dgv.SelectedRows)
      {
        IDs.Add(row.Cells[idColumn].Value as string);
      }
      return IDs.ToArray();
    }

    #endregion
    #region Clipboard and copy/paste methods

    #region ClipboardFileData class

    [Serializable()]
    public class ClipboardFileData
    {
      private FileItem[] files;
      private bool move;

      #region Constructors

      public ClipboardFileData(FileItem[] files, bool move)
      {
        this.files = files;
        this.move = move;
      }
      #endregion

      #region Public Properties
      public FileItem[] Files { get { return files; } }
      public Boolean Move { get { return move; } }
        
      #endregion

      [Serializable()]
      public class FileItem
      {
        private string m_scrFilePath;
        private string m_destFileName;

        public FileItem(string srcFilePath)
        {
          m_scrFilePath = srcFilePath;
          // DestFileName starts out as the source's file name and can be changed before pasting.
          m_destFileName = Path.GetFileName(m_scrFilePath);
        }

        public string SrcFilePath
        {
          get { return m_scrFilePath; }
        }

        public string DestFileName
        {
          get { return m_destFileName; }
          set { m_destFileName = value; }
        }
      }
    }
    #endregion

    #region Clipboard Methods
    /// <summary>
    /// Places the selected items on the clipboard for copying or moving
    /// </summary>
    /// <param name="itemsToPlace">list of item paths in String format</param>
    /// <param name="move">True = set for moving, False= set for copy</param>
    public static void SetClipboardFileDataObject(ClipboardFileData.FileItem[] files, Boolean move)
    {
      // The class is Serializable so it can be placed on the clipboard as a data object.
      Clipboard.SetDataObject(new DataObject(new ClipboardFileData(files, move)));
    }

    /// <summary>
    /// Returns a DataObject containing the information from the clipboard
    /// </summary>
    /// <returns>Null if no document object, else a dataobject</returns>
    public static ClipboardFileData GetClipboardFileDataObject()
    {
      IDataObject dataObject = Clipboard.GetDataObject();
      if (dataObject != null)
      {
        // GetData returns null when the clipboard holds some other kind of data, so callers treat
        // null as nothing to paste.
        return dataObject.GetData(typeof(ClipboardFileData)) as ClipboardFileData;
      }
      return null;
    }

    /// <summary>
    /// Returns true if at least one of the requested file still exists.
    /// Note: This is a multi-threadable call, but databases need to make duplicate checks on the creating thread.
    /// </summary>
    /// <param name="files">The array of objects to see if they still exist.</param>
    /// <returns>True - if at least one file exists. False - if no valid files.</returns>
    public static Boolean AtLeastOneFileExists(ClipboardFileData.FileItem[] files)
    {
      // A null or empty array counts as no files.
      if (files == null || files.Length == 0)
        return false;
      foreach (ClipboardFileData.FileItem file in files)
      {
        if (File.Exists(file.SrcFilePath))
          return true;
      }
      return false;
    }

    #endregion

    #endregion
    #region Mouse & Keyboard Methods
    /// <summary>
    /// Handles default docdata selection in the tablelayoutpanel.
    /// </summary>
    /// <param name="dgvItems">The datagridview that was clicked on</param>
    /// <param name="e">The event arguments of the click</param>
    public void MouseDown(DataGridView dgvItems, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right)
      {
        DataGridView.HitTestInfo hitTestInfo = dgvItems.HitTest(e.X, e.Y);

        // if the area right clicked is not part of the currently selected rows - unselect the old rows
        if (hitTestInfo.Type == DataGridViewHitTestType.Cell && !dgvItems.Rows[hitTestInfo.RowIndex].Selected)
        {
          // With Shift or Ctrl held, the clicked row is added to the selection instead of
          // replacing it.
          if ((ModifierKeys & Keys.Shift) != Keys.Shift && (ModifierKeys & Keys.Control) != Keys.Control)
            dgvItems.ClearSelection();
          dgvItems.Rows[hitTestInfo.RowIndex].Selected = true;
        }
      }
    }
    #endregion
  }
}
