/*
 * Asks for a folder name, with the parent directory's name as label, and creates the folder on OK.
 * It then reloads the matching navigation-tree node so the new folder appears there and is
 * selected.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DocuSign.BraroRia.Common;
using DocuSign.BraroRia.Controls.Properties;

namespace DocuSign.BraroRia.Controls
{
    /// <summary>
    /// Asks for a name and creates that folder in the given directory, with its node in the tree.
    /// </summary>
    public class NewFolderDialog : SimpleDialog
    {
        private readonly TreeView m_treeView;
        private readonly string m_directory;
        private readonly TextBox m_name;

        public NewFolderDialog(TreeView treeView, string directory)
            : base(Application.ProductName, 300, 90)
        {
            m_treeView = treeView;
            m_directory = directory;
            AddLabel(Path.GetFileName(directory));
            m_name = Add(new TextBox());
        }

        protected override void OnOk()
        {
            // Surrounding spaces are dropped; an empty or all-space name is refused and the dialog
            // stays open.
            string name = m_name.Text.Trim();
            if (name.Length == 0)
            {
                MessageBox.Show(this, Resources.NewFolderDialog_NameRequired, Application.ProductName);
                return;
            }
            string folder = Path.Combine(m_directory, name);
            // An existing folder of that name is refused rather than reused.
            if (Directory.Exists(folder))
            {
                MessageBox.Show(this, Resources.NewFolderDialog_DuplicateFolder, Application.ProductName);
                return;
            }
            Directory.CreateDirectory(folder);

            // When the tree holds no node for the directory, the folder is still created but the
            // tree is left as it is.
            TreeNode parent = TreeUI.FindTreeNodeByDirectory(m_treeView.Nodes, m_directory);
            if (parent != null)
            {
                // Reloading the node's child folders gives the new folder a node, which is then
                // found and selected.
                TreeUI.LoadNavTreeNodeFolders(parent);
                parent.Expand();
                m_treeView.SelectedNode = TreeUI.FindTreeNodeByDirectory(parent.Nodes, folder);
            }
            DialogResult = DialogResult.OK;
        }
    }
}
