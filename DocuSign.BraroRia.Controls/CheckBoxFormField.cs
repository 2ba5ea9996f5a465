/*
 * An owner-drawn check box. A click toggles Checked and raises CheckedChanged. Mouse down, up and
 * leave track a pressed state that only changes the painting. Every state change calls Invalidate,
 * and OnPaint redraws a white square (light gray while pressed) with a dark-blue border and, when
 * checked, a dark-green tick scaled to the control's size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DocuSign.BraroRia.Controls
{
    public class CheckBoxFormField : UserControl
    {
        #region CheckBoxFormField Constructor

        /// <summary>
        /// Empty constructor to support Visual Studio Designer.
        /// </summary>
        public CheckBoxFormField()
        {
            InitializeComponent();
        }

        #endregion

        #region CheckBoxFormField Control: Protected Member Properties

        /// <summary>
        /// The backing field for Checked; it is protected so subclasses can read it directly.
        /// </summary>
        protected bool m_checked;
        /// <summary>
        /// Cleared on mouse up and on mouse leave, so pressing and then dragging off the control
        /// does not leave it gray.
        /// </summary>
        protected bool m_mouseDown;

        #endregion

        #region CheckBoxFormField Control: Public Member Properties

        /// <summary>
        /// Checkbox checked property.
        /// </summary>
        public bool Checked
        {
            get { return m_checked; }
            // Setting the value only repaints; CheckedChanged is raised only by a mouse click.
            set
            {
                m_checked = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Occurs when the checkbox is clicked.
        /// </summary>
        public event EventHandler CheckedChanged;

        #endregion

        #region CheckBoxFormField Event Handlers

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // The toggle goes through the property, so a repaint is requested before the event
            // handlers run.
            Checked = !Checked;
            if (CheckedChanged != null)
                CheckedChanged(this, EventArgs.Empty);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            m_mouseDown = true;
            Invalidate();

        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            m_mouseDown = false;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            m_mouseDown = false;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Any exception while painting is caught and ignored, leaving whatever was already
            // drawn.
            try
            {

                Graphics g = e.Graphics;

                g.Clear(Color.LightYellow);

                float height = Height;
                float width = Width;

                // This fill covers the whole client area, painting over the LightYellow clear.
                g.FillRectangle(m_mouseDown ? Brushes.LightGray : Brushes.White, new RectangleF(0, 0, width, height));

                using (Pen lPen = new Pen(Color.DarkBlue, 1.0f))
                {
                    // The border runs to width-1 and height-1 so its right and bottom edges stay
                    // inside the client area; point5 closes the outline.
                    PointF point1 = new PointF(0.0f, 0.0f);
                    PointF point2 = new PointF(width - 1, 0.0f);
                    PointF point3 = new PointF(width - 1, height - 1);
                    PointF point4 = new PointF(0.0f, height - 1);
                    PointF point5 = new PointF(0.0f, 0.0f);

                    g.DrawLines(lPen, new PointF[] { point1, point2, point3, point4, point5 });
                }

                if (m_checked)
                {
                    // The tick's stroke width scales with the width: 2 px at the default 16 px, 4
                    // px at 32 px.
                    using (Pen mPen = new Pen(Color.DarkGreen, (2.0f * width) / 16.0f))
                    {
                        using (Brush mBrush = new SolidBrush(Color.DarkGreen))
                        {
                            // For the default 16x16 size, the tick runs through (3,7), (7,11) and
                            // (12,3).
                            PointF point1 = new PointF(((width / 4.0f)) - 1, ((height / 2.0f) - 1));
                            PointF point2 = new PointF(((width / 2.0f)) - 1, ((3.0f * height / 4.0f)) - 1);
                            PointF point3 = new PointF(((3.0f * width / 4.0f)) , ((height / 4.0f)) - 1);

                            g.DrawLines(mPen, new PointF[] { point1, point2, point3 });
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }        

        #endregion

        #region IDisposable Overrides

        /// <summary>
        /// Clean up all resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CheckBoxFormField
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.MinimumSize = new System.Drawing.Size(4, 4);
            this.Name = "CheckBoxFormField";
            this.Size = new System.Drawing.Size(16, 16);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
