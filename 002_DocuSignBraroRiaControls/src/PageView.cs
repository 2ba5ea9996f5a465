namespace DocuSign.BraroRia.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using DocuSign.BraroRia.Common;

    /// <summary>
    /// One page of a document in a PagesView: the page image, its tabs and match boxes.
    /// </summary>
    public class PageView : Control
    {
        public delegate void TabDoubleClickedEventHandler(object sender, Tab tab);
    }

    /// <summary>
    /// A page of a document: its number and size in points.
    /// </summary>
    public class Page
    {
    }
}
