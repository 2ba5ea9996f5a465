/*
 * These tests drive the Tagger inside a shown host form, on data folders redirected by
 * TempDataFolders, through adding PDFs, a recipient and a tab, saving and sending. The Collection
 * attribute puts them with the other Preferences tests, which xunit runs one at a time, since the
 * folder settings are process-wide. Each test arms WhenModalShown before the call that opens a
 * dialog, because that call blocks in the dialog's modal loop until it is answered. Results are
 * checked on disk, by reloading the saved .dsx or by listing folders. One test reaches
 * EnvelopeEditor's private fields and its Menu_Click handler through reflection.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DocuSign.BraroRia.Common;
using DocuSign.BraroRia.Common.DocuSignApi;
using DocuSign.BraroRia.Controls;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using Xunit;
using Envelope = DocuSign.BraroRia.Common.Envelope;
using Tab = DocuSign.BraroRia.Common.Tab;
using Template = DocuSign.BraroRia.Common.Template;

namespace BraroRia.Tests
{
    /// <summary>
    /// The tagger as the envelope editor uses it, on a temporary data folder. Dialogs the tagger
    /// opens are answered by a timer that runs inside their modal loop.
    /// </summary>
    [Collection("Preferences")]
    public class TaggerTests : IDisposable
    {
        /// <summary>
        /// xunit creates a new instance for each test, so every test gets its own temporary root
        /// and restores the folders when it ends.
        /// </summary>
        private readonly TempDataFolders folders = new TempDataFolders();
        private readonly string root;
        private readonly Form host = new Form();
        private readonly Tagger tagger = new Tagger();

        /// <summary>
        /// The tagger fills a 1000 by 700 client area, and the host is shown before any test body
        /// runs, so the tagger is live when a test starts.
        /// </summary>
        public TaggerTests()
        {
            root = folders.Root;
            host.ClientSize = new Size(1000, 700);
            tagger.Dock = DockStyle.Fill;
            host.Controls.Add(tagger);
            host.Show();
        }

        public void Dispose()
        {
            // The form is disposed first; disposing folders then restores the old Preferences
            // values and deletes the temporary root.
            host.Dispose();
            folders.Dispose();
        }

        /// <summary>
        /// Each page carries "Page n" at (72, 100) points, so pages = 2 gives a two-page PDF, saved
        /// under root with the given name. "Arial" resolves through the DejaVu resolver that
        /// TempDataFolders installs.
        /// </summary>
        private string MakePdfFile(string name, int pages)
        {
            PdfDocument pdf = new PdfDocument();
            for (int i = 1; i <= pages; i++)
            {
                using (XGraphics g = XGraphics.FromPdfPage(pdf.AddPage()))
                    g.DrawString("Page " + i, new XFont("Arial", 12), XBrushes.Black, new XPoint(72, 100));
            }
            string path = Path.Combine(root, name);
            pdf.Save(path);
            return path;
        }

        /// <summary>Acts on the first modal form that opens, from inside its modal loop.</summary>
        private static void WhenModalShown(Action<Form> act)
        {
            // This is the WinForms timer, whose ticks come from the message loop, including a
            // modal dialog's loop. It therefore fires every 50 ms while ShowDialog blocks the test
            // thread.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // The first open form that is both modal and visible is taken; while none exists,
                // each tick simply polls again.
                Form shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                if (shown != null)
                {
                    // Stopping and disposing before act makes the action run only once, even if it
                    // is slow or opens another modal form.
                    timer.Stop();
                    timer.Dispose();
                    act(shown);
                }
            };
            timer.Start();
        }

        /// <summary>The texts a form shows: its controls' and those it keeps to paint itself.</summary>
        private static string ShownText(Form form)
        {
            // Only direct child controls are read, not nested ones. The private string fields of
            // the form's own runtime type are added as well, and a null field contributes an empty
            // line.
            string text = form.Text + "\n" + string.Join("\n", form.Controls.Cast<Control>().Select(c => c.Text));
            foreach (FieldInfo field in form.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => f.FieldType == typeof(string)))
                text += "\n" + field.GetValue(form);
            return text;
        }

        [Fact]
        public void PdfRecipientAndTabPlacedOnPageOneAreSavedInTheDsx()
        {
            Envelope envelope = new Envelope();
            envelope.Subject = "Tagged";
            envelope.Directory = Preferences.DraftsFolder;
            tagger.LoadEnvelope(envelope, false);
            tagger.ZoomLevel = ZoomLevels.Zoom100;
            tagger.AddDocuments(new[] { MakePdfFile("Contract.pdf", 2) });

            // This is armed before AddRecipient, which opens the recipient dialog; Find with true
            // searches nested controls, and [0] throws if no control has that name.
            WhenModalShown(dialog =>
            {
                dialog.Controls.Find("txtName", true)[0].Text = "Ann Lee";
                dialog.Controls.Find("txtEmail", true)[0].Text = "ann@example.com";
                dialog.AcceptButton.PerformClick();
            });
            tagger.AddRecipient();

            // Choose the signature in the palette, then click page 1 at (100, 200).
            PagesView pages = (PagesView)tagger.Controls.Find("pagesViewMain", true)[0];
            TreeView palette = (TreeView)tagger.Controls.Find("tvTabs", true)[0];
            // The palette's first node is expected to hold the signature tab, as the SignHere
            // assertion below confirms.
            pages.AddingTab = (Tab)palette.Nodes[0].Tag;
            PageView page1 = pages.PageViews[0];
            // OnMouseDown is protected on Control, so it is invoked through reflection. The click
            // is page point (100, 200) scaled by the page's zoom: at a zoom of 1.5 it would be
            // (150, 300), and the saved tab must come back as 100, 200.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(page1, new object[] { new MouseEventArgs(MouseButtons.Left, 1, (int)(100 * page1.Zoom), (int)(200 * page1.Zoom), 0) });
            Assert.True(tagger.SaveData());

            // The file name is taken to be the subject plus .dsx. LoadPdfBytes is called before
            // the document's pages are read.
            Envelope back = new Envelope(new FileInfo(Path.Combine(Preferences.DraftsFolder, "Tagged.dsx")));
            back.LoadPdfBytes();
            Assert.Equal("Contract", back.Documents.Single().Name);
            Assert.Equal(2, back.Documents.Single().Pages);
            DocuSign.BraroRia.Common.Recipient ann = back.Recipients.Single();
            Assert.Equal(new[] { "Ann Lee", "ann@example.com" }, new[] { ann.Name, ann.Email });
            Tab sign = back.Tabs.Single();
            Assert.Equal(TabTypeCode.SignHere, sign.TabType);
            Assert.Equal(ann.Id, sign.RecipientId);
            Assert.Equal("Contract", sign.Document.Name);
            Assert.Equal(new[] { 1, 100, 200 }, new[] { sign.PageNumber, sign.X, sign.Y });
        }

        [Fact]
        public void SaveWithABlankNameShowsTheNameMessageAndWritesNoFile()
        {
            Envelope envelope = new Envelope();
            envelope.Directory = Preferences.DraftsFolder;
            tagger.LoadEnvelope(envelope, false);
            tagger.AddDocuments(new[] { MakePdfFile("Unnamed.pdf", 1) });
            string shown = null;
            // The message is captured and closed from inside its modal loop; otherwise SaveData
            // would not return.
            WhenModalShown(message => { shown = ShownText(message); message.Close(); });
            Assert.False(tagger.SaveData());
            Assert.Contains("An envelope name is required.", shown);
            // The rejected save must leave nothing at all in the drafts folder.
            Assert.Empty(Directory.GetFiles(Preferences.DraftsFolder));

            Template template = new Template();
            // A name made only of a space must be rejected the same way as an absent subject.
            template.Name = " ";
            template.Directory = Preferences.TemplatesFolder;
            tagger.LoadTemplate(template);
            WhenModalShown(message => message.Close());
            Assert.False(tagger.SaveData());
            Assert.Empty(Directory.GetFiles(Preferences.TemplatesFolder));
        }

        [Fact]
        public void AfterSaveAndNewTheSaveMenuFollowsTheNewEnvelope()
        {
            Envelope envelope = new Envelope();
            envelope.Directory = Preferences.DraftsFolder;
            using (EnvelopeEditor editor = new EnvelopeEditor(envelope, null))
            {
                editor.Show();
                BindingFlags own = BindingFlags.NonPublic | BindingFlags.Instance;
                ((Tagger)typeof(EnvelopeEditor).GetField("tagger1", own).GetValue(editor)).AddDocuments(new[] { MakePdfFile("First.pdf", 1) });
                envelope.Subject = "First";
                ToolStripMenuItem save = (ToolStripMenuItem)typeof(EnvelopeEditor).GetField("tsmiFileSave", own).GetValue(editor);
                // Setting DialogResult closes the modal question and answers Yes.
                WhenModalShown(question => question.DialogResult = DialogResult.Yes);
                // Menu_Click is invoked with the Save-and-New menu item as sender, as a click on
                // that item would pass it.
                typeof(EnvelopeEditor).GetMethod("Menu_Click", own).Invoke(editor, new[] { typeof(EnvelopeEditor).GetField("tsmiFileSaveAndNew", own).GetValue(editor), EventArgs.Empty });
                Envelope fresh = (Envelope)typeof(EnvelopeEditor).GetField("m_envelope", own).GetValue(editor);
                Assert.True(File.Exists(Path.Combine(Preferences.DraftsFolder, "First.dsx")));
                Assert.NotSame(envelope, fresh);
                // Right after Save and New the new envelope is unchanged, so Save is disabled;
                // editing the new envelope's subject must enable it, showing that the menu follows
                // the new envelope rather than the saved one.
                Assert.False(save.Enabled);

                fresh.Subject = "Next";
                Assert.True(save.Enabled);
            }
        }

        [Fact]
        public void SendWithoutRecipientShowsTheValidationMessageAndLeavesTheOutboxEmpty()
        {
            Envelope envelope = new Envelope();
            envelope.Subject = "No one";
            envelope.Directory = Preferences.DraftsFolder;
            tagger.LoadEnvelope(envelope, false);
            tagger.AddDocuments(new[] { MakePdfFile("Letter.pdf", 1) });

            string shown = null;
            WhenModalShown(message =>
            {
                shown = ShownText(message);
                message.Close();
            });
            // Send must refuse an envelope with no recipients, after showing a message.
            Assert.False(tagger.Send());

            // The expected text is read from the Common assembly's resources, so the check follows
            // the message whatever its wording.
            string noRecipients = new System.Resources.ResourceManager("DocuSign.BraroRia.Common.Properties.Resources", typeof(Envelope).Assembly).GetString("ValidationMessage_NoRecipients");
            Assert.Contains(noRecipients, shown);
            Assert.Empty(Directory.GetFiles(Preferences.OutboxFolder));
        }
    }
}
