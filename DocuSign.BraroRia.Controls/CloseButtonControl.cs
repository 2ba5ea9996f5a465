/*
 * An owner-painted close button with rounded corners that also holds a Document reference and a
 * tooltip. Its Region is clipped to a rounded rectangle at construction and on every resize.
 * OnPaint fills the shape white, or with one orange gradient on hover and another while pressed
 * and hovered, then strokes the outline and an X. The mouse handlers only update two flags and the
 * tooltip's Active state, then request a repaint.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

using DocuSign.BraroRia.Common;

namespace DocuSign.BraroRia.Controls
{
    public class CloseButtonControl : UserControl
    {
        #region -- Member Fields --

        /// <summary>
        /// The same radius is used for the clip region and the painted outline, so the two line up.
        /// </summary>
        private int m_cornerRadius = 2;

        /// <summary>
        /// Rebuilt by SetControlRegion; the control's Region is made from it.
        /// </summary>
        private GraphicsPath m_outerPath;

        private bool m_mouseDown;
        private bool m_mouseOver;
        /// <summary>
        /// Only stored and returned through the Document property.
        /// </summary>
        private Document m_document;
        private ToolTip m_tooltip;

        private IContainer components;

        #endregion

        #region -- Construction / Destruction / Initialization --
        
        public CloseButtonControl()
        {
            this.InitializeComponent();

            // These three styles make all drawing happen in OnPaint into a buffer. Together with
            // the empty OnPaintBackground, this avoids flicker.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            // The region is set here so that pixels outside the rounded shape are not part of the
            // control; OnResize keeps it matched to the size.
            SetControlRegion();

            // The tooltip text defaults to a resource string; ToolTipCaption reads and replaces
            // it.
            m_tooltip = new ToolTip();
            m_tooltip.SetToolTip(this, Properties.Resources.RemoveDocumentTip);
        }

        #endregion

        #region -- Property Handlers --

        public string ToolTipCaption
        {
            get { return m_tooltip.GetToolTip(this); }
            set { m_tooltip.SetToolTip(this, value); }
        }

        public Document Document
        {
            get { return m_document; }
            set { m_document = value; }
        }

        #endregion


        #region -- Event Handlers --

        /// <summary>
        /// The background is not painted, because OnPaint fills the whole rounded shape itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // Avoid flicker
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            g.SmoothingMode = SmoothingMode.HighQuality;

            // The outline uses Width-1 and Height-1 so the stroke fits inside the clip region,
            // which uses the full size.
            GraphicsPath roundedRectanglePath = GraphicsUtil.GetRoundRect(0.0f, 0.0f, Width - 1, Height - 1, m_cornerRadius);

            // The pressed look needs the pointer to be over the control too: pressing and then
            // dragging off shows white.
            if (m_mouseDown && m_mouseOver)
            {
                using (LinearGradientBrush gradient = new LinearGradientBrush(
                    new Rectangle(0, 0, Width, Height),
                    GraphicsUtil.OrangeMouseDownGradientStartColor,
                    GraphicsUtil.OrangeMouseDownGradientEndColor,
                    LinearGradientMode.Vertical))
                {
                    g.FillPath(gradient, roundedRectanglePath);
                }
            }
            else if (m_mouseOver)
            {
                using (LinearGradientBrush gradient = new LinearGradientBrush(
                        new Rectangle(0, 0, Width, Height),
                        GraphicsUtil.OrangeMouseOverGradientStartColor,
                        GraphicsUtil.OrangeMouseOverGradientEndColor,
                        LinearGradientMode.Vertical))
                {
                    g.FillPath(gradient, roundedRectanglePath);
                }
            }
            else
            {
                g.FillPath(Brushes.White, roundedRectanglePath);
            }
            g.DrawPath(Pens.Black, roundedRectanglePath);

            // The X is inset 3 px from each edge. At the default 109x92 size it runs from (3,3) to
            // (105,88) and from (3,88) to (105,3).
            g.DrawLine(Pens.Black, 3, 3, Width - 4, Height - 4);
            g.DrawLine(Pens.Black, 3, Height - 4, Width - 4, 3);
        }

        #endregion

        #region -- Mouse Event Handlers --

        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);

            // The tooltip is active only while the pointer is over the button.
            m_tooltip.Active = true;
            m_mouseOver = true;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            m_tooltip.Active = false;
            m_mouseOver = false;
            Invalidate();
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

        /// <summary>
        /// Rebuilds the rounded clip region for the new size.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            SetControlRegion();
        }

        #endregion
        #region -- Member Functions --

        private void SetControlRegion()
        {
            m_outerPath = GraphicsUtil.GetRoundRect(0.0f, 0.0f, Width, Height, m_cornerRadius);
            Region = new Region(m_outerPath);
        }


        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CloseButtonControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CloseButtonControl";
            this.Size = new System.Drawing.Size(109, 92);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
