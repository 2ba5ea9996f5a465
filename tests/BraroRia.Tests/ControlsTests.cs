/*
 * These tests exercise MoveFolderDialog on a temporary folder tree that is built fresh for each
 * test. The constructor creates Clients, which holds a.dsx and a nested folder containing b.dsx,
 * beside an empty Archive folder, and Dispose deletes the whole tree. FolderDialog loads the
 * navigation tree over that root and opens the dialog on a named folder. MoveOrCopyTo returns null
 * on success or a resource message when it refuses; the second test compares that message with the
 * text read through GetString.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DocuSign.BraroRia.Common;
using DocuSign.BraroRia.Controls;
using Xunit;

namespace BraroRia.Tests
{
    public class ControlsTests : IDisposable
    {
        /// <summary>
        /// The GUID suffix gives each instance its own folder, and xUnit creates one instance per
        /// test, so the tests never share files.
        /// </summary>
        private readonly string m_root = Path.Combine(Path.GetTempPath(), "BraroRiaControls" + Guid.NewGuid().ToString("N"));

        public ControlsTests()
        {
            Directory.CreateDirectory(Path.Combine(m_root, "Clients", "2024"));
            Directory.CreateDirectory(Path.Combine(m_root, "Archive"));
            File.WriteAllText(Path.Combine(m_root, "Clients", "a.dsx"), "a");
            File.WriteAllText(Path.Combine(m_root, "Clients", "2024", "b.dsx"), "b");
        }

        public void Dispose()
        {
            Directory.Delete(m_root, true);
        }

        private MoveFolderDialog FolderDialog(string folder, MoveFolderDialog.DialogModes mode)
        {
            TreeView tree = new TreeView();
            // The tree is rooted at m_root, so every folder the tests move or target lies inside
            // it.
            TreeNode root = TreeUI.LoadNavTreeNodes(tree.Nodes, NavigationTag.WorkspaceType.Envelope, "Drafts", m_root, true, ImageListImages.Drafts, true);
            return new MoveFolderDialog(tree, root, Path.Combine(m_root, folder), mode);
        }

        [Fact]
        public void MoveFolderDialogMovesAFolderWithItsFilesAndSubFolders()
        {
            using (MoveFolderDialog dialog = FolderDialog("Clients", MoveFolderDialog.DialogModes.Move))
            {
                // A null result means the move worked; the whole subtree, including the file in
                // the nested folder, must then sit under Archive/Clients.
                Assert.Null(dialog.MoveOrCopyTo(Path.Combine(m_root, "Archive")));
            }
            Assert.False(Directory.Exists(Path.Combine(m_root, "Clients")));
            Assert.Equal("a", File.ReadAllText(Path.Combine(m_root, "Archive", "Clients", "a.dsx")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(m_root, "Archive", "Clients", "2024", "b.dsx")));
        }

        [Fact]
        public void MoveFolderDialogRefusesToMoveAFolderIntoItsOwnSubFolder()
        {
            using (MoveFolderDialog dialog = FolderDialog("Clients", MoveFolderDialog.DialogModes.Move))
            {
                Assert.Equal(GetString("MoveDialog_CannotAddChildFolder"), dialog.MoveOrCopyTo(Path.Combine(m_root, "Clients", "2024")));
            }
            Assert.True(File.Exists(Path.Combine(m_root, "Clients", "2024", "b.dsx")));
        }

        private static string GetString(string name)
        {
            // The expected text is looked up by name in the controls assembly's resources, so the
            // test follows whatever that resource holds.
            return new System.Resources.ResourceManager("DocuSign.BraroRia.Controls.Properties.Resources", typeof(MoveFolderDialog).Assembly).GetString(name);
        }
    }
}
