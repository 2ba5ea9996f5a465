/*
 * Lets the user enter the words that identify a template and the 1-based page they must all appear
 * on. The boxes are prefilled from the template or, when it has no words yet, from the page shown.
 * On OK the text is split into words, the page number is parsed and checked against the document's
 * page count, and every word is searched for in the document. Only when each word has a position
 * on that page does the template take the text and the 0-based page index; otherwise one
 * validation message is shown and the dialog stays open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DocuSign.BraroRia.Common;
using DocuSign.BraroRia.Controls.Properties;

namespace DocuSign.BraroRia.Controls
{
    /// <summary>
    /// The words, all on one page of the template's document, by which the template is
    /// recognised in a new PDF.
    /// </summary>
    public class IdentifyingWordsDialog : SimpleDialog
    {
        private readonly Template m_template;
        private readonly Document m_document;
        private readonly TextBox m_words;
        private readonly TextBox m_pageNumber;

        public IdentifyingWordsDialog(Template template, Page page, string title)
            : base(title.Replace("&", string.Empty), 320, 130)
        {
            m_template = template;
            m_document = page.Document;
            AddLabel(Resources.IDWords_IdentifyingWordsUsed);
            m_words = Add(new TextBox());
            m_words.Text = template.IdentifyingWords.Count > 0 ? template.GetIdentifyingWordsAsString() : string.Empty;
            m_pageNumber = Add(new TextBox());
            // The template keeps a 0-based index while the box shows a 1-based number, hence the
            // +1: a stored index 2 is shown as page 3.
            m_pageNumber.Text = (template.IdentifyingWords.Count > 0 ? template.IdentifyingWordsPageIndex + 1 : (uint)page.PageNumber).ToString();
        }

        protected override void OnOk()
        {
            List<string> words = Template.IdentifyingWordsList(m_words.Text);
            uint pageNumber;
            string error = null;
            // A single word is refused; at least two are needed before the page is even checked.
            if (words.Count < 2)
            {
                error = Resources.IDWords_IdentifyingWordsUsed;
            }
            else if (!uint.TryParse(m_pageNumber.Text.Trim(), out pageNumber) || pageNumber < 1 || pageNumber > m_document.Pages)
            {
                error = Resources.IDWords_InvalidPageNumber;
            }
            else
            {
                foreach (string word in words)
                {
                    // FindWordPositions returns hits on every page, and the predicate keeps only
                    // those on the chosen page, so for page number 3 a hit with PageIndex 2
                    // counts. The loop goes on after a miss, but the error stays set.
                    if (!m_document.FindWordPositions(word).Exists(delegate(PDFSearch.WordPositionWithPage p) { return p.PageIndex == pageNumber - 1; }))
                    {
                        error = Resources.IDWords_NotAllWordsOnPage;
                    }
                }
                if (error == null)
                {
                    // The raw text is handed over, and the page number is turned back into a
                    // 0-based index.
                    m_template.SetIdentifyingWords(m_words.Text);
                    m_template.IdentifyingWordsPageIndex = pageNumber - 1;
                }
            }
            if (error != null)
            {
                ValidationErrorDialog.ShowValidationMessage(this, error);
                // Returning without setting DialogResult keeps the dialog open for correction.
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
