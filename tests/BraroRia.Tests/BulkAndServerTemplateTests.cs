/*
 * Two tests run against the server process that ServerTests starts, and they reach its root
 * folder, account and user ids and OnePagePdf helper through the partial class. The first writes a
 * two-row CSV and marks a signer as a bulk recipient. It checks that the envelope is ready, sends
 * one envelope per entry of BulkRecipientEnvelopesList by index, and reads the server's stored
 * envelope files back with XmlSerializer to compare recipient emails. The second saves a template
 * to disk twice, uploads its file, pulls the server's templates into a subfolder and reopens the
 * synced copy to compare id, role name and tab type.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using DocuSign.BraroRia.Common;
using DocuSign.BraroRia.Common.DocuSignApi;
using Xunit;
using Envelope = DocuSign.BraroRia.Common.Envelope;
using Recipient = DocuSign.BraroRia.Common.Recipient;
using Tab = DocuSign.BraroRia.Common.Tab;

namespace BraroRia.Tests
{
    /// <summary>
    /// Bulk sending and server templates against the stand-in server of ServerTests.
    /// </summary>
    public partial class ServerTests
    {
        [Fact]
        public void BulkRecipientFromCsvSendsOneEnvelopePerRow()
        {
            string csv = Path.Combine(root, "people.csv");
            // The file has a header row and two data rows separated by CRLF, so the test expects
            // two envelopes, one per data row.
            File.WriteAllText(csv, "Name,Email\r\nCarol Client,carol@example.org\r\nDave Dealer,dave@example.org\r\n");
            Envelope envelope = new Envelope();
            envelope.Subject = "Bulk letter";
            DocuSign.BraroRia.Common.Document document = envelope.Documents.Add("Letter", OnePagePdf(), 1);
            Recipient bulk = new Recipient(envelope);
            bulk.RecipientType = RecipientTypeCode.Signer;
            bulk.BulkRecipient = true;
            envelope.Recipients.Add(bulk);
            envelope.Tabs.Add(new Tab(envelope, document, bulk.Id, TabTypeCode.SignHere, "SignHere", "Sign"));
            // ReadyToSend and BulkRecipientEnvelopesList below are read with this file name
            // already set.
            envelope.BulkRecipientFilename = csv;

            ICollection<Envelope.ValidationMessage> messages;
            // The validation messages are joined into the assertion text, so a failed readiness
            // check shows its reasons.
            Assert.True(envelope.ReadyToSend(out messages), string.Join("; ", messages.Select(m => m.message)));
            Envelope.UserInfo user = new Envelope.UserInfo(UserId, "pw", AccountId, null, null);
            // Each entry is sent by its position in the list; with two rows that is index 0 and
            // then index 1.
            for (uint i = 0; i < envelope.BulkRecipientEnvelopesList.Count; i++)
                Assert.True(envelope.SendOneBulkEnvelope(user, i).Ok);

            XmlSerializer serializer = new XmlSerializer(typeof(DocuSign.BraroRia.Common.DocuSignApi.Envelope));
            List<string> emails = new List<string>();
            // Each stored file is read as the API envelope type, and Single throws unless it holds
            // exactly one recipient.
            foreach (string stored in Directory.GetFiles(Path.Combine(root, "server", "envelopes")))
                using (Stream file = File.OpenRead(stored))
                    emails.Add(((DocuSign.BraroRia.Common.DocuSignApi.Envelope)serializer.Deserialize(file)).Recipients.Single().Email);
            // Sorting the emails makes the comparison independent of the order in which the
            // directory lists files.
            Assert.Equal(new[] { "carol@example.org", "dave@example.org" }, emails.OrderBy(e => e));
        }

        [Fact]
        public void TemplateSavedTwiceKeepsItsFileAndComesBackFromTheServer()
        {
            string local = Path.Combine(root, "Templates");
            Directory.CreateDirectory(local);
            Template template = new Template();
            template.Name = "Lease";
            template.Directory = local;
            DocuSign.BraroRia.Common.Document document = template.Documents.Add("lease", OnePagePdf(), 1);
            Recipient tenant = new Recipient(template);
            tenant.RoleName = "Tenant";
            tenant.RecipientType = RecipientTypeCode.Signer;
            template.Recipients.Add(tenant);
            tenant.Tabs.Add(new Tab(tenant, document, tenant.Id, TabTypeCode.SignHere, "SignHere", "Sign"));
            template.SaveToDisk(false);
            template.Description = "edited";
            template.SaveToDisk(false);
            // Two saves must leave a single file, named from the template Name plus the .dpd
            // extension, so a second save overwrites the first file rather than adding one.
            Assert.Equal(new[] { "Lease.dpd" }, Directory.GetFiles(local).Select(Path.GetFileName));

            Assert.True(Template.Web.UploadServerTemplate(new FileInfo(Path.Combine(local, "Lease.dpd")), false, UserId, "pw", AccountId));
            // Server templates are written as local templates into a "Templates on Web" subfolder,
            // and Single below expects exactly the one that was uploaded.
            Template[] synced = Template.Web.SaveServerTemplatesAsBraroRiaTemplates(UserId, "pw", AccountId, Path.Combine(local, "Templates on Web"));

            Template fromServer = new Template(new FileInfo(Path.Combine(synced.Single().Directory, synced.Single().FileName)));
            // The id must survive the upload and download round trip unchanged.
            Assert.Equal(template.Id, fromServer.Id);
            Assert.Equal("Tenant", fromServer.Recipients.Cast<Recipient>().Single().RoleName);
            Assert.Equal(TabTypeCode.SignHere, fromServer.Recipients.Cast<Recipient>().Single().Tabs.Cast<Tab>().Single().TabType);
        }
    }
}
