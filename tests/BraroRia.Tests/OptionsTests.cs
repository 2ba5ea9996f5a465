/*
 * This test checks that saving the options dialog with a changed envelopes folder stores the new
 * folder and creates the drafts and outbox folders below it. It reaches the dialog's private
 * m_folders text boxes and its Save method through reflection. The finally block restores the
 * envelopes folder, the e-mail and the API host, then deletes the temporary root.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DocuSign.BraroRia;
using DocuSign.BraroRia.Common;
using Xunit;

namespace BraroRia.Tests
{
    [Collection("Preferences")]
    public class OptionsTests
    {
        [Fact]
        public void OkSavesAChangedDataFolderAndCreatesTheFoldersBelowIt()
        {
            string root = Path.Combine(Path.GetTempPath(), "OptionsTests-" + Guid.NewGuid().ToString("N"));
            string envelopes = Preferences.EnvelopesFolder, email = Preferences.UserEmail ?? string.Empty, apiHost = Preferences.ApiHost;
            // Without an e-mail OK checks no credentials (that check shows a dialog).
            Preferences.UserEmail = string.Empty;
            try
            {
                using (OptionsDialog dialog = new OptionsDialog())
                {
                    // Index 0 is the envelopes folder box, as the assertion on EnvelopesFolder
                    // below shows.
                    TextBox[] folders = (TextBox[])typeof(OptionsDialog).GetField("m_folders", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                    folders[0].Text = Path.Combine(root, "Envelopes");

                    // Save is invoked directly instead of through a button click; any exception it
                    // throws arrives wrapped in a TargetInvocationException.
                    typeof(OptionsDialog).GetMethod("Save", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, null);

                    Assert.Equal(DialogResult.OK, dialog.DialogResult);
                    // FolderChanged reports that the saved folder differs from the folder the
                    // dialog opened with.
                    Assert.True(dialog.FolderChanged);
                }
                Assert.Equal(Path.Combine(root, "Envelopes"), Preferences.EnvelopesFolder);
                Assert.True(Directory.Exists(Preferences.DraftsFolder));
                Assert.True(Directory.Exists(Preferences.OutboxFolder));
            }
            finally
            {
                Preferences.EnvelopesFolder = envelopes;
                Preferences.UserEmail = email;
                // ApiHost is restored as well, so any change Save makes to it does not carry over
                // into other tests.
                Preferences.ApiHost = apiHost;
                if (Directory.Exists(root))
                    Directory.Delete(root, true);
            }
        }
    }
}
