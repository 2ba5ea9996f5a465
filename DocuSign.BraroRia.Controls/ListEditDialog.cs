/*
 * Edits a semicolon-separated list as one item per line in a multiline box and joins the lines
 * back into that form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DocuSign.BraroRia.Controls.Properties;

namespace DocuSign.BraroRia.Controls
{
    /// <summary>
    /// Edits the items of a list tab one per line; CSVItems gives them back joined by ';'.
    /// </summary>
    public class ListEditDialog : SimpleDialog
    {
        private readonly TextBox m_items;

        public ListEditDialog(string csv)
            : base(Resources.EnvEditor_ListValues, 300, 260)
        {
            m_items = Add(new TextBox());
            m_items.Multiline = true;
            m_items.ScrollBars = ScrollBars.Vertical;
            m_items.AcceptsReturn = true;
            m_items.Height = 200;
            // Empty entries are dropped, so "a;;b;" shows as two lines, a and b.
            m_items.Lines = csv.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public string CSVItems
        {
            get
            {
                // Lines are trimmed and blank ones skipped, so the lines " a ", "" and "b" give
                // "a;b".
                List<string> items = new List<string>();
                foreach (string line in m_items.Lines)
                {
                    if (line.Trim().Length > 0)
                        items.Add(line.Trim());
                }
                return string.Join(";", items.ToArray());
            }
        }
    }
}
