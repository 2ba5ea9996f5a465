/*
 * Lets the user manage the template overlays on one document. The list shows each TemplateRating
 * in m_doc.MegaTemplateRatings as a page range and a name. The Add, Replace and Remove buttons
 * change the overlay held in the parent Envelope's TabOverlays and then rebuild the list from
 * those ratings, so the ratings and the overlay have to be kept in step. BrowseForOverlay picks a
 * file, checks it with the static ValidateTemplate overloads (folder, PDF, page count, chosen page
 * range, tab bounds), then either merges it into the current template or replaces that template.
 * OverlayChanged and TemplatesMerged tell the caller what happened, and Done returns OK only if
 * something changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DocuSign.BraroRia.Common;

using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace DocuSign.BraroRia.Controls
{
    public class ChangeOverlayDialog : Form
    {

        #region -- Constructor --

        /// <summary>
        /// The document may be null here; the Load handler is what reports that case and closes the
        /// dialog.
        /// </summary>
        public ChangeOverlayDialog(Document doc)
        {
            this.InitializeComponent();

            m_doc = doc;
        }

        #endregion

        #region -- Property Handlers --

        public bool OverlayChanged
        {
            get { return m_overlayChanged; }
        }

        public bool TemplatesMerged
        {
            get { return m_templatesMerged; }
        }

        #endregion

        #region -- Event Handlers --

        private void ChangeOverlayDialog_Load(object sender, EventArgs e)
        {
            try
            {
                // A null document is caught before any list work, because ReloadTemplatesList
                // reads m_doc. The form is hidden, the message is shown, and the form is minimized
                // and closed.
                if (m_doc == null)
                {
                    this.Hide();

                    ValidationErrorDialog.ShowValidationMessage(
                        this,
                        Properties.Resources.ManageEnvelopeDocumentsDialog_CannotAddTemplateToTemplate);

                    WindowState = FormWindowState.Minimized;
                    Close();

                    return;
                }

                // A document with no template opens the file browser at once in replace mode. The
                // OR keeps any change flag that is already true.
                if (m_doc.Template == null)
                {
                    m_overlayChanged = (BrowseForOverlay(false) == DialogResult.OK) || m_overlayChanged;
                }

                ReloadTemplatesList();

            }
            catch (Exception exception)
            {
                // The "UI Policy" exception policy decides what happens. When HandleException
                // returns true the exception is rethrown; otherwise the dialog just closes.
                if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                {
                    throw;
                }

                Close();
            }
        }

        /// <summary>
        /// Load the template list.
        /// </summary>
        private void ReloadTemplatesList()
        {
            ///////////////////////////////////////////////////////////////////////
            //                       Load Template List                          //
            ///////////////////////////////////////////////////////////////////////
            if(m_doc.Template != null)
            {
                // A templated document with no ratings gets one rating built from the template's
                // name, its file name and the document's page count, so the list always has at
                // least one row to show.
                if(m_doc.MegaTemplateRatings == null || m_doc.MegaTemplateRatings.Count == 0)
                {
                    if (m_doc.MegaTemplateRatings == null)
                    {
                        m_doc.MegaTemplateRatings = new List<TemplateRating>();
                    }

                    m_doc.MegaTemplateRatings.Add(
                        new TemplateRating(m_doc.Template.Name, m_doc.Template.FileName, 0, 0, (uint)m_doc.Pages));
                }
            }

            // The list is rebuilt from scratch on every call, so it always mirrors the ratings
            // after an add, replace or remove.
            templateListView.Items.Clear();

            m_doc.MegaTemplateRatings.Sort(new TemplateRatingPageComparer());
            
            foreach (TemplateRating templateRating in m_doc.MegaTemplateRatings.ToArray())
            {
                string beginAndEndString;

                // Worked example: a start index of 2 with 3 matching pages shows "3 - 5" (2+1 to
                // 2+3). With one page it shows just "3". The {0,15} format right-aligns the first
                // number in 15 characters.
                if(templateRating.MatchingTemplatePagesCount > 1)
                {
                    beginAndEndString = string.Format(
                        "{0,15} - {1}",
                        templateRating.MatchingPdfPageIndex + 1,
                        templateRating.MatchingPdfPageIndex + templateRating.MatchingTemplatePagesCount);
                }
                else
                {
                    beginAndEndString = string.Format(
                        "{0,15}",
                        templateRating.MatchingPdfPageIndex + 1);
                }

                // The third sub-item stores the zero-based start index as text. The list has no
                // column for it, but RemoveSelectedTemplates parses it back to find which ratings
                // to drop.
                string[] subItemTexts = new string[] { beginAndEndString, templateRating.Name, templateRating.MatchingPdfPageIndex.ToString() };

                templateListView.Items.Add(new ListViewItem(subItemTexts));
            }
        }

        /// <summary>
        /// Handle the Click event of the Cancel button.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The Done button is both AcceptButton and CancelButton. It returns OK whenever an
                // earlier action changed the overlay, so the caller still sees the change.
                DialogResult = m_overlayChanged ? DialogResult.OK : DialogResult.Cancel;
                Close();
            }
            catch (Exception exception)
            {
                if (ExceptionPolicy.HandleException(exception, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Handle the Click event of the Replace button.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void btnReplace_Click(object sender, EventArgs e)
        {
            // Selected templates are removed and the change flag is set before browsing, so a
            // cancelled browse still reports a change. The new file is merged only if a template
            // remains after the removal.
            RemoveSelectedTemplates();
            m_overlayChanged = true;
            bool overlayChanged = (BrowseForOverlay(m_doc.Template != null) == DialogResult.OK);
            // Same as an OR: once the flag is true, it stays true.
            m_overlayChanged = m_overlayChanged ? true : overlayChanged;

            ReloadTemplatesList();
        }

        /// <summary>
        /// Handle the Click event of the Remove button.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            RemoveSelectedTemplates();
            m_overlayChanged = true;
            ReloadTemplatesList();
        }

        /// <summary>
        /// Two cases. If the list has one row, or every row is selected, the whole overlay leaves
        /// the envelope and the ratings are cleared. Otherwise a new mega template is built from
        /// the unselected ratings. With several rows and nothing selected, nothing changes.
        /// </summary>
        private void RemoveSelectedTemplates()
        {
            if (templateListView.Items.Count == 1 || templateListView.Items.Count == templateListView.SelectedIndices.Count)
            {
                (m_doc.Parent as Envelope).TabOverlays.Remove(m_doc);
                m_doc.MegaTemplateRatings.Clear();
            }
            else if (templateListView.SelectedIndices.Count > 0)
            {
                List<uint> selectedPdfPageIndexes = new List<uint>();

                foreach (ListViewItem listViewItem in templateListView.SelectedItems)
                {
                    // Rows are matched to ratings by the stored start index, so every rating with
                    // a selected index is dropped.
                    selectedPdfPageIndexes.Add(uint.Parse(listViewItem.SubItems[2].Text));
                }

                List<TemplateRating> newTemplateRatings = new List<TemplateRating>();

                foreach (TemplateRating templateRating in m_doc.MegaTemplateRatings)
                {
                    if (!selectedPdfPageIndexes.Contains(templateRating.MatchingPdfPageIndex))
                    {
                        newTemplateRatings.Add(templateRating);
                    }
                }

                // The kept ratings are rebuilt into one template, which is added back to the
                // envelope for this document.
                Template megaTemplate = TemplateIndex.CreateMegaTemplate(newTemplateRatings, true);

                (m_doc.Parent as Envelope).TabOverlays.Add(megaTemplate, m_doc, true); 

                // The transform flag can only be switched on here; once it is true on the document
                // it stays true.
                m_doc.TransformPdfFields = m_doc.TransformPdfFields || megaTemplate.Document.TransformPdfFields;

                // Anchored tabs are placed again on the rebuilt template before the ratings list
                // is swapped.
                Tab.PlaceAllAnchoredTabs(megaTemplate);
                m_doc.MegaTemplateRatings = newTemplateRatings;
            }
        }

        /// <summary>
        /// Handle the Click event of the Merge button.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void btnMerge_Click(object sender, EventArgs e)
        {
            // Add merges into the current template when there is one. Without a template,
            // BrowseForOverlay takes the replace branch.
            bool overlayChanged = (BrowseForOverlay(true) == DialogResult.OK);
            m_overlayChanged = m_overlayChanged ? true : overlayChanged;
            ReloadTemplatesList();
        }
        /// <summary>
        /// Display a dialog allow the user to browse for the template file.
        /// </summary>
        /// <returns>A <see cref="DialogResult" />.</returns>
        private DialogResult BrowseForOverlay(bool mergeWithExistingTabOverlay)
        {
            OpenDocuSignFile dialog = new OpenDocuSignFile();

            dialog.InitialDirectory = Preferences.TemplatesFolder;
            dialog.Multiselect = false;

            // A cancelled file dialog returns before anything is changed.
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return DialogResult.Cancel;
            }

            string filename = dialog.FileName;

            Template resultTemplate = null;
            TemplateRating templateRating;

            // Merge branch. The existing overlay is removed from the envelope only after the new
            // file passes validation, so a rejected file leaves it in place. The new template is
            // merged into the existing Template object, which is added back below.
            if (mergeWithExistingTabOverlay && m_doc.Template != null)
            {
                // MERGE
                resultTemplate = m_doc.Template;

                Template newTemplate = ValidateTemplate(this, filename, m_doc, true, mergeWithExistingTabOverlay, out templateRating);

                if (newTemplate == null)
                {
                    return DialogResult.Cancel;
                }

                (m_doc.Parent as Envelope).TabOverlays.Remove(m_doc);

                resultTemplate.Merge(newTemplate);

                m_templatesMerged = true;
            }
            else
            {
                // Replace branch. The ratings are cleared and the overlay removed before
                // validation runs, so a rejected file returns Cancel with both already gone.
                m_doc.MegaTemplateRatings.Clear();
                // This is the first overlay added we will overwrite
                (m_doc.Parent as Envelope).TabOverlays.Remove(m_doc);

                resultTemplate = ValidateTemplate(this, filename, m_doc, true, mergeWithExistingTabOverlay, out templateRating);

                if (resultTemplate == null)
                {
                    return DialogResult.Cancel;
                }
            }

            resultTemplate.RemoveRecipientsWithOnlyTabsAnchoredToNonExistingWordsIn(m_doc);

            bool transformPdfFields = resultTemplate.Document.TransformPdfFields;

            // A new Guid is assigned on every add, so even a merged template gets a new identity.
            resultTemplate.Id = Guid.NewGuid();

            (m_doc.Parent as Envelope).TabOverlays.Add(resultTemplate, m_doc, true);

            // In merge mode the list grows by one rating; in replace mode the cleared list now
            // holds just this one.
            m_doc.MegaTemplateRatings.Add(templateRating);

            // Transfer the transform PDF property from the overlay model to the envelope model
            m_doc.TransformPdfFields = m_doc.TransformPdfFields ? true : transformPdfFields;
            
            Tab.PlaceAllAnchoredTabs(resultTemplate);

            // Set here as well as by callers, because the Load handler uses the return value.
            m_overlayChanged = true;
            return DialogResult.OK;
        }

        /// <summary>
        /// Verify that a template changes <paramref name="document"/> to a valid template.
        /// </summary>
        /// <param name="templateFilename">Template name.</param>
        /// <param name="document">DocuSign file.</param>
        /// <returns>The template if it changes <paramref name="document"/> to a valid template, 
        /// otherwise <c>null</c> after an error message is displayed.</returns>
        public static Template ValidateTemplate(IWin32Window parent, string templateFilename, Document document, 
            bool askBeginningOnWhatPage, bool merge, out TemplateRating templateRating)
        {
            // The folder check compares lowercase prefixes, so letter case does not matter. Files
            // outside the templates folder and the temporary web templates folder are rejected.
            // Every failure path sets templateRating to null and returns null.
            if (!templateFilename.ToLower().StartsWith(Preferences.TemplatesFolder.ToLower())
                && !templateFilename.ToLower().StartsWith(Preferences.TemporaryWebTemplatesFolder.ToLower()))
            {
                ValidationErrorDialog.ShowValidationMessage(
                    parent,
                    string.Format("You must select a file located in {0} or one of its sub-folders.", Preferences.TemplatesFolder));

                templateRating = null;

                return null;
            }

            FileInfo file = new FileInfo(templateFilename);

            // The PDF bytes are loaded first. A null Document afterwards is reported with the
            // pre-tagged-only message.
            Template template = new Template(file);
            // Load the bytes to make sure everything is ok
            template.LoadPdfBytes();

            if (template.Document == null)
            {
                ValidationErrorDialog.ShowValidationMessage(
                    parent,
                    Properties.Resources.ManageEnvelopeDocumentsDialog_PreTaggedOnly);

                templateRating = null;

                return null;
            }

            // A template with more pages than the target document is rejected before the page
            // range is asked for.
            if (document.Pages < template.Document.Pages)
            {
                ValidationErrorDialog.ShowValidationMessage(
                    parent,
                    Properties.Resources.ManageEnvelopeDocumentsDialog_TabsOffPages);

                templateRating = null;

                return null;
            }

            // Without asking, the range covers the whole template and starts at page 1.
            int beginningPageNumber = 1;
            int endPageNumber = template.Document.Pages;

            if(askBeginningOnWhatPage)
            {
                TemplateBeginOnWhatPageDialog templateBeginOnWhatPageDialog = new TemplateBeginOnWhatPageDialog(
                    template, document, merge);

                // Example: begin 3 and end 5 renumber the tabs from page 3 and drop tabs after
                // page 5. The template's page count becomes 3 ((5-3)+1), and anchored tabs are
                // limited to pages 3 to 5. Cancelling the page dialog returns null.
                if (templateBeginOnWhatPageDialog.ShowDialog(parent) == DialogResult.OK)
                {
                    beginningPageNumber = templateBeginOnWhatPageDialog.SelectedBeginPageNumber;
                    template.ChangeTabPageNumbersStartingWithPageNumber(beginningPageNumber);

                    endPageNumber = (templateBeginOnWhatPageDialog.SelectedEndPageNumber - beginningPageNumber) + 1;
                    template.RemoveTabsAfterPage(templateBeginOnWhatPageDialog.SelectedEndPageNumber);
                    template.Document.Pages = endPageNumber;
                    template.LimitAnchoredTabsPageRange(templateBeginOnWhatPageDialog.SelectedBeginPageNumber,
                        templateBeginOnWhatPageDialog.SelectedEndPageNumber);
                }
                else
                {
                    templateRating = null;
                    
                    return null;
                }
            }

            // The rating stores a zero-based start index and a page count. Begin 3 and end 5 give
            // index 2 and count 3, which ReloadTemplatesList shows as "3 - 5".
            templateRating = new TemplateRating(
                template.Name,
                Path.Combine(template.Directory, template.FileName),
                0,
                (uint)(beginningPageNumber - 1),
                (uint)endPageNumber);

            // Last check against the target PDF's real page sizes; it can still return null.
            template = ChangeOverlayDialog.ValidateTemplate(parent, template, document);

            return template;
        }

        /// <summary>
        /// Verify that <paramref name="template"/> is a valid template for <paramref name="document"/>.
        /// </summary>
        /// <param name="template">Template.</param>
        /// <param name="document">DocuSign file.</param>
        /// <returns><paramref name="template"/> if it is a valid template for <paramref name="document"/>, 
        /// otherwise <c>null</c> after an error message is displayed.</returns>
        public static Template ValidateTemplate(IWin32Window parent, Template template, Document document)
        {
            // The target document's PDF bytes are opened with the rasterizer to read its page
            // count and page sizes.
            using (MemoryStream stream = new MemoryStream(document.PdfBytes))
            {
                TallComponents.PDF.Rasterizer.Document pdfDocument = new TallComponents.PDF.Rasterizer.Document(stream);

                // check the tabs in the template to make sure they fit within the document
                foreach (Recipient recipient in template.Recipients)
                {
                    // Verify all of the Tabs.
                    foreach (Tab tab in recipient.Tabs)
                    {
                        // Tab page is within page bounds.
                        if (tab.PageNumber > pdfDocument.Pages.Count)
                        {
                            // Tab page numbers are one-based: a tab on page 5 of a 4-page PDF
                            // fails here.
                            ValidationErrorDialog.ShowValidationMessage(
                                parent,
                                Properties.Resources.ManageEnvelopeDocumentsDialog_TabsOffPages);

                            return null;
                        }

                        // Tab is within page bounds.
                        if ((tab.X > pdfDocument.Pages[tab.PageNumber - 1].Width) ||
                            (tab.Y > pdfDocument.Pages[tab.PageNumber - 1].Height))
                        {
                            // Only the upper bounds are tested: X against the page width and Y
                            // against the page height of the tab's page.
                            ValidationErrorDialog.ShowValidationMessage(
                                parent,
                                Properties.Resources.ManageEnvelopeDocumentsDialog_TabsOutsideOfPages);
                            return null;
                        }
                    }
                }
            }
            return template;
        }

        #endregion

        #region -- Disposal --

        /// <summary>
        /// Clean up all resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region -- Component Designer --

        /// <summary>
        /// Designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Required method for Designer support. Do not modify this code using the editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnReplace = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.templateListView = new System.Windows.Forms.ListView();
            this.pageRangeColumn = new System.Windows.Forms.ColumnHeader();
            this.nameColumn = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(0, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(423, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Change Template";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Location = new System.Drawing.Point(0, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(423, 36);
            this.label2.TabIndex = 1;
            this.label2.Text = "Do you want to apply multiple templates to a single document, \r\nreplace the templ" +
                "ate with another or remove it?";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(302, 208);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 20);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Done";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemove.Location = new System.Drawing.Point(216, 208);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(80, 20);
            this.btnRemove.TabIndex = 3;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnReplace
            // 
            this.btnReplace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReplace.Location = new System.Drawing.Point(130, 208);
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.Size = new System.Drawing.Size(80, 20);
            this.btnReplace.TabIndex = 4;
            this.btnReplace.Text = "Replace";
            this.btnReplace.UseVisualStyleBackColor = true;
            this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(44, 208);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(80, 20);
            this.btnAdd.TabIndex = 5;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnMerge_Click);
            // 
            // templateListView
            // 
            this.templateListView.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.templateListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.pageRangeColumn,
            this.nameColumn});
            this.templateListView.FullRowSelect = true;
            this.templateListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.templateListView.HideSelection = false;
            this.templateListView.LabelWrap = false;
            this.templateListView.Location = new System.Drawing.Point(12, 40);
            this.templateListView.MultiSelect = false;
            this.templateListView.Name = "templateListView";
            this.templateListView.ShowItemToolTips = true;
            this.templateListView.Size = new System.Drawing.Size(403, 155);
            this.templateListView.TabIndex = 6;
            this.templateListView.UseCompatibleStateImageBehavior = false;
            this.templateListView.View = System.Windows.Forms.View.Details;
            // 
            // pageRangeColumn
            // 
            this.pageRangeColumn.Text = "Page Range";
            this.pageRangeColumn.Width = 122;
            // 
            // nameColumn
            // 
            this.nameColumn.Text = "Template Name";
            this.nameColumn.Width = 270;
            // 
            // ChangeOverlayDialog
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(427, 244);
            this.Controls.Add(this.templateListView);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnReplace);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangeOverlayDialog";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Change Template";
            this.Load += new System.EventHandler(this.ChangeOverlayDialog_Load);
            this.ResumeLayout(false);

        }

        #endregion

        #region -- Member Fields --

        /// <summary>
        /// The document being edited; every handler reads it and changes its ratings and overlay.
        /// </summary>
        private Document m_doc;

        /// <summary>
        /// Set by Add, Replace and Remove, read by Done and exposed as OverlayChanged; it is never
        /// reset to false.
        /// </summary>
        private bool m_overlayChanged;
        /// <summary>
        /// Set only in the merge branch of BrowseForOverlay.
        /// </summary>
        private bool m_templatesMerged;
        
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnReplace;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ListView templateListView;
        private System.Windows.Forms.ColumnHeader pageRangeColumn;
        private System.Windows.Forms.ColumnHeader nameColumn;

        #endregion
    }
}
