/*
 * This test runs the contact import dialog with its contacts read from an XML file that the
 * BRARORIA_OUTLOOK_CONTACTS environment variable names. Each test gets a fresh contacts folder
 * under a temporary root, set through Preferences.ContactsFolder. Dispose clears the variable,
 * restores the folder and deletes the root. After the OK click, every .vcf file in the folder is
 * read back with Contact and compared with the source entries.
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
    /// <summary>File > Import contacts from Outlook, with the Outlook stand-in reading its contacts from a file.</summary>
    [Collection("Preferences")]
    public class ImportOutlookContactsTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "BraroRiaOutlook" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// This field initializer captures the old folder before the constructor changes it.
        /// </summary>
        private readonly string oldContactsFolder = Preferences.ContactsFolder;

        public ImportOutlookContactsTests()
        {
            Preferences.ContactsFolder = Path.Combine(root, "Contacts");
            Directory.CreateDirectory(Preferences.ContactsFolder);
        }

        public void Dispose()
        {
            // Environment variables are process-wide, so clearing this one keeps later tests in
            // the same run from reading the deleted file.
            Environment.SetEnvironmentVariable("BRARORIA_OUTLOOK_CONTACTS", null);
            Preferences.ContactsFolder = oldContactsFolder;
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        [Fact]
        public void TwoOutlookContactsAreImportedAsVcfFilesThatContactReadsBack()
        {
            string file = Path.Combine(root, "outlook.xml");
            // The two entries differ on purpose: the first has a company and a job title, and the
            // second has a middle name with no company.
            File.WriteAllText(file, "<Contacts>"
                + "<Contact FirstName='Ann' LastName='Lee' Email1Address='ann@example.com' CompanyName='Lee Ltd' JobTitle='Owner' />"
                + "<Contact FirstName='Bob' MiddleName='J' LastName='Stone' Email1Address='bob@example.org' />"
                + "</Contacts>");
            // The variable is set before the dialog is created, because the dialog reads its
            // contacts from this file.
            Environment.SetEnvironmentVariable("BRARORIA_OUTLOOK_CONTACTS", file);

            using (ImportOutlookContactsDialog dialog = new ImportOutlookContactsDialog())
            {
                dialog.Show();
                ((Button)dialog.Controls.Find("btnOK", true).Single()).PerformClick();
            }

            // Sorting by last name puts the two contacts in a fixed order, because the directory
            // listing order is not fixed, so the index-based asserts below stay stable.
            Contact[] contacts = Directory.GetFiles(Preferences.ContactsFolder, "*.vcf").Select(f => new Contact(new FileInfo(f))).OrderBy(c => c.NameLast).ToArray();
            Assert.Equal(2, contacts.Length);
            // Name is expected to join the first, middle and last names with single spaces, so the
            // second entry's middle name "J" sits between its first and last names.
            Assert.Equal(new[] { "Ann Lee", "Bob J Stone" }, contacts.Select(c => c.Name));
            Assert.Equal(new[] { "ann@example.com", "bob@example.org" }, contacts.Select(c => c.Email));
            // Company and Title come from the CompanyName and JobTitle attributes, which only the
            // first entry has.
            Assert.Equal("Lee Ltd", contacts[0].Company);
            Assert.Equal("Owner", contacts[0].Title);
        }
    }
}
