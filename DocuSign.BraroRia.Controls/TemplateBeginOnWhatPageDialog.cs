using System;
using System.Windows.Forms;
using DocuSign.BraroRia.Common;
using DocuSign.BraroRia.Controls.Properties;

namespace DocuSign.BraroRia.Controls
{
    /// <summary>
    /// Asks on which page of the document the template's first page lies, and up to which page
    /// the template's tabs go.
    /// </summary>
    public class TemplateBeginOnWhatPageDialog : SimpleDialog
    {
        private readonly NumericUpDown m_begin = new NumericUpDown();
        private readonly NumericUpDown m_end = new NumericUpDown();
        private readonly int m_templatePages;

        public TemplateBeginOnWhatPageDialog(Template template, Document document, bool merge)
            : base(template.Name, 300, 150)
        {
            m_templatePages = template.Document.Pages;
            m_begin.Minimum = m_end.Minimum = 1;
            m_begin.Maximum = m_end.Maximum = document.Pages;
            m_begin.Value = 1;
            m_end.Value = Math.Min(document.Pages, m_templatePages);
            m_begin.ValueChanged += delegate
            {
                m_end.Value = Math.Min(document.Pages, m_begin.Value + m_templatePages - 1);
            };
            AddLabel(document.Name);
            Add(m_begin);
            Add(m_end);
        }

        public int SelectedBeginPageNumber
        {
            get { return (int)m_begin.Value; }
        }

        public int SelectedEndPageNumber
        {
            get { return (int)m_end.Value; }
        }

        protected override void OnOk()
        {
            // The range can hold no more pages than the template has, and ends after it begins.
            if (m_end.Value < m_begin.Value || m_end.Value - m_begin.Value + 1 > m_templatePages)
            {
                MessageBox.Show(this, Resources.ManageEnvelopeDocumentsDialog_TabsOffPages, Application.ProductName);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
