/*
 * Tests of the Common library's file jobs, run against a fresh set of data folders per test:
 * envelope save and reload, bulk recipient CSV parsing and its errors, PDF word search with
 * anchored tab placement, template index matching, template merging, update config fallback and
 * send validation. xUnit builds a new CommonTests for each test and calls Dispose after it, so
 * every test gets its own TempDataFolders and root. The "Preferences" collection is shared with
 * ContactsTests, so xUnit runs none of these tests in parallel with each other while they change
 * the shared folder settings.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Threading;
using DocuSign.BraroRia.Common;
using DocuSign.BraroRia.Common.DocuSignApi;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using Xunit;
using Document = DocuSign.BraroRia.Common.Document;
using Envelope = DocuSign.BraroRia.Common.Envelope;
using Recipient = DocuSign.BraroRia.Common.Recipient;
using Resources = DocuSign.BraroRia.Common.Properties.Resources;
using Tab = DocuSign.BraroRia.Common.Tab;

namespace BraroRia.Tests
{
    /// <summary>
    /// DocuSign.BraroRia.Common's jobs on files in a temporary data folder (set in Preferences, i.e. the registry, as the
    /// Options dialog does; the previous folders are put back afterwards).
    /// </summary>
    [Collection("Preferences")]
    public class CommonTests : IDisposable
    {
        /// <summary>
        /// Created with the instance, so there is one per test; Dispose ends it once the test is
        /// over.
        /// </summary>
        private readonly TempDataFolders folders = new TempDataFolders();
        /// <summary>
        /// Cached from the folders so WriteFile and the tests put their own files beside the data
        /// folders.
        /// </summary>
        private readonly string root;

        public CommonTests()
        {
            root = folders.Root;
        }

        public void Dispose()
        {
            folders.Dispose();
        }

        /// <summary>A PDF with one page per text, each text drawn at (72, 100) from the top left.</summary>
        private static byte[] MakePdf(params string[] pageTexts)
        {
            // Each text becomes its own page, so the page count equals the argument count, and a
            // search on page i finds only the i-th text.
            PdfDocument pdf = new PdfDocument();
            foreach (string text in pageTexts)
            {
                // The graphics object is disposed before the next AddPage, so each page's drawing
                // is finished first.
                using (XGraphics g = XGraphics.FromPdfPage(pdf.AddPage()))
                    g.DrawString(text, new XFont("Arial", 12), XBrushes.Black, new XPoint(72, 100));
            }
            using (MemoryStream ms = new MemoryStream())
            {
                // False leaves the memory stream open for ToArray.
                pdf.Save(ms, false);
                return ms.ToArray();
            }
        }

        private string WriteFile(string name, string text)
        {
            // An existing file of the same name is overwritten; the full path is returned because
            // Parse takes a path.
            string path = Path.Combine(root, name);
            File.WriteAllText(path, text);
            return path;
        }

        private static Recipient NewRecipient(DocuSignFile parent, string name, string email, RecipientTypeCode type)
        {
            // The recipient is only bound to its parent here and not added to any collection; each
            // caller adds it itself.
            Recipient r = new Recipient(parent);
            r.Name = name;
            r.Email = email;
            r.RecipientType = type;
            return r;
        }

        [Fact]
        public void EnvelopeWithTwoDocumentsSavedAsDsxReadsBack()
        {
            Envelope envelope = new Envelope();
            envelope.Subject = "Round trip";
            Document one = envelope.Documents.Add("One", MakePdf("first"), 1);
            Document two = envelope.Documents.Add("Two", MakePdf("second"), 1);
            Recipient ann = NewRecipient(envelope, "Ann", "ann@example.com", RecipientTypeCode.Signer);
            Recipient bob = NewRecipient(envelope, "Bob", "bob@example.com", RecipientTypeCode.CarbonCopy);
            envelope.Recipients.Add(ann);
            envelope.Recipients.Add(bob);
            Tab sign = new Tab(envelope, one, ann.Id, TabTypeCode.SignHere, "SignHere", "Sign");
            sign.X = 100;
            sign.Y = 200;
            envelope.Tabs.Add(sign);
            Tab date = new Tab(envelope, two, ann.Id, TabTypeCode.DateSigned, "DateSigned", "Date");
            date.X = 50;
            date.Y = 60;
            envelope.Tabs.Add(date);

            // The file lands in DraftsFolder, named from the subject, which the next lines rely
            // on.
            envelope.SaveToDisk();
            FileInfo file = new FileInfo(Path.Combine(Preferences.DraftsFolder, "Round trip.dsx"));
            Assert.True(file.Exists);

            // Reading the file gives names, recipients and tabs; the PDF bytes only come with
            // LoadPdfBytes, which the byte checks below need.
            Envelope back = new Envelope(file);
            back.LoadPdfBytes();
            Assert.Equal("Round trip", back.Subject);
            // Sorted, so the test does not depend on the order in which documents are stored.
            Assert.Equal(new[] { "One", "Two" }, back.Documents.Select(d => d.Name).OrderBy(n => n));
            Assert.Equal(one.PdfBytes, back.Documents.Single(d => d.Name == "One").PdfBytes);
            Assert.Equal(new[] { "ann@example.com", "bob@example.com" }, back.Recipients.Select(r => r.Email).OrderBy(e => e));
            Assert.Equal(RecipientTypeCode.CarbonCopy, back.Recipients.Single(r => r.Name == "Bob").RecipientType);
            Tab signBack = back.Tabs.Single(t => t.TabType == TabTypeCode.SignHere);
            Assert.Equal("One", signBack.Document.Name);
            // RecipientId indexes the Recipients collection, which shows the tab's link to Ann
            // survived the save.
            Assert.Equal("Ann", back.Recipients[signBack.RecipientId].Name);
            Assert.Equal(new[] { 100, 200 }, new[] { signBack.X, signBack.Y });
            Assert.Equal("Two", back.Tabs.Single(t => t.TabType == TabTypeCode.DateSigned).Document.Name);

            // Saved again without its first document, before its bytes were read, the other keeps its own bytes.
            Envelope unread = new Envelope(file);
            unread.Tabs.Remove(unread.Tabs.Single(t => t.TabType == TabTypeCode.SignHere));
            unread.Documents.Remove(unread.Documents.Single(d => d.Name == "One"));
            unread.SaveToDisk();
            // A third reading shows what the second save actually wrote.
            Envelope last = new Envelope(file);
            last.LoadPdfBytes();
            // Compared with the bytes made at the start, not with anything read from disk.
            Assert.Equal(two.PdfBytes, last.Documents.Single().PdfBytes);
        }

        [Fact]
        public void BulkCsvIsParsedIntoEnvelopes()
        {
            // Envelope 1 gets two rows with recipient numbers 1 and 2, envelope 2 one row, so two
            // envelopes are expected.
            string csv = WriteFile("bulk.csv", "envelopenumber,recipientnumber,name,email,subject\r\n"
                + "1,1,Ann,ann@example.com,Hello\r\n1,2,Bob,bob@example.com,Hello\r\n2,1,Cy,cy@example.com,Other\r\n");
            BulkRecipientFile file = new BulkRecipientFile();
            BulkEnvelopesDataCollection list = new BulkEnvelopesDataCollection();

            // Zero means success; the failing cases below return other codes.
            Assert.Equal(0, file.Parse(csv, list));
            Assert.Equal(2, list.Count);
            Assert.Equal("Bob", list[0].GetBulkRecipient(2, 1).Name);
            Assert.Equal("Other", list[1].GetBulkRecipient(1, 3).BulkSubject);
            // The same call that found Bob in the first envelope finds nothing in the second,
            // which has only one row.
            Assert.Null(list[1].GetBulkRecipient(2, 1));
            // The summary counts envelopes by recipient count: one with two, one with one.
            Assert.Contains("1 envelope with 2 recipients", file.Summary);
            Assert.Contains("1 envelope with 1 recipient.", file.Summary);

            // "envelope field" is a valid header also without a number.
            string unnumbered = WriteFile("field.csv", "name,email,envelope field\r\nAnn,ann@example.com,x\r\n");
            Assert.Equal(0, file.Parse(unnumbered, new BulkEnvelopesDataCollection()));
        }

        [Fact]
        public void BulkCsvWithoutEmailColumnIsRefused()
        {
            string csv = WriteFile("noemail.csv", "name,note\r\nAnn,hi\r\n");
            BulkRecipientFile file = new BulkRecipientFile();
            BulkEnvelopesDataCollection list = new BulkEnvelopesDataCollection();

            // With no email column the file is refused outright, and nothing is added to the list.
            Assert.NotEqual(0, file.Parse(csv, list));
            Assert.Equal(Resources.BulkFile_ColumnEmailIsMandatory, file.ErrorString);
            Assert.Equal(0, list.Count);
        }

        [Theory]
        [InlineData("1,1,Ann,ann@example.com,Hello\r\n1,1,Bob,bob@example.com,Hello\r\n", "Bulk Recipient 1 is a duplicate bulk recipient in 1")]
        [InlineData("1,1,Ann,ann@example.com,Hello\r\n1,2,Bob,bob@example.com,Bye\r\n", "Subject and message must be the same")]
        public void BulkCsvRowsOfOneEnvelopeMustAgree(string rows, string error)
        {
            string csv = WriteFile("bad.csv", "envelopenumber,recipientnumber,name,email,subject\r\n" + rows);
            BulkRecipientFile file = new BulkRecipientFile();

            // Both kinds of disagreement give the same return code, 14; only the error text tells
            // them apart.
            Assert.Equal(14, file.Parse(csv, new BulkEnvelopesDataCollection()));
            // StartsWith, because more text follows the part being checked.
            Assert.StartsWith(error, file.ErrorString);
        }

        [Fact]
        public void PdfSearchFindsWordAndAnchoredTabIsPlacedByIt()
        {
            // On page one the word ends a long line, on page two it follows only "Again ", so its
            // X is smaller there; the text is drawn at x 72 with its baseline at 100 points from
            // the top.
            byte[] pdf = MakePdf("Please sign here: SIGNHERE", "Again SIGNHERE");
            List<PDFSearch.WordPositionWithPage> found = PDFSearch.FindWordPositions(pdf, "SIGNHERE");
            // PageIndex counts from zero, one hit per page.
            Assert.Equal(new[] { 0, 1 }, found.Select(w => w.PageIndex));
            Assert.InRange(found[0].Position.X, 150, 300);
            Assert.InRange(found[0].Position.Y, 80, 100);
            Assert.InRange(found[1].Position.X, 100, 150);

            Envelope envelope = new Envelope();
            Document doc = envelope.Documents.Add("anchors", pdf, 2);
            Recipient ann = NewRecipient(envelope, "Ann", "ann@example.com", RecipientTypeCode.Signer);
            envelope.Recipients.Add(ann);
            Tab root = new Tab(envelope, doc, ann.Id, TabTypeCode.SignHere, "SignHere", "Sign");
            root.AnchorTabString = "SIGNHERE";
            root.Anchored = true;
            envelope.Tabs.Add(root);

            // One tab is placed per hit, two here, and the tab used as the pattern is taken out of
            // the envelope.
            Assert.Equal(2, Tab.PlaceAnchoredTabs(root));
            Assert.DoesNotContain(root, envelope.Tabs);
            // PageNumber counts from one, so the hit on page index 0 lands on page 1.
            Tab first = envelope.Tabs.Single(t => t.PageNumber == 1);
            // The anchor point sits 10 points right of the word's right edge; the last argument
            // compares to zero decimal places.
            Assert.Equal(found[0].Position.Right + 10, first.AnchorPoint.X, 0);
            // X and Y are the anchor point minus the anchor offsets, truncated to int.
            Assert.Equal((int)(first.AnchorPoint.X - first.AnchorXOffset), first.X);
            Assert.Equal((int)(first.AnchorPoint.Y - first.AnchorYOffset), first.Y);
            Assert.Equal(2, envelope.Tabs.Single(t => t.PageNumber == 2).PageNumber);

            // A word found only outside the tab's page range leaves the tab where it was drawn.
            Tab outside = new Tab(envelope, doc, ann.Id, TabTypeCode.SignHere, "SignHere", "Sign");
            outside.AnchorTabString = "SIGNHERE";
            outside.Anchored = true;
            // Page 3 lies beyond the two-page PDF, so neither hit falls in range.
            outside.AnchoredTabPageRange.StartPage = 3;
            envelope.Tabs.Add(outside);
            // Zero placed, and, unlike the first tab, this one stays in the envelope.
            Assert.Equal(0, Tab.PlaceAnchoredTabs(outside));
            Assert.Contains(outside, envelope.Tabs);
        }

        [Fact]
        public void TemplateIndexMatchesPdfToTheTemplateMadeFromIt()
        {
            // Two PDFs with no words in common, so only one template should match the lease.
            string pdfPath = Path.Combine(root, "lease.pdf");
            File.WriteAllBytes(pdfPath, MakePdf("Lease agreement between the landlord and the tenant for the flat"));
            File.WriteAllBytes(Path.Combine(root, "other.pdf"), MakePdf("Quarterly report of sales figures"));
            foreach (string name in new[] { "lease", "other" })
            {
                Template template = new Template();
                template.Name = name;
                template.Documents.Add(new FileInfo(Path.Combine(root, name + ".pdf")), false);
                // Each template is saved into TemplatesFolder; the assertion expects the file
                // lease.dpd.
                template.SaveToDisk();
            }

            // The index file goes to the temporary root and is removed with it.
            using (TemplateIndex index = new TemplateIndex(Preferences.TemplatesFolder, Path.Combine(root, "index.tmp"), true))
            {
                // Polls Initialized for up to 100 times 100 ms, ten seconds, before searching.
                for (int i = 0; i < 100 && !index.Initialized; i++)
                    Thread.Sleep(100);
                List<TemplateRating> ratings = new List<TemplateRating>();
                index.FindMatches(File.ReadAllBytes(pdfPath), 50, 0, null, ratings);

                // Distinct, because one template file may appear in several ratings; only the
                // lease template may appear.
                Assert.Equal(new[] { Path.Combine(Preferences.TemplatesFolder, "lease.dpd") }, ratings.Select(r => r.Filename).Distinct());
            }
        }

        [Fact]
        public void MergedTemplateRecipientsOfOneRoleBecomeOne()
        {
            Template first = new Template();
            Document doc = first.Documents.Add("doc", MakePdf("text"), 1);
            // Ann has a name but no email; the matching recipient in the second template has an
            // email but no name.
            Recipient signer = NewRecipient(first, "Ann", "", RecipientTypeCode.Signer);
            signer.RoleName = "Signer 1";
            first.Recipients.Add(signer);
            // Tabs here go on the recipient, not on the template.
            signer.Tabs.Add(new Tab(signer, doc, signer.Id, TabTypeCode.SignHere, "SignHere", "Sign"));
            Template second = new Template();
            Recipient same = NewRecipient(second, "", "ann@example.com", RecipientTypeCode.Signer);
            same.RoleName = "Signer 1";
            second.Recipients.Add(same);
            same.Tabs.Add(new Tab(same, doc, same.Id, TabTypeCode.DateSigned, "DateSigned", "Date"));
            Recipient other = NewRecipient(second, "Bob", "bob@example.com", RecipientTypeCode.Signer);
            other.RoleName = "Signer 1";
            second.Recipients.Add(other);

            first.Merge(second);

            // Two recipients remain: Ann, now merged with the nameless one, and Bob.
            Assert.Equal(2, first.Recipients.Count);
            // The merged recipient keeps the first template's Id.
            Recipient merged = first.Recipients[signer.Id];
            Assert.Equal("ann@example.com", merged.Email);
            // The SignHere tab from the first template plus the DateSigned tab from the second.
            Assert.Equal(2, merged.Tabs.Count);
        }

        [Fact]
        public void TruncatedUpdateConfigFallsBackToTheDefaults()
        {
            // The XML breaks off inside UpdateUrl, so it cannot be read as written.
            string config = WriteFile("AutoUpdate.config", "<?xml version=\"1.0\"?><AutoUpdateConfig><UpdateUrl>http://loc");

            // Saving still succeeds despite the unreadable file.
            Assert.True(new AutoUpdater(config).SaveToDisk());
            // Read back after that save, the URL is empty, the default value.
            Assert.Equal("", new AutoUpdater(config).UpdateUrl);
        }

        [Fact]
        public void ValidationNamesTheRecipientWithoutEmail()
        {
            Envelope envelope = new Envelope();
            envelope.Recipients.Add(NewRecipient(envelope, "Ann", "", RecipientTypeCode.Signer));

            ICollection<Envelope.ValidationMessage> messages;
            // ReadyToSend hands back its messages through the out parameter; only the messages are
            // checked here.
            envelope.ReadyToSend(out messages);

            // The message is the resource text with the recipient's name filled in.
            Assert.Contains(messages, m => m.message == string.Format(Resources.ValidationMessage_RecipientWithNoEmail, "Ann"));
        }
    }
}
