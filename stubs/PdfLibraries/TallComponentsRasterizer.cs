// Stands in for TallComponents.PDF.Rasterizer: the members DocuSign.BraroRia.Common and
// DocuSign.BraroRia.Controls call (Document, Pages, Title, Page.Width/Height/Rotate). Pages are measured by
// PdfPig. Nothing here draws a page: the page view of DocuSign.BraroRia.Controls draws a plain white page of
// the size read here.
using System.Collections.Generic;
using System.IO;
using PdfPig = UglyToad.PdfPig;

namespace TallComponents.PDF.Rasterizer
{
    public class Document
    {
        private readonly PageCollection m_pages = new PageCollection();
        private readonly string m_title;

        public Document(Stream stream)
        {
            MemoryStream buffer = new MemoryStream();
            stream.CopyTo(buffer);
            using (PdfPig.PdfDocument doc = PdfPig.PdfDocument.Open(buffer.ToArray()))
            {
                m_title = doc.Information.Title ?? string.Empty;
                for (int i = 1; i <= doc.NumberOfPages; i++)
                {
                    PdfPig.Content.Page page = doc.GetPage(i);
                    m_pages.Add(new Page(page.CropBox.Bounds.Width, page.CropBox.Bounds.Height, page.Rotation.Value));
                }
            }
        }

        public PageCollection Pages
        {
            get { return m_pages; }
        }

        public string Title
        {
            get { return m_title; }
        }
    }

    public class PageCollection : List<Page>
    {
    }

    public class Page
    {
        private readonly double m_width;
        private readonly double m_height;
        private readonly int m_rotate;

        internal Page(double width, double height, int rotate)
        {
            m_width = width;
            m_height = height;
            m_rotate = rotate;
        }

        /// <summary>Width in points, as the page is stored (before its rotation).</summary>
        public double Width
        {
            get { return m_width; }
        }

        /// <summary>Height in points, as the page is stored (before its rotation).</summary>
        public double Height
        {
            get { return m_height; }
        }

        /// <summary>The page's rotation in degrees (0, 90, 180, 270).</summary>
        public int Rotate
        {
            get { return m_rotate; }
        }
    }
}
