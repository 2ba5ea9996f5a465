/*
 * These tests cover the workspace managers, which list a folder or the server's address book in a
 * DataGridView and delete the selected rows. The constructor redirects the envelopes and
 * deleted-items folders into a fresh temporary root and creates the drafts and outbox folders
 * beneath it. Dispose restores both preferences and removes the root. Grid and SelectAll find a
 * manager's single grid and select every row, so Delete acts on all of them. SaveEnvelope writes
 * an envelope file straight into a given folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DocuSign.BraroRia.Common;
using DocuSign.BraroRia.Controls;
using Xunit;

namespace BraroRia.Tests
{
    /// <summary>
    /// The workspace managers over folders the test fills; the data folders point into a
    /// temporary folder for the test and are restored afterwards.
    /// </summary>
    [Collection("Preferences")]
    public class ManagersTests : IDisposable
    {
        private readonly string m_root = Path.Combine(Path.GetTempPath(), "ManagersTests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body, so these capture the original
        /// folders before they are redirected.
        /// </summary>
        private readonly string m_envelopesFolder = Preferences.EnvelopesFolder;
        private readonly string m_deletedItemsFolder = Preferences.DeletedItemsFolder;

        public ManagersTests()
        {
            Preferences.EnvelopesFolder = Path.Combine(m_root, "Envelopes");
            Preferences.DeletedItemsFolder = Path.Combine(m_root, "Deleted Items");
            // DraftsFolder and OutboxFolder are read after EnvelopesFolder changes, so they are
            // expected to resolve under the temporary Envelopes folder, and they are created there
            // for the tests to save into.
            Directory.CreateDirectory(Preferences.DraftsFolder);
            Directory.CreateDirectory(Preferences.OutboxFolder);
            Directory.CreateDirectory(Preferences.DeletedItemsFolder);
        }

        public void Dispose()
        {
            Preferences.EnvelopesFolder = m_envelopesFolder;
            Preferences.DeletedItemsFolder = m_deletedItemsFolder;
            Directory.Delete(m_root, true);
        }

        private static DataGridView Grid(Control manager)
        {
            // Single throws unless the manager has exactly one DataGridView among its direct child
            // controls.
            return manager.Controls.OfType<DataGridView>().Single();
        }

        private static void SelectAll(Control manager)
        {
            foreach (DataGridViewRow row in Grid(manager).Rows)
                row.Selected = true;
        }

        private static void SaveEnvelope(string subject, string folder)
        {
            Envelope envelope = new Envelope();
            envelope.Subject = subject;
            envelope.Directory = folder;
            // The envelope is saved into its Directory, and the asserts below expect the file to
            // be named from the subject plus .dsx.
            envelope.InternalSaveToDisk();
        }

        [Fact]
        public void LoadDataListsTheFolderAndDeleteMovesToDeletedItems()
        {
            SaveEnvelope("Lease", Preferences.DraftsFolder);
            SaveEnvelope("Offer", Preferences.DraftsFolder);
            // A file that is not an envelope lets the test check that EnvelopeManager lists only
            // envelopes and that Delete leaves other files in place.
            File.WriteAllText(Path.Combine(Preferences.DraftsFolder, "notes.txt"), "not an envelope");
            EnvelopeManager manager = new EnvelopeManager();

            manager.LoadData(Preferences.DraftsFolder);

            // The names are sorted because the grid's row order is not asserted.
            Assert.Equal(new[] { "Lease", "Offer" },
                Grid(manager).Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["ColName"].Value).OrderBy(s => s));
            SelectAll(manager);
            Assert.Equal(2, manager.SelectedItems.Count);

            // Delete is expected to move both envelope files to Deleted Items, leave notes.txt in
            // Drafts and empty the grid.
            manager.Delete();

            Assert.Equal(new[] { "notes.txt" }, Directory.GetFiles(Preferences.DraftsFolder).Select(Path.GetFileName));
            Assert.Equal(new[] { "Lease.dsx", "Offer.dsx" },
                Directory.GetFiles(Preferences.DeletedItemsFolder).Select(Path.GetFileName).OrderBy(s => s));
            Assert.Equal(0, Grid(manager).Rows.Count);
        }

        [Fact]
        public void EnvelopesInTheOutboxCannotBeOpened()
        {
            SaveEnvelope("Queued", Preferences.OutboxFolder);
            EnvelopeManager manager = new EnvelopeManager();

            manager.LoadData(Preferences.OutboxFolder);
            Assert.Equal(1, Grid(manager).Rows.Count);
            // CanOpen depends on the folder loaded last: it is false for the Outbox and true again
            // after Drafts is loaded.
            Assert.False(manager.CanOpen);

            manager.LoadData(Preferences.DraftsFolder);
            Assert.True(manager.CanOpen);
        }

        [Fact]
        public void DeletingInDeletedItemsRemovesTheFiles()
        {
            SaveEnvelope("Old", Preferences.DeletedItemsFolder);
            File.WriteAllText(Path.Combine(Preferences.DeletedItemsFolder, "other.txt"), "any kind of file");
            DocuSignFileManager manager = new DocuSignFileManager();

            manager.LoadData(Preferences.DeletedItemsFolder);
            // Unlike EnvelopeManager, DocuSignFileManager is expected to list files of any kind,
            // so both the envelope and other.txt give rows.
            Assert.Equal(2, Grid(manager).Rows.Count);
            Assert.Contains(Grid(manager).Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["ColName"].Value == "Old");
            SelectAll(manager);

            // Deleting inside Deleted Items removes the files outright instead of moving them.
            manager.Delete();

            Assert.Empty(Directory.GetFiles(Preferences.DeletedItemsFolder));
            Assert.Equal(0, Grid(manager).Rows.Count);
        }

        [Fact]
        public void ServerContactsComeFromTheAddressBookAndAreDeletedThere()
        {
            // The current credentials are saved here and written back in the finally block below.
            string[] credentials = { Preferences.ApiUserId ?? string.Empty, Preferences.ApiPassword, Preferences.ApiAccountId ?? string.Empty };
            // ServerTests starts the stand-in server with Ann's account and points the program at it.
            using (new ServerTests())
            {
                try
                {
                    // These ids match ServerTests' AccountId and UserId, which are private
                    // constants that this class cannot read.
                    Preferences.ApiUserId = "0a1b2c3d-4e5f-4a6b-8c7d-8e9f0a1b2c3d";
                    Preferences.ApiPassword = "pw";
                    Preferences.ApiAccountId = "6f1c2d3e-4a5b-4c6d-8e7f-90a1b2c3d4e5";
                    Contact carol = new Contact();
                    carol.Name = "Carol Client";
                    carol.Email = "carol@example.org";
                    // This stores the contact in the server's address book before the manager
                    // loads anything.
                    Assert.True(Contact.UpdateAddressBookItems(new[] { carol }));
                    ContactManager manager = new ContactManager();

                    // For ContactManager the folder argument is empty, because its rows are
                    // expected to come from the server.
                    manager.LoadData(string.Empty);

                    DataGridViewRow row = Grid(manager).Rows.Cast<DataGridViewRow>().Single();
                    Assert.Equal("carol@example.org", row.Cells["ColEmail"].Value);
                    // The first-name column is expected to hold the first word of the full Name
                    // set above.
                    Assert.Equal("Carol", row.Cells["ColFirstName"].Value);
                    SelectAll(manager);

                    manager.Delete();

                    Assert.Equal(0, Grid(manager).Rows.Count);
                    // After Delete, the server's address book must also be empty, not only the
                    // grid.
                    Assert.Empty(Contact.GetServerContactsAsBraroRiaContacts());
                }
                finally
                {
                    Preferences.ApiUserId = credentials[0];
                    Preferences.ApiPassword = credentials[1];
                    Preferences.ApiAccountId = credentials[2];
                }
            }
        }
    }
}
