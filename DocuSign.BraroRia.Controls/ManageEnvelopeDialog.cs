/*
 * Shows two tabs: one lists the tagger's documents with page count and overlaid template, and the
 * other lists its recipient groups. Each tab has a row of buttons under its list. Every button
 * hands its work to the tagger, mostly for the one selected row, whose Tag holds the Document or
 * the List<Recipient> group it shows. After every click Reload rebuilds both lists from the
 * tagger, so they show its state after the action, and the previous selection is gone. The overlay
 * and ordering buttons are added only when the tagger has an envelope.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DocuSign.BraroRia.Common;
using DocuSign.BraroRia.Controls.Properties;

namespace DocuSign.BraroRia.Controls
{
    /// <summary>
    /// The documents (add, replace, remove, order, templates laid over them) and the recipients
    /// (add, edit, remove) of the tagger's envelope or template. The work is the tagger's.
    /// </summary>
    public class ManageEnvelopeDialog : Form
    {
        private readonly Tagger m_tagger;
        private readonly ListView m_documents = new ListView();
        private readonly ListView m_recipients = new ListView();

        /// <summary>
        /// recipientsPage opens the dialog on the recipients tab instead of the documents tab.
        /// </summary>
        public ManageEnvelopeDialog(Tagger tagger, bool recipientsPage)
        {
            m_tagger = tagger;
            Text = tagger.Envelope != null ? Resources.EnvelopeProperties_Template : Resources.EnvEditor_TemplateTitle;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(520, 320);

            TabControl pages = new TabControl();
            pages.Dock = DockStyle.Fill;
            TabPage documentsPage = new TabPage(Resources.EnvelopeManager_ColDocuments);
            TabPage recipientsPage2 = new TabPage(Resources.EnvelopeManager_ColRecipient);
            pages.TabPages.Add(documentsPage);
            pages.TabPages.Add(recipientsPage2);
            pages.SelectedIndex = recipientsPage ? 1 : 0;

            // Documents get a third column for the template, while recipients pass an empty header
            // and get only two columns.
            SetUpList(m_documents, documentsPage, Resources.EnvelopeManager_ColName, Resources.EnvelopeManager_ColPages, Resources.EnvEditor_Template);
            FlowLayoutPanel documentButtons = AddButtonRow(documentsPage);
            // Add needs no selection; the other document buttons act only when exactly one row is
            // selected.
            AddButton(documentButtons, Resources.Add, null, delegate { m_tagger.AddDocument(); });
            AddButton(documentButtons, Resources.AddDocDialog_BrowseReplace, null, delegate { WithDocument(m_tagger.ChangeDocumentSource); });
            if (tagger.Envelope != null)
            {
                AddButton(documentButtons, Resources.EnvEditor_Template, null, delegate { WithDocument(m_tagger.ChangeOverlay); });
                // Image-only buttons pass empty text. Ordering is done on the Document itself, not
                // through the tagger.
                AddButton(documentButtons, string.Empty, Resources.IMG_MovePrevious, delegate { WithDocument(delegate(Document d) { d.MoveSequenceUp(); }); });
                AddButton(documentButtons, string.Empty, Resources.IMG_MoveNext, delegate { WithDocument(delegate(Document d) { d.MoveSequenceDown(); }); });
            }
            AddButton(documentButtons, string.Empty, Resources.IMG_Delete, delegate { WithDocument(m_tagger.RemoveDocument); });

            SetUpList(m_recipients, recipientsPage2, Resources.EnvelopeManager_ColName, Resources.ContactsManager_ColEmail, string.Empty);
            FlowLayoutPanel recipientButtons = AddButtonRow(recipientsPage2);
            AddButton(recipientButtons, Resources.Add, null, delegate { m_tagger.AddRecipient(); });
            AddButton(recipientButtons, string.Empty, Resources.IMG_Properties, delegate { WithRecipients(m_tagger.EditRecipients); });
            AddButton(recipientButtons, string.Empty, Resources.IMG_Delete, delegate { WithRecipients(m_tagger.DeleteRecipients); });

            Button close = new Button();
            close.Text = Resources.Close;
            close.DialogResult = DialogResult.OK;
            close.Dock = DockStyle.Bottom;
            Controls.Add(pages);
            Controls.Add(close);
            // Close carries DialogResult OK and is also the cancel button, so Esc ends the dialog
            // with OK too.
            CancelButton = close;
            // Fills both lists once; every later refill comes from the handler that AddButton
            // attaches to each button.
            Reload();
        }

        private static void SetUpList(ListView list, TabPage page, string column1, string column2, string column3)
        {
            list.View = View.Details;
            list.FullRowSelect = true;
            list.HideSelection = false;
            list.MultiSelect = false;
            list.Dock = DockStyle.Fill;
            list.Columns.Add(column1, 250);
            list.Columns.Add(column2, 130);
            // An empty header means no third column.
            if (column3.Length > 0)
            {
                list.Columns.Add(column3, 110);
            }
            page.Controls.Add(list);
        }

        private static FlowLayoutPanel AddButtonRow(TabPage page)
        {
            FlowLayoutPanel row = new FlowLayoutPanel();
            row.Dock = DockStyle.Bottom;
            row.Height = 32;
            page.Controls.Add(row);
            return row;
        }

        private void AddButton(FlowLayoutPanel row, string text, Image image, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.Image = image;
            button.AutoSize = true;
            button.Click += click;
            // This handler is attached after the action's handler, and handlers run in the order
            // added, so the lists are rebuilt after the tagger has acted.
            button.Click += delegate { Reload(); };
            row.Controls.Add(button);
        }

        private void WithDocument(Action<Document> action)
        {
            // Nothing happens unless exactly one row is selected; MultiSelect is off, so any
            // selection has that one row.
            if (m_documents.SelectedItems.Count == 1)
            {
                action((Document)m_documents.SelectedItems[0].Tag);
            }
        }

        /// <summary>
        /// Recipient actions receive the whole group of the selected row, because one row stands
        /// for a group.
        /// </summary>
        private void WithRecipients(Action<List<Recipient>> action)
        {
            if (m_recipients.SelectedItems.Count == 1)
            {
                action((List<Recipient>)m_recipients.SelectedItems[0].Tag);
            }
        }

        private void Reload()
        {
            m_documents.Items.Clear();
            foreach (Document document in m_tagger.Documents)
            {
                ListViewItem item = m_documents.Items.Add(document.Name);
                item.SubItems.Add(document.Pages.ToString());
                item.SubItems.Add(document.Template == null ? string.Empty : document.Template.Name);
                item.Tag = document;
            }
            m_recipients.Items.Clear();
            foreach (List<Recipient> group in m_tagger.RecipientGroups)
            {
                // A group shows as one row built by CombineRecipients; the name column includes
                // the routing order.
                Recipient recipient = Recipient.CombineRecipients(group);
                ListViewItem item = m_recipients.Items.Add(recipient.DisplayNameWithRoutingOrder);
                item.SubItems.Add(recipient.Email);
                item.Tag = group;
            }
        }
    }
}
