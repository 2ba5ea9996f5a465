namespace DocuSign.BraroRia.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using DocuSign.BraroRia.Common;

    /// <summary>
    /// A scrolling column of page views: the main pages of the tagger or its thumbnails.
    /// </summary>
    public class PagesView : ScrollableControl
    {
        public event EventHandler AddPage;
        public event EventHandler CloseButtonClicked;
        public event EventHandler PageChanged;
        public event EventHandler TabSelected;
        public event EventHandler MatchBoxSelected;
        public event PageView.TabDoubleClickedEventHandler TabDoubleClicked;

        public Tab AddingTab { get; set; }
        public PageView CurrentPageView { get; set; }
        public CursorModes CursorMode { get; set; }
        public bool MovingTab { get; set; }
        public bool MovingTabAnchor { get; set; }
        public Tagger ParentTagger { get; set; }
        public Document.MatchBox SelectedMatchBox { get; set; }
        public bool ThumbNailView { get; set; }
        public Page TopPage { get; set; }
        public int TopPageNumber { get; set; }
        public ZoomLevels ZoomLevel { get; set; }
    }
}
