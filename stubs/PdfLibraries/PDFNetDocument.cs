// Stands in for pdftron PDFNet: PDFDoc, PDFDocInfo, PageIterator, Page, Rect and SDFDoc.SaveOptions, the members
// DocuSign.BraroRia.Common calls. Reading is done by PdfPig; form fields are filled and saved by PDFsharp (see PDFNetFields.cs).
// Coordinates are PDF user space: origin bottom-left, in points.
using System;
using System.IO;
using PdfPig = UglyToad.PdfPig;

namespace pdftron.SDF
{
    public class SDFDoc
    {
        /// <summary>
        /// PDFNet defines more save options, such as incremental and linearized saving. This stub
        /// has only e_remove_unused.
        /// </summary>
        [Flags]
        public enum SaveOptions
        {
            e_remove_unused = 1
        }
    }
}

namespace pdftron.PDF
{
    public partial class PDFDoc : IDisposable
    {
        private byte[] m_bytes;
        private PdfPig.PdfDocument m_doc;

        public PDFDoc(byte[] buf, int buf_size)
        {
            m_bytes = new byte[buf_size];
            Array.Copy(buf, m_bytes, buf_size);
            m_doc = PdfPig.PdfDocument.Open(m_bytes);
        }

        public PDFDoc(string filepath)
        {
            m_bytes = File.ReadAllBytes(filepath);
            m_doc = PdfPig.PdfDocument.Open(m_bytes);
        }

        /// <summary>
        /// PdfPig opens documents without a password and throws on open for any other, so a
        /// document that got this far is readable.
        /// </summary>
        public bool InitSecurityHandler()
        {
            return m_doc != null;
        }

        public int GetPageCount()
        {
            return m_doc.NumberOfPages;
        }

        public PageIterator GetPageIterator()
        {
            return GetPageIterator(1);
        }

        public PageIterator GetPageIterator(int page_number)
        {
            return new PageIterator(this, page_number);
        }

        internal Page GetPage(int pageNumber)
        {
            return new Page(m_doc, m_doc.GetPage(pageNumber));
        }

        public PDFDocInfo GetDocInfo()
        {
            return new PDFDocInfo(m_doc.Information.Title);
        }

        public void Close()
        {
            if (m_doc != null)
                m_doc.Dispose();
            m_doc = null;
            CloseForm();
        }

        public void Dispose()
        {
            Close();
        }
    }

    public class PDFDocInfo
    {
        private readonly string m_title;

        internal PDFDocInfo(string title)
        {
            m_title = title;
        }

        public string GetTitle()
        {
            return m_title ?? string.Empty;
        }
    }

    public class PageIterator
    {
        private readonly PDFDoc m_doc;
        private int m_pageNumber;

        internal PageIterator(PDFDoc doc, int pageNumber)
        {
            m_doc = doc;
            m_pageNumber = pageNumber;
        }

        /// <summary>True while the iterator is on a page.</summary>
        public bool HasNext()
        {
            return m_pageNumber >= 1 && m_pageNumber <= m_doc.GetPageCount();
        }

        public Page Current()
        {
            return m_doc.GetPage(m_pageNumber);
        }

        public void Next()
        {
            m_pageNumber++;
        }

        public int GetPageNumber()
        {
            return m_pageNumber;
        }
    }

    public class Page
    {
        public enum Box
        {
            e_media,
            e_crop
        }

        internal readonly PdfPig.PdfDocument Document;
        internal readonly PdfPig.Content.Page PdfPigPage;

        internal Page(PdfPig.PdfDocument document, PdfPig.Content.Page page)
        {
            Document = document;
            PdfPigPage = page;
        }

        public Rect GetBox(Box type)
        {
            UglyToad.PdfPig.Core.PdfRectangle r = type == Box.e_crop ? PdfPigPage.CropBox.Bounds : PdfPigPage.MediaBox.Bounds;
            return new Rect(r.Left, r.Bottom, r.Right, r.Top);
        }

        /// <summary>The page number, starting at 1.</summary>
        public int GetIndex()
        {
            return PdfPigPage.Number;
        }
    }

    public class Rect
    {
        public double x1;
        public double y1;
        public double x2;
        public double y2;

        public Rect()
        {
        }

        public Rect(double x1, double y1, double x2, double y2)
        {
            Set(x1, y1, x2, y2);
        }

        /// <summary>
        /// Swaps the coordinates so that x1 &lt;= x2 and y1 &lt;= y2. PDFNet's Rect keeps the
        /// corners as given until Normalize is called.
        /// </summary>
        internal void Set(double x1, double y1, double x2, double y2)
        {
            this.x1 = Math.Min(x1, x2);
            this.y1 = Math.Min(y1, y2);
            this.x2 = Math.Max(x1, x2);
            this.y2 = Math.Max(y1, y2);
        }

        public double Width()
        {
            return x2 - x1;
        }

        public double Height()
        {
            return y2 - y1;
        }
    }
}
