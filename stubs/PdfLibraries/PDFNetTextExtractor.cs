// Stands in for pdftron PDFNet's TextExtractor (Line, Word): the page's words with their boxes come from PdfPig,
// grouped here into lines from the top of the page down, each line's words from left to right.
using System;
using System.Collections.Generic;
using PdfPigWord = UglyToad.PdfPig.Content.Word;

namespace pdftron.PDF
{
    public class TextExtractor : IDisposable
    {
        private List<List<PdfPigWord>> m_lines = new List<List<PdfPigWord>>();

        public void Begin(Page page)
        {
            List<PdfPigWord> words = new List<PdfPigWord>();
            foreach (PdfPigWord word in page.PdfPigPage.GetWords())
            {
                if (!string.IsNullOrWhiteSpace(word.Text))
                    words.Add(word);
            }
            words.Sort(delegate(PdfPigWord a, PdfPigWord b) { return CentreY(b).CompareTo(CentreY(a)); });

            // A word whose vertical centre lies within the current line's height joins that line.
            m_lines = new List<List<PdfPigWord>>();
            List<PdfPigWord> line = null;
            double lineBottom = 0;
            // Lines are formed from word heights alone, so words side by side in separate columns
            // fall into one line, whereas PDFNet's extractor analyses the layout into flows and
            // paragraphs.
            foreach (PdfPigWord word in words)
            {
                if (line == null || CentreY(word) < lineBottom)
                {
                    line = new List<PdfPigWord>();
                    m_lines.Add(line);
                    lineBottom = word.BoundingBox.Bottom;
                }
                line.Add(word);
                lineBottom = Math.Min(lineBottom, word.BoundingBox.Bottom);
            }
            foreach (List<PdfPigWord> l in m_lines)
                l.Sort(delegate(PdfPigWord a, PdfPigWord b) { return a.BoundingBox.Left.CompareTo(b.BoundingBox.Left); });
        }

        private static double CentreY(PdfPigWord word)
        {
            return (word.BoundingBox.Bottom + word.BoundingBox.Top) / 2;
        }

        public Line GetFirstLine()
        {
            return new Line(m_lines, 0);
        }

        public void Dispose()
        {
            m_lines = new List<List<PdfPigWord>>();
        }

        public class Line
        {
            private readonly List<List<PdfPigWord>> m_lines;
            private readonly int m_index;

            internal Line(List<List<PdfPigWord>> lines, int index)
            {
                m_lines = lines;
                m_index = index;
            }

            public bool IsValid()
            {
                return m_index < m_lines.Count;
            }

            public Line GetNextLine()
            {
                return new Line(m_lines, m_index + 1);
            }

            public Word GetFirstWord()
            {
                return new Word(m_lines[m_index], 0);
            }
        }

        public class Word
        {
            private readonly List<PdfPigWord> m_words;
            private readonly int m_index;

            internal Word(List<PdfPigWord> words, int index)
            {
                m_words = words;
                m_index = index;
            }

            public bool IsValid()
            {
                return m_index < m_words.Count;
            }

            public Word GetNextWord()
            {
                return new Word(m_words, m_index + 1);
            }

            public Rect GetBBox()
            {
                UglyToad.PdfPig.Core.PdfRectangle box = m_words[m_index].BoundingBox;
                return new Rect(box.Left, box.Bottom, box.Right, box.Top);
            }

            public string GetString()
            {
                return m_words[m_index].Text;
            }
        }
    }
}
