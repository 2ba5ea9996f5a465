/*
 * Checks that an anchor tab saved in an envelope file is placed relative to its anchor word when
 * the envelope is loaded. The test builds a one-page PDF that shows "Signature: ________" and
 * embeds it as Base64 in an envelope file with one signer and one AnchorTab. It loads that file
 * through Envelope and Tagger, then finds the word with PDFSearch and compares the tab's position
 * with the word's rectangle. The Preferences collection keeps it from running in parallel with the
 * other tests of that collection.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using DocuSign.BraroRia.Common;
using DocuSign.BraroRia.Controls;
using System.Text;
using Xunit;
using Envelope = DocuSign.BraroRia.Common.Envelope;

namespace BraroRia.Tests
{
    [Collection("Preferences")]
    public class AnchorTabTests
    {
        /// <summary>A one-page PDF (Letter) whose page shows the given text operators in Helvetica.</summary>
        private static byte[] OnePagePdf(string content)
        {
            // Array entry i becomes object i+1. The catalog (1) points to the page tree (2), which
            // lists the page (3), whose contents (4) use the font (5) as F1. /Length is a
            // character count, which equals the byte count because the content is ASCII.
            string[] objects = { "<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                "<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream", "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>" };
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            StringBuilder xref = new StringBuilder("xref\n0 6\n0000000000 65535 f \n");
            for (int i = 0; i < objects.Length; i++)
            {
                // Each xref entry holds the byte offset where its object starts, so it is taken
                // before the object is appended; after the 9-character header "%PDF-1.4\n" the
                // first entry is 0000000009.
                xref.Append(pdf.Length.ToString("D10") + " 00000 n \n");
                pdf.Append((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
            }
            // startxref must give the offset of the xref keyword, which is where the text ends
            // after the last object.
            int start = pdf.Length;
            pdf.Append(xref).Append("trailer\n<< /Size 6 /Root 1 0 R >>\nstartxref\n" + start + "\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }

        [Fact]
        public void AnchoredTabOfASavedEnvelopeIsPlacedBesideItsWordWhenOpened()
        {
            byte[] bytes = OnePagePdf("BT /F1 12 Tf 72 500 Td (Signature: ________) Tj ET");
            string file = Path.Combine(Path.GetTempPath(), "Anchored" + Guid.NewGuid().ToString("N") + ".dsx");
            // One element a line, as the program writes its files.
            File.WriteAllText(file, ("<?xml version='1.0' encoding='UTF-8'?><Envelope xmlns='http://www.w3.org/2001/XMLSchema'>" +
                "<Documents><Document><ID>1</ID><Name>Lease</Name><NumPages>1</NumPages></Document></Documents>" +
                "<Recipients><Recipient><ID>1</ID><UserName>Carol Client</UserName><Email>carol@example.org</Email><Type>Signer</Type><RoutingOrder>1</RoutingOrder></Recipient></Recipients>" +
                "<Subject>Lease</Subject><Tabs><AnchorTab><DocumentID>1</DocumentID><RecipientID>1</RecipientID><Type>SignHere</Type>" +
                "<AnchorTabString>Signature</AnchorTabString><XOffset>-9</XOffset><YOffset>36</YOffset><Unit>Pixels</Unit></AnchorTab></Tabs>" +
                "<PDFBytes><Document id='1'>" + Convert.ToBase64String(bytes) + "</Document></PDFBytes></Envelope>").Replace("><", ">\n<"));
            try
            {
                Envelope envelope = new Envelope(new FileInfo(file));

                using (Tagger tagger = new Tagger())
                {
                    tagger.LoadEnvelope(envelope, false);
                    tagger.StopRenderingPages();
                }

                Rectangle word = PDFSearch.FindWordPositions(bytes, "Signature").Single().Position;
                DocuSign.BraroRia.Common.Tab tab = envelope.GetAllEnvelopeAndTemplateTabs().Single();
                // If the word ends at x=130 and spans y 280 to 292, the tab must be at (149, 250):
                // 10 past the right edge minus the file's XOffset of -9, and the YOffset of 36
                // above the word's middle (integer division of the height).
                Assert.Equal(new Point(word.Right + 10 + 9, word.Y + word.Height / 2 - 36), new Point(tab.X, tab.Y));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
