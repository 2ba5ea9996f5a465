using System;

namespace DocuSign.BraroRia.Controls
{
    /// <summary>
    /// An entry of the ImageComboBox: text, the index of its image (-1 for none) and its indent.
    /// </summary>
    public class ImageComboBoxItem
    {
        private readonly string m_text;
        private readonly int m_imageIndex;
        private readonly int m_indentLevel;

        public ImageComboBoxItem(string text, int imageIndex, int indentLevel)
        {
            m_text = text;
            m_imageIndex = imageIndex;
            m_indentLevel = indentLevel;
        }

        public string Text
        {
            get { return m_text; }
        }

        public int ImageIndex
        {
            get { return m_imageIndex; }
        }

        public int IndentLevel
        {
            get { return m_indentLevel; }
        }

        public override string ToString()
        {
            return m_text;
        }
    }
}
