/*
 * Tests that contacts are made from a sent envelope only for recipients whose email is not already
 * among the contacts. The constructor points EnvelopesFolder and ContactsFolder into a GUID-named
 * temporary folder and creates the folders through VerifyEverythingCreated; Dispose puts back the
 * earlier paths and deletes the folder. The test fills the contacts folder, moves a saved envelope
 * into SentItemsFolder, then lets a ContactCreator process it against the global contact list.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using DocuSign.BraroRia.Common;
using DocuSign.BraroRia.Common.DocuSignApi;
using Xunit;
using Envelope = DocuSign.BraroRia.Common.Envelope;
using Recipient = DocuSign.BraroRia.Common.Recipient;

namespace BraroRia.Tests
{
    /// <summary>Contacts made from sent items (the post-processing worker's ContactCreator).</summary>
    [Collection("Preferences")]
    public class ContactsTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "BraroRiaContacts" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Read when the instance is made, before the constructor changes the settings, so Dispose
        /// can restore them.
        /// </summary>
        private readonly string[] oldFolders = { Preferences.EnvelopesFolder, Preferences.ContactsFolder };

        public ContactsTests()
        {
            Preferences.EnvelopesFolder = Path.Combine(root, "Envelopes");
            Preferences.ContactsFolder = Path.Combine(root, "Contacts");
            // Any problems reported are not checked.
            StringCollection problems;
            Preferences.VerifyEverythingCreated(out problems);
        }

        public void Dispose()
        {
            Preferences.EnvelopesFolder = oldFolders[0];
            Preferences.ContactsFolder = oldFolders[1];
            // An IOException while deleting is ignored so cleanup cannot fail the test.
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        [Fact]
        public void SentEnvelopeMakesAVerifiedContactOnlyForARecipientNotYetInTheContacts()
        {
            Contact old = new Contact();
            old.NameFirst = "Olga";
            old.NameLast = "Old";
            old.Email = "olga@example.org";
            old.SaveToDisk();
            // A new contact with no folder of its own goes to the Contacts folder beside one of the same name, not over it.
            Contact twin = new Contact();
            twin.Directory = string.Empty;
            twin.NameFirst = "Olga";
            twin.NameLast = "Old";
            twin.Email = "olga.twin@example.org";
            twin.SaveToDisk();
            // Two files show the twin got its own file name instead of replacing Olga's.
            Assert.Equal(2, Directory.GetFiles(Preferences.ContactsFolder, "*.vcf").Length);
            // Only Olga stays on disk as the contact already known.
            File.Delete(Path.Combine(twin.Directory, twin.FileName));

            Envelope envelope = new Envelope();
            envelope.Subject = "Sent";
            foreach (string[] nameEmail in new[] { new[] { "Olga Old", "olga@example.org" }, new[] { "Nina New", "nina@example.net" } })
            {
                Recipient r = new Recipient(envelope);
                r.Name = nameEmail[0];
                r.Email = nameEmail[1];
                r.RecipientType = RecipientTypeCode.Signer;
                envelope.Recipients.Add(r);
            }
            envelope.SaveToDisk();
            // Moved from drafts to sent items, since the creator reads SentItemsFolder.
            File.Move(Path.Combine(Preferences.DraftsFolder, "Sent.dsx"), Path.Combine(Preferences.SentItemsFolder, "Sent.dsx"));

            Contact.GlobalContactList.LoadData(Preferences.ContactsFolder, "*.vcf");
            ContactCreator creator = new ContactCreator(Preferences.SentItemsFolder, Contact.GlobalContactList, DateTime.MinValue);
            // Olga's email is already a contact, so only Nina is created.
            Assert.Equal(new[] { "nina@example.net" }, creator.ProcessNext().Select(c => c.Email));
            // The second call finds nothing left to process.
            Assert.Empty(creator.ProcessNext());

            Contact[] contacts = Directory.GetFiles(Preferences.ContactsFolder, "*.vcf").Select(f => new Contact(new FileInfo(f))).OrderBy(c => c.NameLast).ToArray();
            Assert.Equal(new[] { "Nina New", "Olga Old" }, contacts.Select(c => c.Name));
            // Sorted by last name, New before Old: the new contact is marked verified, the one
            // saved by hand is not.
            Assert.Equal(new[] { true, false }, contacts.Select(c => c.Verified));
        }
    }
}
