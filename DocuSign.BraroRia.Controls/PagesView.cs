/*
 * Shows the pages of a list of documents as a vertical stack of PageView controls inside an
 * auto-scrolling control, and tracks which page is at the top. LoadPages rebuilds the page views
 * and, unless read-only, one close button per document, then LayoutPages sizes every page by
 * ZoomFactor and places it relative to the current scroll offset. Zoom changes and resizes run the
 * layout again. Scrolling, the mouse wheel and hand-mode dragging recompute the 1-based top page
 * number and raise PageChanged when it changes. Child page views report clicks, tab and match-box
 * selection back through the internal On methods, which repaint the pages and forward the events.
 */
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
        /// <summary>
        /// Gap in pixels around and between pages; LayoutPages starts at this offset, and
        /// TopPageNumber scrolls so this much space shows above the target page.
        /// </summary>
        private const int PageMargin = 10;

        /// <summary>
        /// Kept in display order, so index i holds the page numbered i + 1 across all documents;
        /// TopPage, TopPageNumber, UpdateTopPage and OnPageClicked all rely on that mapping.
        /// </summary>
        private List<PageView> m_pageViews = new List<PageView>();
        /// <summary>
        /// Filled only when LoadPages runs with readOnly false, one entry per document.
        /// </summary>
        private List<CloseButtonControl> m_closeButtons = new List<CloseButtonControl>();
        private ZoomLevels m_zoomLevel = ZoomLevels.PageWidth;
        /// <summary>
        /// Percent used by the Custom level; the CustomZoom setter keeps it within 10..400.
        /// </summary>
        private int m_customZoom = 100;
        /// <summary>
        /// 1-based. It is reset to 1 when there are no pages and by LoadPages.
        /// </summary>
        private int m_topPageNumber = 1;
        private CursorModes m_cursorMode = CursorModes.Pointer;
        private Document.MatchBox m_selectedMatchBox;
        /// <summary>
        /// Screen point of the last drag step in hand mode; Grab scrolls by the distance from it
        /// and then moves it forward.
        /// </summary>
        private Point m_grabPoint;
        /// <summary>
        /// True only between StartGrab and EndGrab, so Grab ignores mouse moves outside a drag.
        /// </summary>
        private bool m_grabbing;

        public event EventHandler AddPage;
        public event EventHandler CloseButtonClicked;
        public event EventHandler PageChanged;
        public event EventHandler TabSelected;
        public event EventHandler MatchBoxSelected;
        public event PageView.TabDoubleClickedEventHandler TabDoubleClicked;

        public PagesView()
        {
            this.AutoScroll = true;
            // Double-buffered user painting, so OnPaint can draw the empty-view placeholder
            // itself.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// The tab being dragged from the palette, placed where it is dropped.
        /// </summary>
        public Tab AddingTab { get; set; }

        /// <summary>
        /// The page view the user last worked on.
        /// </summary>
        public PageView CurrentPageView { get; set; }

        public bool MovingTab { get; set; }

        public bool MovingTabAnchor { get; set; }

        public Tagger ParentTagger { get; set; }

        public bool ThumbNailView { get; set; }

        public CursorModes CursorMode
        {
            get { return m_cursorMode; }
            set
            {
                m_cursorMode = value;
                // StartGrab switches to the SizeAll cursor during a drag, and EndGrab reassigns
                // this property to get the mode's cursor back.
                this.Cursor = value == CursorModes.Hand ? Cursors.Hand : Cursors.Default;
            }
        }

        public Document.MatchBox SelectedMatchBox
        {
            get { return m_selectedMatchBox; }
            set
            {
                m_selectedMatchBox = value;
                // Every page view is invalidated so all of them repaint against the new selection.
                this.InvalidatePages();
            }
        }

        public List<PageView> PageViews
        {
            get { return m_pageViews; }
        }

        /// <summary>
        /// The first page visible at the top of the view.
        /// </summary>
        public Page TopPage
        {
            // Returns null when there are no pages. Otherwise the stored number is within 1..Count
            // because TopPageNumber clamps it and UpdateTopPage only sets it from valid indexes.
            get { return m_pageViews.Count == 0 ? null : m_pageViews[m_topPageNumber - 1].Page; }
            set
            {
                // The loop keeps scanning after a match. A null value or a page that is not shown
                // leaves the top page unchanged.
                for (int i = 0; value != null && i < m_pageViews.Count; i++)
                {
                    if (m_pageViews[i].Page == value)
                    {
                        this.TopPageNumber = i + 1;
                    }
                }
            }
        }

        /// <summary>
        /// The 1-based number of the top page over all documents; setting it scrolls to that page.
        /// </summary>
        public int TopPageNumber
        {
            get { return m_topPageNumber; }
            set
            {
                if (m_pageViews.Count == 0)
                {
                    m_topPageNumber = 1;
                    return;
                }
                // Clamps the request into 1..Count; for example, 0 becomes 1, and 12 with 8 pages
                // becomes 8.
                int number = Math.Max(1, Math.Min(value, m_pageViews.Count));
                PageView pageView = m_pageViews[number - 1];
                // AutoScrollPosition reads as negative offsets but is set with positive ones, so
                // the current values are negated. Top is in client coordinates, so Top minus the
                // negative Y gives the page's position in the scrolled content. Example: scrolled
                // 500 down (Y = -500) with the page's Top at 300 sets Y to 300 + 500 - 10 = 790.
                this.AutoScrollPosition = new Point(-this.AutoScrollPosition.X, pageView.Top - this.AutoScrollPosition.Y - PageMargin);
                // PageChanged is raised only if the number actually changed.
                this.SetTopPageNumber(number);
            }
        }

        public ZoomLevels ZoomLevel
        {
            get { return m_zoomLevel; }
            set
            {
                m_zoomLevel = value;
                // Any level change relays out at once, including setting the same level again.
                this.LayoutPages();
            }
        }

        /// <summary>
        /// The zoom in percent used when ZoomLevel is Custom.
        /// </summary>
        public int CustomZoom
        {
            // Reports the effective zoom for every level, not only Custom. For example, a FullPage
            // fit of 0.873 reads as 87.
            get { return (int)Math.Round(this.ZoomFactor * 100); }
            set
            {
                // Clamped; for example, 5 becomes 10 and 500 becomes 400. Setting a percentage
                // always switches the level to Custom.
                m_customZoom = Math.Max(10, Math.Min(value, 400));
                this.ZoomLevel = ZoomLevels.Custom;
            }
        }

        /// <summary>
        /// Pixels per page unit at the current zoom.
        /// </summary>
        public float ZoomFactor
        {
            get
            {
                // Thumbnails always fit the page width, whatever level is set.
                switch (this.ThumbNailView ? ZoomLevels.PageWidth : m_zoomLevel)
                {
                    case ZoomLevels.Zoom200: return 2f;
                    case ZoomLevels.Zoom150: return 1.5f;
                    case ZoomLevels.Zoom100: return 1f;
                    case ZoomLevels.Zoom75: return 0.75f;
                    case ZoomLevels.Zoom50: return 0.5f;
                    case ZoomLevels.Zoom25: return 0.25f;
                    case ZoomLevels.Custom: return m_customZoom / 100f;
                }
                // The fit levels size for the largest page width and the largest page height,
                // never using less than 612 by 792.
                SizeF largest = new SizeF(612, 792);
                foreach (PageView pageView in m_pageViews)
                {
                    largest = new SizeF(Math.Max(largest.Width, pageView.Page.Size.Width), Math.Max(largest.Height, pageView.Page.Size.Height));
                }
                // The usable width drops both margins and a scroll bar's width, with a floor of 20
                // pixels. Example: a client 800 wide with a 17-pixel scroll bar gives (800 - 20 -
                // 17) / 612 ≈ 1.247.
                float fitWidthZoom = Math.Max(this.ClientSize.Width - 2 * PageMargin - SystemInformation.VerticalScrollBarWidth, 20) / largest.Width;
                if (m_zoomLevel == ZoomLevels.FullPage && !this.ThumbNailView)
                {
                    // FullPage takes the smaller of the width fit and the height fit. Example: a
                    // client 600 high gives (600 - 20) / 792 ≈ 0.732, which is below 1.247, so
                    // 0.732 wins.
                    return Math.Min(fitWidthZoom, Math.Max(this.ClientSize.Height - 2 * PageMargin, 20) / largest.Height);
                }
                return fitWidthZoom;
            }
        }

        /// <summary>
        /// Builds the page views of the documents, in order.
        /// </summary>
        public void LoadPages(IList<Document> documents, bool readOnly)
        {
            this.SuspendLayout();
            // Clearing Controls also drops the old close buttons; the old page views are disposed
            // next.
            this.Controls.Clear();
            foreach (PageView pageView in m_pageViews)
            {
                pageView.Dispose();
            }
            m_pageViews.Clear();
            m_closeButtons.Clear();
            // Reset because it could point at a page view that was just disposed.
            this.CurrentPageView = null;

            foreach (Document document in documents)
            {
                foreach (Page page in Page.GetPages(document))
                {
                    PageView pageView = new PageView(this, page);
                    m_pageViews.Add(pageView);
                    this.Controls.Add(pageView);
                }
                // Read-only views get no close buttons, so LayoutPages has none to place.
                if (!readOnly)
                {
                    CloseButtonControl closeButton = new CloseButtonControl();
                    closeButton.Document = document;
                    closeButton.Size = new Size(11, 11);
                    closeButton.Click += new EventHandler(this.closeButton_Click);
                    m_closeButtons.Add(closeButton);
                    this.Controls.Add(closeButton);
                    // Kept in front of the page views, because LayoutPages puts it inside the
                    // top-right corner of a page.
                    closeButton.BringToFront();
                }
            }
            this.ResumeLayout(false);
            // Set directly instead of through SetTopPageNumber, so reloading does not raise
            // PageChanged.
            m_topPageNumber = 1;
            this.LayoutPages();
        }

        /// <summary>
        /// Places the page views one under the other at the current zoom.
        /// </summary>
        public void LayoutPages()
        {
            float zoom = this.ZoomFactor;
            // Child bounds are in client coordinates. Adding the current scroll offset (zero or
            // negative) keeps the visible position through a relayout.
            Point scroll = this.AutoScrollPosition;
            int y = PageMargin;
            int width = 0;
            foreach (PageView pageView in m_pageViews)
            {
                Size size = new Size((int)(pageView.Page.Size.Width * zoom), (int)(pageView.Page.Size.Height * zoom));
                // Centers each page horizontally, but never closer than PageMargin to the left
                // edge.
                int x = Math.Max(PageMargin, (this.ClientSize.Width - size.Width) / 2);
                pageView.Bounds = new Rectangle(x + scroll.X, y + scroll.Y, size.Width, size.Height);
                pageView.Zoom = zoom;
                y += size.Height + PageMargin;
                // Tracks the rightmost page edge plus a margin, which becomes the horizontal
                // scroll extent.
                width = Math.Max(width, x + size.Width + PageMargin);
            }
            foreach (CloseButtonControl closeButton in m_closeButtons)
            {
                foreach (PageView pageView in m_pageViews)
                {
                    // Each button goes 2 pixels inside the top-right corner of its document's
                    // first page view in list order.
                    if (pageView.Page.Document == closeButton.Document)
                    {
                        closeButton.Location = new Point(pageView.Right - closeButton.Width - 2, pageView.Top + 2);
                        break;
                    }
                }
            }
            // Horizontal scrolling is enabled only when the pages are wider than the client area.
            // The y value already includes the margin after the last page.
            this.AutoScrollMinSize = new Size(width > this.ClientSize.Width ? width : 0, y);
            this.InvalidatePages();
            // The control itself is invalidated too, so the background and the empty-view
            // placeholder repaint.
            this.Invalidate();
        }

        public void InvalidatePages()
        {
            foreach (PageView pageView in m_pageViews)
            {
                pageView.Invalidate();
            }
        }

        /// <summary>
        /// The page view showing the given page of the document, or null.
        /// </summary>
        public PageView GetPageView(Document document, int pageNumber)
        {
            // Linear scan that returns the first match, or null if no page matches.
            foreach (PageView pageView in m_pageViews)
            {
                if (pageView.Page.Document == document && pageView.Page.PageNumber == pageNumber)
                {
                    return pageView;
                }
            }
            return null;
        }

        /// <summary>
        /// Repaints every page before notifying subscribers.
        /// </summary>
        internal void OnTabSelected()
        {
            this.InvalidatePages();
            if (this.TabSelected != null)
            {
                this.TabSelected(this, EventArgs.Empty);
            }
        }

        internal void OnMatchBoxSelected(Document.MatchBox matchBox)
        {
            this.SelectedMatchBox = matchBox;
            if (this.MatchBoxSelected != null)
            {
                this.MatchBoxSelected(this, EventArgs.Empty);
            }
        }

        internal void OnTabDoubleClicked(Tab tab)
        {
            if (this.TabDoubleClicked != null)
            {
                this.TabDoubleClicked(this, tab);
            }
        }

        /// <summary>
        /// A click on a thumbnail takes the main view of the tagger to that page.
        /// </summary>
        internal void OnPageClicked(PageView pageView)
        {
            // Every click sets the current page view. Only a thumbnail view with a parent tagger
            // scrolls the tagger to the same 1-based position.
            this.CurrentPageView = pageView;
            if (this.ThumbNailView && this.ParentTagger != null)
            {
                this.ParentTagger.TopPageNumber = m_pageViews.IndexOf(pageView) + 1;
            }
        }

        /// <summary>
        /// In hand mode a drag anywhere on the pages scrolls the view.
        /// </summary>
        internal void StartGrab(Point screenPoint)
        {
            m_grabbing = true;
            m_grabPoint = screenPoint;
            this.Cursor = Cursors.SizeAll;
        }

        internal void Grab(Point screenPoint)
        {
            if (m_grabbing)
            {
                Point scroll = this.AutoScrollPosition;
                // Dragging moves the content with the mouse. Example: scrolled 200 down (Y = -200)
                // with the mouse moving 30 down sets Y to 200 - 30 = 170.
                this.AutoScrollPosition = new Point(-scroll.X - (screenPoint.X - m_grabPoint.X), -scroll.Y - (screenPoint.Y - m_grabPoint.Y));
                // Measures the next move from this point, so each step scrolls only by its own
                // movement.
                m_grabPoint = screenPoint;
                this.UpdateTopPage();
            }
        }

        internal void EndGrab()
        {
            m_grabbing = false;
            // Reassigning the property restores the cursor for the current mode.
            this.CursorMode = m_cursorMode;
        }

        private void SetTopPageNumber(int number)
        {
            if (number != m_topPageNumber)
            {
                m_topPageNumber = number;
                if (this.PageChanged != null)
                {
                    this.PageChanged(this, EventArgs.Empty);
                }
            }
        }

        private void UpdateTopPage()
        {
            for (int i = 0; i < m_pageViews.Count; i++)
            {
                // The first page whose bottom edge is below the top margin counts as the top page.
                // Example: if page 1 ends at -10 and page 2 ends at 800, page 2 becomes the top
                // page. If no page qualifies, the number stays unchanged.
                if (m_pageViews[i].Bottom > PageMargin)
                {
                    this.SetTopPageNumber(i + 1);
                    return;
                }
            }
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            if (this.CloseButtonClicked != null)
            {
                // Forwarded with the button as sender, so handlers can read its Document.
                this.CloseButtonClicked(sender, e);
            }
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            // Keeps the top page number in step with scroll bar moves.
            this.UpdateTopPage();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // The base handler scrolls first, so the recomputation sees the new page positions.
            this.UpdateTopPage();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The fit zoom levels depend on the client size, so a resize relays out the pages.
            this.LayoutPages();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // An empty view offers the first document.
            if (m_pageViews.Count == 0 && this.AddPage != null)
            {
                // Clicks are forwarded only while the view has no pages.
                this.AddPage(this, EventArgs.Empty);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_pageViews.Count == 0)
            {
                // An empty page with the add image, clicked to add a document.
                Rectangle page = new Rectangle(PageMargin, PageMargin, this.ClientSize.Width - 2 * PageMargin, Math.Min(this.ClientSize.Height - 2 * PageMargin, (this.ClientSize.Width - 2 * PageMargin) * 11 / 8));
                using (Pen pen = new Pen(Color.Gray))
                {
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    e.Graphics.DrawRectangle(pen, page);
                }
                Image image = Properties.Resources.IMG_TableAdd;
                // Draws the image at its own size, centered in the placeholder.
                e.Graphics.DrawImage(image, page.Left + (page.Width - image.Width) / 2, page.Top + (page.Height - image.Height) / 2, image.Width, image.Height);
            }
        }
    }
}
