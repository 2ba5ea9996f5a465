/*
 * Draws one page of a document at a zoom factor and turns mouse and drag input on it into edits
 * through the owning PagesView and its Tagger. Mouse points are first converted to page units. The
 * mouse-down handler then picks the mode: thumbnail click, hand-grab scrolling, match-box editing
 * in IdrRegionsMode, placing a pending palette tab, or selecting and dragging tabs. The owner's
 * MovingTab and MovingTabAnchor flags carry a tab drag from mouse-down through mouse-move to
 * mouse-up, which commits the changes and clears the flags. Page holds a page's number and size,
 * and GetPages reads those sizes from the PDF bytes.
 */
namespace DocuSign.BraroRia.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using DocuSign.BraroRia.Common;
    using DocuSignApi = DocuSign.BraroRia.Common.DocuSignApi;

    /// <summary>
    /// One page of a document in a PagesView: the page, its tabs and its match boxes.
    /// </summary>
    public class PageView : Control
    {
        public delegate void TabDoubleClickedEventHandler(object sender, Tab tab);

        /// <summary>
        /// The PagesView holding this page; it keeps the state shared between pages, such as the
        /// current page, the pending tab, the drag flags and the selected match box.
        /// </summary>
        private PagesView m_owner;
        private Page m_page;
        /// <summary>
        /// Client pixels per page unit: ToPagePoint divides by it and OnPaint scales by it.
        /// </summary>
        private float m_zoom = 1f;
        /// <summary>
        /// Page point of the press; while a match box is dragged it is advanced on each move, so
        /// each move adds only its own delta.
        /// </summary>
        private Point m_mouseDownPoint;
        /// <summary>
        /// Set once a dragged tab really changes position, so OnTabsMoved is raised only for real
        /// moves.
        /// </summary>
        private bool m_tabsMoved;
        /// <summary>
        /// Match box under the press, or null; null during a left drag in regions mode means a new
        /// box is being drawn.
        /// </summary>
        private Document.MatchBox m_movingMatchBox;
        /// <summary>
        /// The box being drawn, in page units; Rectangle.Empty when none is drawn.
        /// </summary>
        private Rectangle m_newMatchBox = Rectangle.Empty;
        private ToolTip m_toolTip = new ToolTip();
        /// <summary>
        /// The tab the tooltip was last set for, so the text is rebuilt only when the hovered tab
        /// changes.
        /// </summary>
        private Tab m_toolTipTab;

        public PageView(PagesView owner, Page page)
        {
            m_owner = owner;
            m_page = page;
            // Double buffering with all painting done in OnPaint keeps dragging from flickering,
            // and ResizeRedraw repaints the whole control on resize.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            this.BackColor = Color.White;
            // Thumbnail pages take no drops.
            this.AllowDrop = !owner.ThumbNailView;
        }

        public Page Page
        {
            get { return m_page; }
        }

        public float Zoom
        {
            get { return m_zoom; }
            set { m_zoom = value; }
        }

        private Tagger Tagger
        {
            get { return m_owner.ParentTagger; }
        }

        /// <summary>
        /// Converts a point of this control to page units.
        /// </summary>
        public Point ToPagePoint(Point clientPoint)
        {
            // Truncates toward zero: at zoom 1.5 the client point (100, 50) maps to (66, 33).
            return new Point((int)(clientPoint.X / m_zoom), (int)(clientPoint.Y / m_zoom));
        }

        /// <summary>
        /// The topmost tab under a point in page units, or null.
        /// </summary>
        public Tab HitTestTab(Point pagePoint)
        {
            List<Tab> tabs = this.Tagger.GetPageTabs(m_page);
            // Tabs are drawn in list order, so the last one is on top; scanning backwards returns
            // the topmost hit. A hit on either the body or the anchor counts.
            for (int i = tabs.Count - 1; i >= 0; i--)
            {
                if (tabs[i].HitTest(pagePoint.X, pagePoint.Y) || tabs[i].HitTestAnchor(pagePoint.X, pagePoint.Y))
                {
                    return tabs[i];
                }
            }
            return null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(Color.White);
            if (this.Tagger == null)
            {
                return;
            }
            // Everything drawn until the reset below is in page units.
            g.ScaleTransform(m_zoom, m_zoom);
            m_page.Draw(g);
            foreach (Tab tab in this.Tagger.GetPageTabs(m_page))
            {
                tab.Draw(g);
            }
            // Match boxes appear only in regions mode and never on thumbnails; the owner's
            // selected box is drawn highlighted.
            if (this.Tagger.IdrRegionsMode && !m_owner.ThumbNailView)
            {
                foreach (Document.MatchBox matchBox in m_page.Document.MatchBoxes.GetMatchBoxesForPage(m_page.PageNumber))
                {
                    matchBox.Draw(g, matchBox == m_owner.SelectedMatchBox, true);
                }
                if (!m_newMatchBox.IsEmpty)
                {
                    // A box still being dragged out is drawn as a temporary MatchBox that is not
                    // added to the document.
                    new Document.MatchBox(m_page.Document, m_page.PageNumber, m_newMatchBox).Draw(g, true, true);
                }
            }
            // The frame is drawn after the reset, in client pixels, so its width does not grow
            // with zoom; the current thumbnail gets a 3-pixel highlight frame.
            g.ResetTransform();
            using (Pen pen = new Pen(m_owner.CurrentPageView == this && m_owner.ThumbNailView ? SystemColors.Highlight : Color.Gray, m_owner.CurrentPageView == this && m_owner.ThumbNailView ? 3 : 1))
            {
                g.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Point p = this.ToPagePoint(e.Location);
            // Stored in page units, as is every point later compared with it.
            m_mouseDownPoint = p;
            m_tabsMoved = false;
            m_owner.CurrentPageView = this;
            if (m_owner.ThumbNailView)
            {
                m_owner.OnPageClicked(this);
                return;
            }
            if (e.Button == MouseButtons.Left && m_owner.CursorMode == CursorModes.Hand)
            {
                // Hand grabbing uses screen coordinates from Control.MousePosition, not page
                // units.
                m_owner.StartGrab(Control.MousePosition);
                return;
            }
            if (this.Tagger.IdrRegionsMode)
            {
                if (e.Button == MouseButtons.Left)
                {
                    m_movingMatchBox = null;
                    // There is no break, so where boxes overlap the last one in the list that
                    // contains the point is taken; when none contains it, m_movingMatchBox stays
                    // null.
                    foreach (Document.MatchBox matchBox in m_page.Document.MatchBoxes.GetMatchBoxesForPage(m_page.PageNumber))
                    {
                        if (matchBox.Rectangle.Contains(p))
                        {
                            m_movingMatchBox = matchBox;
                        }
                    }
                    // Reported to the owner even when null.
                    m_owner.OnMatchBoxSelected(m_movingMatchBox);
                }
                return;
            }
            if (e.Button == MouseButtons.Left && m_owner.AddingTab != null)
            {
                // A palette tab chosen without dragging is placed where the page is clicked.
                this.Tagger.PlaceTab(m_owner.AddingTab, m_page, p);
                m_owner.AddingTab = null;
                return;
            }
            Tab hit = this.HitTestTab(p);
            // Ctrl with the left button asks for a multi-selection, and any other click passes
            // false; a null hit is passed as well.
            this.Tagger.SelectTab(hit, (Control.ModifierKeys & Keys.Control) == Keys.Control && e.Button == MouseButtons.Left);
            if (hit != null && e.Button == MouseButtons.Left && !this.Tagger.ReadOnly)
            {
                // The anchor is dragged only when the tab is anchored to a string that was not
                // found and the press lands on the anchor; otherwise the tab itself moves.
                m_owner.MovingTabAnchor = hit.AnchoredToNonExistingString && hit.HitTestAnchor(p.X, p.Y);
                m_owner.MovingTab = !m_owner.MovingTabAnchor;
                foreach (Tab tab in this.Tagger.SelectedTabs)
                {
                    // Each selected tab keeps its own offset from the press point, so the whole
                    // group moves together without jumping.
                    tab.MouseDragOffset = new Point(p.X - tab.X, p.Y - tab.Y);
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_owner.ThumbNailView || this.Tagger == null)
            {
                return;
            }
            Point p = this.ToPagePoint(e.Location);
            if (e.Button == MouseButtons.Left && m_owner.CursorMode == CursorModes.Hand)
            {
                m_owner.Grab(Control.MousePosition);
            }
            else if (e.Button == MouseButtons.Left && this.Tagger.IdrRegionsMode)
            {
                if (m_movingMatchBox != null)
                {
                    // Moves by the delta since the last event and then resets the base: from (10,
                    // 10) to (14, 12) the box moves by (4, 2).
                    m_movingMatchBox.X += p.X - m_mouseDownPoint.X;
                    m_movingMatchBox.Y += p.Y - m_mouseDownPoint.Y;
                    m_mouseDownPoint = p;
                }
                else
                {
                    // Orders the corners so that dragging up or left still gives a positive size:
                    // from (50, 40) to (20, 60) gives left 20, top 40, right 50, bottom 60.
                    m_newMatchBox = Rectangle.FromLTRB(Math.Min(p.X, m_mouseDownPoint.X), Math.Min(p.Y, m_mouseDownPoint.Y), Math.Max(p.X, m_mouseDownPoint.X), Math.Max(p.Y, m_mouseDownPoint.Y));
                }
                this.Invalidate();
            }
            else if (e.Button == MouseButtons.Left && (m_owner.MovingTab || m_owner.MovingTabAnchor))
            {
                foreach (Tab tab in this.Tagger.SelectedTabs)
                {
                    // Only selected tabs on this page move; selected tabs on other pages stay
                    // where they are.
                    if (tab.Document == m_page.Document && tab.PageNumber == m_page.PageNumber)
                    {
                        // Clamps the tab inside the page: on a 600-wide page a 100-wide tab
                        // dragged to x 550 stops at 500, and a negative x becomes 0.
                        int x = Math.Max(0, Math.Min(p.X - tab.MouseDragOffset.X, (int)(m_page.Size.Width - tab.Width)));
                        int y = Math.Max(0, Math.Min(p.Y - tab.MouseDragOffset.Y, (int)(m_page.Size.Height - tab.Height)));
                        if (m_owner.MovingTabAnchor)
                        {
                            // Shifts the anchor by the tab's own move, so the offset between them
                            // is kept; it uses the old X and Y, so it must run before they are
                            // assigned.
                            tab.AnchorPoint = new PointF(tab.AnchorPoint.X + x - tab.X, tab.AnchorPoint.Y + y - tab.Y);
                        }
                        m_tabsMoved = m_tabsMoved || x != tab.X || y != tab.Y;
                        tab.X = x;
                        tab.Y = y;
                    }
                }
                this.Invalidate();
            }
            else if (e.Button == MouseButtons.None)
            {
                // With no button down only the tooltip follows the mouse.
                this.ShowTabToolTip(this.HitTestTab(p));
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (m_owner.ThumbNailView || this.Tagger == null)
            {
                return;
            }
            m_owner.EndGrab();
            // A drawn box must be wider and taller than 4 page units; a plain click or a small
            // slip is discarded.
            if (!m_newMatchBox.IsEmpty && m_newMatchBox.Width > 4 && m_newMatchBox.Height > 4)
            {
                Document.MatchBox matchBox = new Document.MatchBox(m_page.Document, m_page.PageNumber, m_newMatchBox);
                m_page.Document.MatchBoxes.Add(matchBox);
                // Both a new box and a moved one are marked with SetDirty when the mouse is
                // released.
                matchBox.SetDirty();
                m_owner.OnMatchBoxSelected(matchBox);
            }
            else if (m_movingMatchBox != null)
            {
                m_movingMatchBox.SetDirty();
            }
            // Drag state is cleared on every release, whatever mode the press started.
            m_newMatchBox = Rectangle.Empty;
            m_movingMatchBox = null;
            if (m_tabsMoved)
            {
                this.Tagger.OnTabsMoved();
            }
            m_owner.MovingTab = false;
            m_owner.MovingTabAnchor = false;
            m_tabsMoved = false;
            // Releasing the right button opens the page context menu at the client point.
            if (e.Button == MouseButtons.Right)
            {
                this.Tagger.ShowPageContextMenu(this, e.Location);
            }
            this.Invalidate();
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            Tab hit = m_owner.ThumbNailView ? null : this.HitTestTab(this.ToPagePoint(e.Location));
            if (hit != null)
            {
                m_owner.OnTabDoubleClicked(hit);
            }
        }

        protected override void OnDragOver(DragEventArgs drgevent)
        {
            base.OnDragOver(drgevent);
            // A drop is accepted only while a palette tab is pending and the drag carries Tab
            // data.
            drgevent.Effect = m_owner.AddingTab != null && drgevent.Data.GetDataPresent(typeof(Tab)) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop(drgevent);
            if (m_owner.AddingTab != null)
            {
                // Drag coordinates are on the screen; they are turned into client and then page
                // units.
                Point p = this.ToPagePoint(this.PointToClient(new Point(drgevent.X, drgevent.Y)));
                this.Tagger.PlaceTab(m_owner.AddingTab, m_page, p);
                m_owner.AddingTab = null;
            }
        }

        /// <summary>
        /// Shows what a tab is, who it belongs to and where it is.
        /// </summary>
        private void ShowTabToolTip(Tab tab)
        {
            // Mouse moves over the same tab repeat; returning early skips rebuilding the same
            // text.
            if (tab == m_toolTipTab)
            {
                return;
            }
            m_toolTipTab = tab;
            if (tab == null)
            {
                m_toolTip.SetToolTip(this, string.Empty);
                return;
            }
            Recipient recipient = this.Tagger.GetTabRecipient(tab);
            if (recipient == null)
            {
                m_toolTip.SetToolTip(this, Properties.Resources.PageView_ToolTipNoRecipient);
                return;
            }
            string text;
            string who = recipient.DisplayName;
            string label = string.IsNullOrEmpty(tab.Label) ? tab.TabTypeString : tab.Label;
            string value = tab.Value;
            // Signature-like tabs show their type string and value, and a signer attachment adds a
            // hint line.
            if (tab.IsSigningTab || tab.TabType == DocuSignApi.TabTypeCode.InitialHere || tab.TabType == DocuSignApi.TabTypeCode.SignerAttachment)
            {
                text = string.Format(Properties.Resources.PageView_ToolTipSignature, tab.TabTypeString, tab.X, tab.Y, value, who);
                if (tab.TabType == DocuSignApi.TabTypeCode.SignerAttachment)
                {
                    text += Environment.NewLine + Properties.Resources.PageView_ToolTipSignerAttachmentHint;
                }
            }
            else if (tab.IsFormFieldTab && tab.CustomTabType == DocuSignApi.CustomTabType.List)
            {
                text = string.Format(Properties.Resources.PageView_ToolTipList, label, tab.X, tab.Y, value, who);
            }
            else if (tab.IsFormFieldTab)
            {
                // The empty string fills one slot of the custom-field format.
                text = string.Format(Properties.Resources.PageView_ToolTipDataCustom, label, tab.X, tab.Y, value, string.Empty, who);
            }
            else
            {
                text = string.Format(Properties.Resources.PageView_ToolTipData, label, tab.X, tab.Y, who);
            }
            m_toolTip.SetToolTip(this, text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// A page of a document: its number and its size in page units (points).
    /// </summary>
    public class Page
    {
        private Document m_document;
        private int m_pageNumber;
        private SizeF m_size;

        public Page(Document document, int pageNumber, SizeF size)
        {
            m_document = document;
            m_pageNumber = pageNumber;
            m_size = size;
        }

        public Document Document
        {
            get { return m_document; }
        }

        /// <summary>
        /// The 1-based page number within the document.
        /// </summary>
        public int PageNumber
        {
            get { return m_pageNumber; }
        }

        public SizeF Size
        {
            get { return m_size; }
        }

        /// <summary>
        /// The pages of a document with the sizes the rasterizer reads; a document without bytes
        /// gets letter-size pages.
        /// </summary>
        public static List<Page> GetPages(Document document)
        {
            List<Page> pages = new List<Page>();
            // The rasterizer is used only when there is more than one byte of PDF; otherwise the
            // page count comes from document.Pages.
            if (document.PdfBytesSize > 1)
            {
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(document.PdfBytes))
                {
                    TallComponents.PDF.Rasterizer.Document pdf = new TallComponents.PDF.Rasterizer.Document(stream);
                    for (int i = 0; i < pdf.Pages.Count; i++)
                    {
                        TallComponents.PDF.Rasterizer.Page pdfPage = pdf.Pages[i];
                        // i + 1 turns the rasterizer's 0-based index into the 1-based PageNumber.
                        pages.Add(new Page(document, i + 1, new SizeF((float)pdfPage.Width, (float)pdfPage.Height)));
                    }
                }
            }
            else
            {
                for (int i = 0; i < document.Pages; i++)
                {
                    pages.Add(new Page(document, i + 1, new SizeF(612, 792)));
                }
            }
            return pages;
        }

        /// <summary>
        /// Draws the page in page units: the rasterizer's rendering is a white page of its size.
        /// </summary>
        public void Draw(Graphics g)
        {
            // Fills in page units, so at zoom 2 a 612 by 792 page covers 1224 by 1584 client
            // pixels.
            g.FillRectangle(Brushes.White, 0, 0, m_size.Width, m_size.Height);
        }
    }
}
