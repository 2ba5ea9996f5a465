/*
 * Supplies fixed gradient colors and GDI+ path helpers for painting rounded, gradient-filled
 * controls such as a small close button. The colors are set once in the static constructor and
 * exposed through read-only static properties, so every caller sees the same values. GetRoundRect
 * builds a closed outline from straight sides and quarter-circle corners. DrawCloseButton uses the
 * all-corners version to fill a background that depends on the button state, outline it and draw a
 * cross over it. All members are static and the private constructor stops the class from being
 * instantiated.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System.Security.Permissions;

namespace DocuSign.BraroRia.Common
{
    public class GraphicsUtil
    {
        private static Color m_grayGradientStartColor;
        private static Color m_grayGradientEndColor;

        private static Color m_orangeMouseOverGradientStartColor;
        private static Color m_orangeMouseOverGradientEndColor;

        private static Color m_orangeMouseDownGradientStartColor;
        private static Color m_orangeMouseDownGradientEndColor;

        /// <summary>
        /// Default constructor
        /// </summary>
        private GraphicsUtil()
        {
        }

        static GraphicsUtil()
        {
            //grey color
            m_grayGradientStartColor = Color.FromArgb(255, 255, 255);
            m_grayGradientEndColor = Color.FromArgb(240, 240, 245);

            // MouseOver
            m_orangeMouseOverGradientStartColor = Color.FromArgb(255, 244, 204);
            m_orangeMouseOverGradientEndColor = Color.FromArgb(255, 208, 145);

            // MouseDown
            m_orangeMouseDownGradientStartColor = Color.FromArgb(255, 153, 65);
            m_orangeMouseDownGradientEndColor = Color.FromArgb(255, 213, 140);
        }

        /// <summary>
        /// The gray start color, which is white.
        /// </summary>
        public static Color GrayGradientStartColor
        {
            get
            {
                return m_grayGradientStartColor;
            }
        }

        public static Color GrayGradientEndColor
        {
            get
            {
                return m_grayGradientEndColor;
            }
        }

        public static Color OrangeMouseOverGradientStartColor
        {
            get
            {
                return m_orangeMouseOverGradientStartColor;
            }
        }

        public static Color OrangeMouseOverGradientEndColor
        {
            get
            {
                return m_orangeMouseOverGradientEndColor;
            }
        }

        public static Color OrangeMouseDownGradientStartColor
        {
            get
            {
                return m_orangeMouseDownGradientStartColor;
            }
        }

        public static Color OrangeMouseDownGradientEndColor
        {
            get
            {
                return m_orangeMouseDownGradientEndColor;
            }
        }

        public static GraphicsPath GetRoundRect(float x, float y, float width, float height, float radius)
        {
            GraphicsPath path = new GraphicsPath();

            // Each AddArc takes the bounding square of a full circle, with side 2 * radius, plus a
            // start angle and sweep in degrees. Angles run clockwise from the positive x axis
            // because GDI+ y grows downward: 270 is the top, 0 the right, 90 the bottom and 180
            // the left. When two segments' ends differ, GraphicsPath joins them with a straight
            // connector, so the outline stays one continuous figure.
            path.AddLine(x + radius, y, x + width - (radius * 2), y);  // Line
            // For x=0, y=0, width=40, height=20, radius=3, this corner's square spans (34,0) to
            // (40,6), and the arc sweeps from its top point (37,0) to its right point (40,3).
            path.AddArc(x + width - (radius * 2), y, radius * 2, radius * 2, 270, 90); // Corner
            path.AddLine(x + width, y + radius, x + width, y + height - (radius * 2)); // Line
            path.AddArc(x + width - (radius * 2), y + height - (radius * 2), radius * 2, radius * 2, 0, 90); // Corner
            path.AddLine(x + width - (radius * 2), y + height, x + radius, y + height); // Line
            path.AddArc(x, y + height - (radius * 2), radius * 2, radius * 2, 90, 90); // Corner
            path.AddLine(x, y + height - (radius * 2), x, y + radius); // Line
            path.AddArc(x, y, radius * 2, radius * 2, 180, 90); // Corner
            path.CloseFigure();

            return path;
        }


        public static GraphicsPath GetRoundRect(float x, float y, float width, float height, float radius, bool roundTop, bool roundBottom)
        {
            GraphicsPath path = new GraphicsPath();

            // innerY and innerBottom are where the straight left and right sides start and end.
            // Each is pulled in by radius at a rounded edge and stays at the outer edge where the
            // corners are square. For y=10, height=30, radius=4 with only roundTop, innerY=14 and
            // innerBottom=40.
            float innerY = y;
            float innerBottom = y + height;

            if (roundTop)
            {
                innerY += radius;
            }

            if (roundBottom)
            {
                innerBottom -= radius;
            }

            if (roundTop)
            {
                //Top left arc  
                path.AddArc(x, y, radius * 2, radius * 2, 180, 90);
                path.AddLine(x + radius, y, x + width - (radius * 2), y);
                // Top right arc
                path.AddArc(x + width - (radius * 2), y, radius * 2, radius * 2, 270, 90);
            }
            else
            {
                path.AddLine(x, y, x + width, y);
            }

            // Right side
            path.AddLine(x + width, innerY, x + width, innerBottom);
            // Bottom arcs
            if (roundBottom)
            {
                path.AddArc(x + width - (radius * 2), y + height - (radius * 2), radius * 2, radius * 2, 0, 90);
                path.AddLine(x + width - (radius * 2), y + height, x + radius, y + height);
                path.AddArc(x, y + height - (radius * 2), radius * 2, radius * 2, 90, 90);
            }
            else
            {
                path.AddLine(x + width, y + height, x, y + height);
            }

            path.AddLine(x, innerBottom, x, innerY);
            path.CloseFigure();

            return path;
        }

        /// <summary>
        /// Paints the button into g at the given bounds and returns the outline path. The method
        /// does not dispose the path, so disposing it is left to the caller.
        /// </summary>
        public static GraphicsPath DrawCloseButton(Graphics g, int x, int y, int width, int height, bool mouseOver, bool mouseDown)
        {
            GraphicsPath path = GetRoundRect(x, y, width, height, 2);

            // mouseDown is checked first, so a pressed button shows the pressed gradient even when
            // mouseOver is also true.
            if (mouseDown)
            {
                Logger.Write("render MouseDown", LogCategories.Common.ToString(), 2);
                // The brush spans exactly the button bounds in vertical mode, so the start color
                // sits at y and the end color at y + height. The using block disposes the brush
                // after its single fill.
                using (LinearGradientBrush headerBrush = new LinearGradientBrush(new Rectangle(x, y, width, height), OrangeMouseDownGradientStartColor, OrangeMouseDownGradientEndColor, LinearGradientMode.Vertical))
                {
                    g.FillPath(headerBrush, path);
                }
            }
            else if (mouseOver)
            {
                Logger.Write("render MouseOver", LogCategories.Common.ToString(), 2);
                using (LinearGradientBrush headerBrush = new LinearGradientBrush(new Rectangle(x, y, width, height), OrangeMouseOverGradientStartColor, OrangeMouseOverGradientEndColor, LinearGradientMode.Vertical))
                {
                    g.FillPath(headerBrush, path);
                }
            }
            else
            {
                Logger.Write("render AllWhite", LogCategories.Common.ToString(), 2);
                // Brushes.White is a shared system brush, so it is used directly and not disposed.
                g.FillPath(Brushes.White, path);
            }

            // The outline and cross are drawn after the fill so they stay on top. The cross runs
            // corner to corner, inset by 3 pixels: for x=0, y=0, width=16, height=16, the lines go
            // from (3,3) to (13,13) and from (3,13) to (13,3).
            g.DrawPath(Pens.Black, path);
            g.DrawLine(Pens.Black, x + 3, y + 3, x + width - 3, y + height - 3);
            g.DrawLine(Pens.Black, x + 3, y + height - 3, x + width - 3, y + 3);

            return path;
        }
    }
}
