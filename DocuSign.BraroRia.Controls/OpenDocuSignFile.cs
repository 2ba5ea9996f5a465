/*
 * Wraps an OpenFileDialog whose filter accepts the program's two template extensions, and passes
 * its settings and result through.
 */
using System;
using System.Windows.Forms;
using DocuSign.BraroRia.Common;

namespace DocuSign.BraroRia.Controls
{
    /// <summary>
    /// The file open dialog for the program's own files (templates).
    /// </summary>
    public class OpenDocuSignFile
    {
        private readonly OpenFileDialog m_dialog = new OpenFileDialog();

        public OpenDocuSignFile()
        {
            // Placeholders 1 and 2 each appear twice, once in the visible text and once in the
            // pattern after the bar; with extensions e1 and e2 the filter reads "Name
            // (*e1;*e2)|*e1;*e2".
            m_dialog.Filter = string.Format("{0} (*{1};*{2})|*{1};*{2}", Application.ProductName,
                DocuSignFile.TemplateDpdExtension, DocuSignFile.TemplateDtoExtension);
        }

        public string InitialDirectory
        {
            get { return m_dialog.InitialDirectory; }
            set { m_dialog.InitialDirectory = value; }
        }

        public bool Multiselect
        {
            get { return m_dialog.Multiselect; }
            set { m_dialog.Multiselect = value; }
        }

        /// <summary>
        /// With Multiselect on, the dialog's FileName holds only the first file selected.
        /// </summary>
        public string FileName
        {
            get { return m_dialog.FileName; }
        }

        public DialogResult ShowDialog()
        {
            return m_dialog.ShowDialog();
        }
    }
}
