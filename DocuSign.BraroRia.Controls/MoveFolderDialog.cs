/*
 * Offers a copy of one navigation-tree branch as a picker. On OK it moves or copies either one
 * folder or a list of files into the folder of the node picked. The public constructor used
 * decides the job: m_directory is set for a folder and m_files for files, and OnOk and
 * MoveOrCopyTo branch on whether m_files is null. OnOk checks that the node can hold folders, asks
 * for confirmation, then calls MoveOrCopyTo, which reports the cases it checks as a message
 * instead of an exception. The mode supplies both the title and the move-or-copy choice.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DocuSign.BraroRia.Common;
using DocuSign.BraroRia.Controls.Properties;

namespace DocuSign.BraroRia.Controls
{
    /// <summary>
    /// Shows the folders under one navigation root; the folder picked receives the folder or the
    /// files handed in, moved or copied.
    /// </summary>
    public class MoveFolderDialog : SimpleDialog
    {
        /// <summary>
        /// Move and Copy act on a folder, MoveFiles and CopyFiles on files; only the two folder
        /// modes have their own title.
        /// </summary>
        public enum DialogModes
        {
            Move,
            Copy,
            MoveFiles,
            CopyFiles
        }

        private readonly DialogModes m_mode;
        private readonly string m_directory;
        private readonly List<DocuSignFile> m_files;
        private readonly TreeView m_tree = new TreeView();

        public MoveFolderDialog(TreeView treeView, TreeNode root, string directory, DialogModes mode)
            : this(treeView, root, mode)
        {
            m_directory = directory;
        }

        public MoveFolderDialog(TreeView treeView, TreeNode root, List<DocuSignFile> files, DialogModes mode)
            : this(treeView, root, mode)
        {
            m_files = files;
        }

        private MoveFolderDialog(TreeView treeView, TreeNode root, DialogModes mode)
            : base(mode == DialogModes.Move ? Resources.NavTreeContextMenuMoveFolder :
                   mode == DialogModes.Copy ? Resources.NavTreeContextMenuCopyFolder : Application.ProductName, 320, 330)
        {
            m_mode = mode;
            // Sharing the image list lets the cloned nodes show the icons of the source tree.
            m_tree.ImageList = treeView.ImageList;
            m_tree.HideSelection = false;
            m_tree.Height = 280;
            // The whole branch under root is cloned with its child nodes and then fully expanded,
            // so every folder node already present can be picked.
            m_tree.Nodes.Add((TreeNode)root.Clone());
            m_tree.ExpandAll();
            Add(m_tree);
        }

        private bool Moving
        {
            get { return m_mode == DialogModes.Move || m_mode == DialogModes.MoveFiles; }
        }

        protected override void OnOk()
        {
            // No selection, or a node without a NavigationTag, gives a null destination and OK
            // does nothing.
            NavigationTag destination = m_tree.SelectedNode == null ? null : m_tree.SelectedNode.Tag as NavigationTag;
            // Only a node that holds folders can receive.
            if (destination == null || !destination.allowFolders || string.IsNullOrEmpty(destination.directory))
                return;

            string question;
            // The question depends on the job: a folder, a single file named in the text, or
            // several files with a general text.
            if (m_files == null)
                question = Moving ?
                    string.Format(Resources.MoveDialog_MoveFolder, Path.GetFileName(m_directory), m_tree.SelectedNode.Text) :
                    string.Format(Resources.MoveDialog_CopyFolder, Path.GetFileName(m_directory), Path.GetFileName(Path.GetDirectoryName(m_directory)));
            else if (m_files.Count == 1)
                question = string.Format(Moving ? Resources.MoveDialog_MoveFile : Resources.MoveDialog_CopyFile, m_files[0].Name);
            else
                question = Moving ? Resources.MoveDialog_MoveFileTV : Resources.MoveDialog_CopyFileTV;
            if (MessageBox.Show(this, question, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // Only a null result closes the dialog; a message keeps it open so another folder can
            // be picked.
            string error = MoveOrCopyTo(destination.directory);
            if (error != null)
            {
                MessageBox.Show(this, error, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Moves or copies the folder or the files into the destination folder. Returns null when
        /// done, else the message saying why nothing was done.
        /// </summary>
        internal string MoveOrCopyTo(string destination)
        {
            if (m_files == null)
            {
                // Both refusals in this branch return before anything on disk changes.
                if (DocuSignFile.IsParentFolder(new DirectoryInfo(destination), new DirectoryInfo(m_directory)))
                    return Resources.MoveDialog_CannotAddChildFolder;
                // The folder keeps its name: moving C:\A\B into C:\X targets C:\X\B, and an
                // existing C:\X\B refuses the job.
                string target = Path.Combine(destination, Path.GetFileName(m_directory));
                if (Directory.Exists(target))
                    return Resources.MoveDialog_DuplicateFolder;
                if (Moving)
                {
                    Directory.Move(m_directory, target);
                    // The cloned nodes share their tags with the navigation tree: the moved folder's tag
                    // follows it, so the caller can find and select the folder at its new place.
                    TreeNode moved = TreeUI.FindTreeNodeByDirectory(m_tree.Nodes, m_directory);
                    if (moved != null)
                        ((NavigationTag)moved.Tag).directory = target;
                }
                else
                    CopyFolder(m_directory, target);
                return null;
            }

            // All files are checked first, so a missing source or a name clash anywhere leaves
            // every file in place.
            foreach (DocuSignFile file in m_files)
            {
                if (!File.Exists(Path.Combine(file.Directory, file.FileName)))
                    return Resources.MoveDialog_FileDoesNotExist;
                if (File.Exists(Path.Combine(destination, file.FileName)))
                    return Resources.MoveDialog_FileAlreadyExists;
            }
            // The second pass moves or copies each file under its own name; File.Copy is not told
            // to overwrite, and the first pass has checked for existing names.
            foreach (DocuSignFile file in m_files)
            {
                string source = Path.Combine(file.Directory, file.FileName);
                if (Moving)
                    File.Move(source, Path.Combine(destination, file.FileName));
                else
                    File.Copy(source, Path.Combine(destination, file.FileName));
            }
            return null;
        }

        /// <summary>
        /// Recreates the tree under target recursively: first the files of a level, then each
        /// subfolder under the same name.
        /// </summary>
        private static void CopyFolder(string source, string target)
        {
            Directory.CreateDirectory(target);
            foreach (string file in Directory.GetFiles(source))
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)));
            foreach (string folder in Directory.GetDirectories(source))
                CopyFolder(folder, Path.Combine(target, Path.GetFileName(folder)));
        }
    }
}
