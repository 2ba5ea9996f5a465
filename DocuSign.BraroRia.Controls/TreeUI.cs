using System;
using System.IO;
using System.Windows.Forms;
using DocuSign.BraroRia.Common;

namespace DocuSign.BraroRia.Controls
{
    /// <summary>
    /// Builds the navigation tree: one node per workspace, carrying a NavigationTag, and below a
    /// node that allows folders one node per sub-folder on disk.
    /// </summary>
    public static class TreeUI
    {
        public static TreeNode LoadNavTreeNodes(TreeNodeCollection nodes, NavigationTag.WorkspaceType workspace, string text,
            string dir, bool allowFolders, ImageListImages image, bool allowEdit)
        {
            TreeNode node = new TreeNode(text, (int)image, (int)image);
            // The workspace nodes themselves are never moved or copied.
            node.Tag = new NavigationTag(workspace, text, allowFolders, dir, allowEdit, false);
            nodes.Add(node);
            if (allowFolders)
                LoadNavTreeNodeFolders(node);
            return node;
        }

        /// <summary>
        /// Reloads the folder nodes under this node (and, for a node without a folder of its own,
        /// under its children) from disk.
        /// </summary>
        public static void LoadNavTreeNodeFolders(TreeNode node)
        {
            NavigationTag tag = node.Tag as NavigationTag;
            if (tag == null || !tag.allowFolders || string.IsNullOrEmpty(tag.directory))
            {
                foreach (TreeNode child in node.Nodes)
                    LoadNavTreeNodeFolders(child);
                return;
            }

            for (int i = node.Nodes.Count - 1; i >= 0; i--)
            {
                NavigationTag childTag = node.Nodes[i].Tag as NavigationTag;
                if (childTag != null && childTag.allowCopyOrMove)
                    node.Nodes.RemoveAt(i);
            }
            if (!Directory.Exists(tag.directory))
                return;
            foreach (string subdir in Directory.GetDirectories(tag.directory))
            {
                // The templates kept from the server have a node of their own.
                if (string.Equals(subdir, Preferences.TemporaryWebTemplatesFolder, StringComparison.OrdinalIgnoreCase))
                    continue;
                string name = Path.GetFileName(subdir);
                TreeNode folder = new TreeNode(name, (int)ImageListImages.Folder, (int)ImageListImages.Folder);
                folder.Tag = new NavigationTag(tag.workspace, name, true, subdir, true, true);
                node.Nodes.Add(folder);
                LoadNavTreeNodeFolders(folder);
            }
        }

        public static TreeNode FindTreeNodeByDirectory(TreeNodeCollection nodes, string directory)
        {
            foreach (TreeNode node in nodes)
            {
                NavigationTag tag = node.Tag as NavigationTag;
                if (tag != null && !string.IsNullOrEmpty(tag.directory) &&
                    string.Equals(Path.GetFullPath(tag.directory).TrimEnd(Path.DirectorySeparatorChar),
                        Path.GetFullPath(directory).TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
                    return node;
                TreeNode found = FindTreeNodeByDirectory(node.Nodes, directory);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
