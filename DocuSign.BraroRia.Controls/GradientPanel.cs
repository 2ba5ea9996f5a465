/*
 * Panel that paints its own appearance in layers. A two-color linear gradient fills the whole
 * control, followed by optional header text, a folder-tab shape rising at the right with a logo, a
 * centered background image, and one-pixel borders chosen per side. Every appearance property is
 * stored in a field, and its setter calls Refresh, so each change repaints at once. All drawing
 * happens in OnPaintBackground, which OnResize also calls directly to redraw at the new size.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DocuSign.BraroRia.Controls
{
    public partial class GradientPanel : Panel
    {
        Color m_gradientStartColor;
        Color m_gradientEndColor;
        LinearGradientMode m_gradientMode;
        PointF m_headerLocation;
        Color m_headerColor;
        Font m_headerFont;
        /// <summary>
        /// Starts empty so an unset header draws nothing; the constructor then replaces it with a
        /// default text.
        /// </summary>
        string m_headerText = string.Empty;
        bool m_logoFolderTab;
        /// <summary>
        /// Only the tab and border colors get initializers here. The other fields are set through
        /// properties in the constructor or keep type defaults, so borders are off and there is no
        /// tab or logo.
        /// </summary>
        Color m_logoFolderTabColor = Color.White;
        Image m_logoImage;
        Color m_borderColor = Color.Black;
        bool m_borderTop;
        bool m_borderBottom;
        bool m_borderLeft;
        bool m_borderRight;

        public GradientPanel()
        {
            InitializeComponent();

            // Turn on double-buffering and eliminate background refresh noise
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            // With all painting done in the paint message and user painting on, the erase step is
            // skipped and OnPaintBackground draws into the double buffer, which avoids flicker.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            // These defaults go through the property setters, so each also triggers a Refresh;
            // designer code such as FindPane's then overrides them.
            GradientStartColor = Color.FromArgb(255, 89, 135, 214);
            GradientEndColor = Color.FromArgb(255, 7, 59, 150);
            GradientMode = LinearGradientMode.Vertical;
            HeaderLocation = new Point(3, 3);
            HeaderColor = Color.White;
            HeaderFont = new Font("Arial", 12, FontStyle.Bold);
            HeaderText = "Header";
        }

        public Color GradientStartColor
        {
            get
            {
                return m_gradientStartColor;
            }
            set
            {
                m_gradientStartColor = value;
                // Refresh repaints immediately, so setting several properties in a row paints once
                // per property.
                this.Refresh();
            }
        }

        public Color GradientEndColor
        {
            get
            {
                return m_gradientEndColor;
            }
            set
            {
                m_gradientEndColor = value;
                this.Refresh();
            }
        }

        public LinearGradientMode GradientMode
        {
            get
            {
                return m_gradientMode;
            }
            set
            {
                m_gradientMode = value;
                this.Refresh();
            }
        }

        public Point HeaderLocation
        {
            get
            {
                // Stored as PointF for DrawString but exposed as Point. Since the setter only
                // stores whole numbers, the int casts lose nothing.
                return new Point((int)m_headerLocation.X, (int)m_headerLocation.Y);
            }
            set
            {
                m_headerLocation = new PointF(value.X, value.Y);
                this.Refresh();
            }
        }

        public Color HeaderColor
        {
            get
            {
                return m_headerColor;
            }
            set
            {
                m_headerColor = value;
                this.Refresh();
            }
        }

        public Font HeaderFont
        {
            get
            {
                return m_headerFont;
            }
            set
            {
                m_headerFont = value;
                this.Refresh();
            }
        }

        public string HeaderText
        {
            get
            {
                return m_headerText;
            }
            set
            {
                m_headerText = value;
                this.Refresh();
            }
        }

        public bool LogoFolderTab
        {
            get
            {
                return m_logoFolderTab;
            }
            set
            {
                m_logoFolderTab = value;
                this.Refresh();
            }
        }

        public Color LogoFolderTabColor
        {
            get
            {
                return m_logoFolderTabColor;
            }
            set
            {
                m_logoFolderTabColor = value;
                this.Refresh();
            }
        }

        public Image LogoImage
        {
            get
            {
                return m_logoImage;
            }
            set
            {
                m_logoImage = value;
                this.Refresh();
            }
        }

        public Color BorderColor
        {
            get
            {
                return m_borderColor;
            }
            set
            {
                m_borderColor = value;
                this.Refresh();
            }
        }

        public bool BorderTop
        {
            get
            {
                return m_borderTop;
            }
            set
            {
                m_borderTop = value;
                this.Refresh();
            }
        }

        public bool BorderBottom
        {
            get
            {
                return m_borderBottom;
            }
            set
            {
                m_borderBottom = value;
                this.Refresh();
            }
        }

        public bool BorderLeft
        {
            get
            {
                return m_borderLeft;
            }
            set
            {
                m_borderLeft = value;
                this.Refresh();
            }
        }

        public bool BorderRight
        {
            get
            {
                return m_borderRight;
            }
            set
            {
                m_borderRight = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Paints each layer over the last in a fixed order: gradient, header, tab, logo,
        /// background image, borders. A zero width or height makes the LinearGradientBrush
        /// constructor throw, and the empty catch then skips that pass.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            try
            {
                // Get data from OnPaint event
                Graphics graphics = pevent.Graphics;
                // Get the clipping cube
                Rectangle rectangle = new Rectangle(0, 0, this.Width, this.Height);
                // Create the brush
                LinearGradientBrush brush = new LinearGradientBrush(
                    rectangle, GradientStartColor, GradientEndColor, GradientMode);
                // Fill rectangle
                graphics.FillRectangle(brush, rectangle);
                if (brush != null) brush.Dispose();

                // Turn on high quality drawing for folder tab, images, and text
                graphics.SmoothingMode = SmoothingMode.AntiAlias;

                // Draw header
                if (!(String.IsNullOrEmpty(HeaderText)))
                {
                    // Drawn with anti-aliasing at HeaderLocation, measured from the panel's
                    // top-left; empty or null text skips this step.
                    SolidBrush headerBrush = new SolidBrush(HeaderColor);
                    graphics.DrawString(HeaderText, HeaderFont, headerBrush, HeaderLocation);
                    headerBrush.Dispose();
                }

                // Draw folder tab
                if (LogoFolderTab)
                {
                    SolidBrush logoColorBrush = new SolidBrush(LogoFolderTabColor);

                    // The polygon runs along a 4-pixel strip at the bottom, then rises on a
                    // 42-pixel slant into a 170-pixel tab at the right that reaches up to y = 6.
                    // For a 400 by 60 panel the points are (0,56), (188,56), (230,6), (400,6),
                    // (400,60) and (0,60).
                    PointF p1 = new System.Drawing.PointF(0, this.Height - 4);
                    PointF p2 = new System.Drawing.PointF(
                        this.Width - 170 - 42, p1.Y);
                    PointF p3 = new System.Drawing.PointF(
                        this.Width - 170, 6);
                    PointF p4 = new System.Drawing.PointF(this.Width, 6);
                    PointF p5 = new System.Drawing.PointF(this.Width, this.Height);
                    PointF p6 = new System.Drawing.PointF(0, this.Height);

                    PointF[] curvePoints = { p1, p2, p3, p4, p5, p6 };
                    graphics.FillPolygon(logoColorBrush, curvePoints);
                    logoColorBrush.Dispose();
                }

                // Draw logo
                if (LogoImage != null)
                {
                    Point position = new Point();

                    // Draw logo within folder tab
                    if (LogoFolderTab)
                    {
                        // Centers the logo in the 170-pixel tab. For a 400-pixel panel and a
                        // 50-pixel logo, X = 400 - 50 - 60 = 290, so the logo spans 290 to 340
                        // around the tab's center at 315; integer division drops an odd half
                        // pixel.
                        position.X = this.Width - this.LogoImage.Width - (170 - this.LogoImage.Width) / 2;
                        position.Y = 6;
                    }
                    // Draw logo at the right of the panel
                    else
                    {
                        // Without a tab, the logo sits 10 pixels from the right edge and is
                        // centered vertically: a 32-pixel logo in a 60-pixel panel gets Y = 14.
                        position.X = this.Width - this.LogoImage.Width - 10;
                        position.Y = (this.Height - this.LogoImage.Height) / 2;
                    }

                    // Draw logo
                    graphics.DrawImage(LogoImage, position);
                }

                // Draw background image, if any
                if (this.BackgroundImage != null)
                {
                    // Draw image in the center of the panel
                    int x = (this.Width - this.BackgroundImage.Width) / 2;
                    // The image keeps its natural size. If it is larger than the panel, the
                    // offsets go negative and it is cut off about evenly on both sides.
                    int y = (this.Height - this.BackgroundImage.Height) / 2;

                    // Draw image
                    graphics.DrawImage(
                        this.BackgroundImage, x, y,
                        this.BackgroundImage.Width, this.BackgroundImage.Height);
                }

                // Restore high quality drawing back to normal
                graphics.SmoothingMode = SmoothingMode.None;            

                // Draw borders
                Pen borderPen = new Pen(BorderColor);
                // Borders are drawn after smoothing is turned off so the lines stay one crisp
                // pixel wide. Width - 1 and Height - 1 are the last visible column and row.
                if (BorderTop) graphics.DrawLine(borderPen, 0, 0, this.Width - 1, 0);
                if (BorderBottom) graphics.DrawLine(borderPen, 0, this.Height - 1, this.Width - 1, this.Height - 1);
                if (BorderLeft) graphics.DrawLine(borderPen, 0, 0, 0, this.Height - 1);
                if (BorderRight) graphics.DrawLine(borderPen, this.Width - 1, 0, this.Width - 1, this.Height - 1);
                borderPen.Dispose();

            }
            catch
            {

            }
        }

        /// <summary>
        /// Repaints at the new size right away through a Graphics from CreateGraphics, calling
        /// OnPaintBackground directly instead of waiting for a paint message. Any exception here is
        /// discarded, as in painting.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            try
            {
                // Repaint the background at the new size
                using (Graphics graphics = this.CreateGraphics())
                {
                    // Get the clipping cube for the background
                    Rectangle rectangle = new Rectangle(0, 0, this.Width, this.Height);

                    // Fill the background
                    OnPaintBackground(new PaintEventArgs(graphics, rectangle));
                }
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Builds a closed rounded-rectangle path, clockwise from the top edge, with each corner a
        /// quarter arc in a box twice the radius wide. Within one figure, GraphicsPath joins each
        /// segment to the next with a straight line, so the gaps between line ends and arc starts
        /// close up. The caller owns the returned path and should dispose it.
        /// </summary>
        private GraphicsPath GetRoundRect(float X, float Y, float width, float height, float radius)
        {
            GraphicsPath gp = new GraphicsPath();

            gp.AddLine(X + radius, Y, X + width - (radius * 2), Y);
            gp.AddArc(X + width - (radius * 2), Y, (radius * 2), (radius * 2), 270, 90);
            gp.AddLine(X + width, Y + radius, X + width, Y + height - (radius * 2));
            gp.AddArc(X + width - (radius * 2), Y + height - (radius * 2), (radius * 2), (radius * 2), 0, 90);
            gp.AddLine(X + width - (radius * 2), Y + height, X + radius, Y + height);
            gp.AddArc(X, Y + height - (radius * 2), (radius * 2), (radius * 2), 90, 90);
            gp.AddLine(X, Y + height - (radius * 2), X, Y + radius);
            gp.AddArc(X, Y, (radius * 2), (radius * 2), 180, 90);
            gp.CloseFigure();

            return gp;
        }
    }
}
