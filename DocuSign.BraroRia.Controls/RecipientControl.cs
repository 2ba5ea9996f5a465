/*
 * Draws one recipient card in a recipient list, combining its recipients into a single merged
 * recipient. It picks the icon, stamp overlay and the two captions from that merged recipient's
 * type, name and role. It then paints a rounded gradient card whose colours follow the selection
 * and hover state. OnPaint records which area of the card acts as a link; OnMouseMove and
 * OnMouseDown read that area, so hit tests always use the layout from the last paint. The close
 * button only forwards its click as CloseButtonClicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DocuSign.BraroRia.Common;
using DocuSignApi = DocuSign.BraroRia.Common.DocuSignApi;
 
namespace DocuSign.BraroRia.Controls
{
	/// <summary>
	/// Summary description for RecipientControl.
	/// </summary>
	public class RecipientControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// GetAreas divides Height by this to get a layout scale clamped to 1..2; for example, a
		/// height of 36 gives 1.2 and a height of 90 is capped at 2.
		/// </summary>
		const float defaultHeight = 30f;

		#region Data Members
		Envelope m_envelope;
		Template m_template;
		List<Recipient> m_recipients;
		/// <summary>
		/// Together with m_mouseOver, this chooses the gradient in OnPaint, but only while
		/// m_canSelect is true.
		/// </summary>
		bool m_selected;
		bool m_mouseOver;
		bool m_canSelect = true;
		int m_cornerRadius = 5;
		/// <summary>
		/// Set by each OnPaint and null when the small caption is not drawn in the link font; mouse
		/// handlers hit-test against it.
		/// </summary>
		Region m_linkLabelRegion;
		bool m_linkLabelClicked;
		LinearGradientMode m_gradientMode = LinearGradientMode.Vertical;
		Brush m_largeFontBrush = Brushes.Black;
		Brush m_smallFontBrush = Brushes.Black;
		Brush m_smallFontLinkBrush = Brushes.Red;
		Font m_smallFont;
		Font m_smallFontLink;
		Font m_largeFont;
		StringFormat m_captionFormat;
		private System.ComponentModel.IContainer components = null;
		private CloseButtonControl closeButtonControl1;
		#endregion

		#region Events
		public event EventHandler CloseButtonClicked;
		#endregion

		#region Constructors
		public RecipientControl()
		{
			InitializeComponent();
			// Init has to run after InitializeComponent because it sets the tooltip on
			// closeButtonControl1, which InitializeComponent creates.
			Init();
			SetControlRegion();
		}

		public RecipientControl(
			Envelope envelope,
			Template template,
			List<Recipient> recipients)
		{
			InitializeComponent();
			m_envelope = envelope;
			m_template = template;
			m_recipients = recipients;
			Init();
			SetControlRegion();
		}
		#endregion
 
		#region Public Properties
		public bool CanSelect
		{
			get
			{
				return m_canSelect;
			}
			set
			{
				m_canSelect = value;
				// Repaints so that a change to selectability switches the gradient at once.
				this.Invalidate();
			}
		}

		public bool Selected
		{
			get 
			{ 
				return m_selected;
			}
			set
			{
				m_selected = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// True when the last mouse-down landed inside the link area recorded by the most recent
		/// paint.
		/// </summary>
		public bool LinkLabelClicked
		{
			get
			{
				return m_linkLabelClicked;
			}
		}

		public List<Recipient> Recipients
		{
			get
			{
				return m_recipients;
			}
		}
		#endregion

		#region Private Methods
		private void Init()
		{
			// Double buffering, all-painting-in-WM_PAINT and user paint work with the empty
			// OnPaintBackground to draw each frame in a single pass.
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);

			m_gradientMode = LinearGradientMode.Vertical;

			m_smallFont = new Font("Arial", 8, FontStyle.Regular);
			m_smallFontLink = new Font("Arial", 8, FontStyle.Underline);
			m_largeFont = new Font("Arial", 9, FontStyle.Bold);

			m_captionFormat = new StringFormat();
			m_captionFormat.Trimming = StringTrimming.EllipsisCharacter;

			closeButtonControl1.ToolTipCaption = Properties.Resources.RemoveRecipientTip;
		}

		/// <summary>
		/// Returns false as soon as any recipient is required and comes from a template that
		/// belongs to an envelope. An empty list returns true, and m_recipients must be set before
		/// this is read.
		/// </summary>
		public bool CanDeleteRecipients
		{
			get
			{
				bool canDelete = true;
				foreach (Recipient recipient in m_recipients)
				{
					if (recipient.Required
						&& recipient.Parent is Template
						&& ((Template)recipient.Parent).ParentEnvelope != null)
					{
						canDelete = false;
						break;
					}
				}

				return canDelete;
			}
		}

		/// <summary>
		/// OnPaint treats a null result as an empty slot with nothing assigned.
		/// </summary>
		public Recipient GetTempMergedRecipient()
		{
			return Recipient.CombineRecipients(m_recipients);
		}

		/// <summary>
		/// Prefer recipients from the envelope when multiple templates don't
		/// share a recipient.
		/// </summary>
		public Recipient NewTabsRecipient
		{
			get
			{
				// Falls back to the first recipient, so the list must not be empty; any recipient
				// whose parent is an Envelope is preferred over it.
				Recipient recipient = m_recipients[0];

				// go through all recipients and return the first
				// one from the envelope, if possible
				foreach (Recipient rcp in m_recipients)
				{
					if (rcp.Parent is Envelope)
					{
						recipient = rcp;
						break;
					}
				}

				return recipient;
			}
		}
		#endregion

		#region Protected Overrides
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
		    // Don't allow default behavior; it gives a flicker.
			// Instead, implement this myself.
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Font smallFont = m_smallFont;
			Brush smallFontBrush = m_smallFontBrush;
            Icon smallIcon = Properties.Resources.ICO_User;
			Image image = null;

			Recipient merged = GetTempMergedRecipient();
            string bigCaption = GetBigCaption(merged);
            string smallCaption = GetSmallCaption(merged);

			if (merged != null)
			{
				// An unnamed, non-bulk recipient shown with an envelope gets the question icon and
				// link styling, which matches the "click to assign" caption from GetSmallCaption.
				if (String.IsNullOrEmpty(merged.Name) && !merged.BulkRecipient && m_envelope != null)
				{
					smallIcon = Properties.Resources.ICO_Question;
					smallFont = m_smallFontLink;
					smallFontBrush = m_smallFontLinkBrush;
				}

				// An in-person signer gets its own icon and no stamp; carbon copy and certified
				// delivery get their own stamps, and every other type gets the signer stamp.
				if (merged.RecipientType == DocuSignApi.RecipientTypeCode.InPersonSigner)
				{
					smallIcon = Properties.Resources.ICO_InPersonSigner;
					image = null;
				}
				else if (merged.RecipientType == DocuSignApi.RecipientTypeCode.CarbonCopy)
				{
					image = Properties.Resources.IMG_CCStamp;
				}
				else if (merged.RecipientType == DocuSignApi.RecipientTypeCode.CertifiedDelivery)
				{
					image = Properties.Resources.IMG_CDStamp;
				}
				else
				{
					image = Properties.Resources.IMG_SignatorStamp;
				}
			}
			else
			{
				// An empty slot is drawn as a link for adding a recipient, and the close button is
				// hidden.
				smallIcon = Properties.Resources.ICO_UserQuestion;
				smallFont = m_smallFontLink;
				smallFontBrush = m_smallFontLinkBrush;
				closeButtonControl1.Visible = false;
			}

			Graphics g = e.Graphics;
			g.Clear(BackColor);
			// The path is inset by one pixel so the black border stays inside the rounded clip
			// region set by SetControlRegion.
			GraphicsPath rrPath = GraphicsUtil.GetRoundRect(
				1, 1, Width - 2, Height - 2, m_cornerRadius);

			// Paint the gradient
			if (m_selected && m_canSelect)
			{
				using (LinearGradientBrush backBrush =
					   new LinearGradientBrush(
					       ClientRectangle,
					       GraphicsUtil.OrangeMouseDownGradientStartColor,
					       GraphicsUtil.OrangeMouseDownGradientEndColor,
					       m_gradientMode))
				{
					g.FillPath(backBrush, rrPath);
				}
			}
			else if (m_mouseOver && m_canSelect)
			{
				using (LinearGradientBrush backBrush = 
					   new LinearGradientBrush(
					       ClientRectangle,
					       GraphicsUtil.OrangeMouseOverGradientStartColor,
					       GraphicsUtil.OrangeMouseOverGradientEndColor,
					       m_gradientMode))
				{
					g.FillPath(backBrush, rrPath);
				}
			}
			else
			{
				using (LinearGradientBrush backBrush = new LinearGradientBrush(
					   ClientRectangle,
					   GraphicsUtil.GrayGradientStartColor,
					   GraphicsUtil.GrayGradientEndColor,
					   m_gradientMode))
				{
					g.FillPath(backBrush, rrPath);
				}
			}
		
			// Paint the border
			g.SmoothingMode = SmoothingMode.HighQuality;
			g.DrawPath(Pens.Black, rrPath);
		
			// Paint the content
			RectangleF routingOrderRect;
			Rectangle iconRect;
			RectangleF iconOverlay;
			RectangleF nameRect;
			RectangleF emailRect;
			GetAreas(g, merged, out routingOrderRect, out iconRect, out iconOverlay, 
				out nameRect, out emailRect);
		    // Draw the recipient icon
			g.DrawIcon(smallIcon, iconRect);
			if (image != null)
			{
				g.DrawImage(image, iconOverlay.X, iconOverlay.Y);
			}

			g.SmoothingMode = SmoothingMode.AntiAlias;

			// Draw the routing order and the captions
			StringFormat sf = new StringFormat();
			// Far alignment right-aligns the routing number against the icon that follows it.
			sf.Alignment = StringAlignment.Far;
			g.DrawString(merged == null ? string.Empty : merged.RoutingOrder.ToString(), 
				m_largeFont, m_largeFontBrush, routingOrderRect, sf);
			g.DrawString(bigCaption, m_largeFont, m_largeFontBrush, nameRect, m_captionFormat);
			g.DrawString(smallCaption, smallFont, smallFontBrush, emailRect, m_captionFormat);

			// The check is by reference, so the link area exists only when OnPaint chose the link
			// font. An empty slot makes the whole control clickable; otherwise only the small
			// caption's rectangle is.
			if (smallFont == m_smallFontLink)
			{
				if (merged == null)
				{
					m_linkLabelRegion = Region; 
				}
				else
				{
					m_linkLabelRegion = new Region(emailRect);
				}
			}
			else
			{
				m_linkLabelRegion = null;
			}
		}

		/// <summary>
		/// Returns empty for no recipient, the display name for a bulk recipient, the role name
		/// when one is set, and otherwise the name (or the signer name for an in-person signer).
		/// </summary>
		private string GetBigCaption(
			Recipient recipient)
		{
			if (recipient == null)
			{
				return string.Empty;
			}
			else if (recipient.BulkRecipient)
			{
				return recipient.DisplayName;
			}
			else if (String.IsNullOrEmpty(recipient.RoleName))
			{
				return (recipient.RecipientType != DocuSignApi.RecipientTypeCode.InPersonSigner) ?
					recipient.Name : recipient.SignerName;
			}
			else
			{
				return recipient.RoleName;
			}
		}

		/// <summary>
		/// Picks the second line. For a bulk recipient, a zero envelope count or no envelope gives
		/// the "unknown number" text. Otherwise the count is formatted into the "known number"
		/// text.
		/// </summary>
		private string GetSmallCaption(Recipient recipient)
		{
			if (recipient == null)
			{
				return Properties.Resources.RecipientControl_ClickToAdd;
			}
			else if (recipient.BulkRecipient)
			{
				if (m_envelope == null)
				{
					return Properties.Resources.RecipientControl_UnknownBulkNumber;
				}

				if (m_envelope.NumberBulkRecipientEnvelopes == 0)
				{
					return Properties.Resources.RecipientControl_UnknownBulkNumber;
				}
				else
				{
					return String.Format(
						Properties.Resources.RecipientControl_KnownBulkNumber,
						m_envelope.BulkRecipientEnvelopesList.GetNumberBulkRecipientEnvelopes(recipient));
				}
			}
			else if (!String.IsNullOrEmpty(recipient.Name))
			{
				// A named recipient with no role shows its email, unless it is an in-person
				// signer. An in-person signer with no role shows the host text with its name, and
				// with a role shows the signer name. A named recipient with a role shows the name
				// under the role caption.
				if (String.IsNullOrEmpty(recipient.RoleName) &&
					recipient.RecipientType != DocuSignApi.RecipientTypeCode.InPersonSigner)
				{
					return recipient.Email;
				}
				else if (recipient.RecipientType == DocuSignApi.RecipientTypeCode.InPersonSigner)
				{
					return (String.IsNullOrEmpty(recipient.RoleName)) ?
						String.Format(
							Properties.Resources.RecipientDialog_SigningHost,
							recipient.Name) :
						recipient.SignerName;
				}
				else
				{
					return recipient.Name;
				}
			}
			else
			{
				// An unnamed recipient in an envelope is asked to be assigned. Without an
				// envelope, only an in-person signer with a signer name shows text; every other
				// case falls through to empty.
				if (m_envelope != null)
				{
					return Properties.Resources.RecipientControl_ClickToAssign;
				}
				else if (recipient.RecipientType == DocuSignApi.RecipientTypeCode.InPersonSigner &&
					!String.IsNullOrEmpty(recipient.SignerName))
				{
					return recipient.SignerName;
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// Determines the areas of the layout in client coordinates.
		/// </summary>
		private void GetAreas(
			Graphics g,
			Recipient recipient,
			out RectangleF routingOrderRect,
			out Rectangle iconRect,
			out RectangleF iconOverlay,
			out RectangleF nameRect,
			out RectangleF emailRect)
		{
			// Example: Height 36 gives scale 1.2, so the icon is 26 pixels square at y=6, and the
			// stamp overlay is 18 pixels square at y=20.4.
			float scale = (float)Height / defaultHeight;
			scale = (scale < 1) ? 1f : ((scale > 2) ? 2f : scale);

			SizeF textSize = g.MeasureString(recipient == null ? "1" : recipient.RoutingOrder.ToString(), m_largeFont);
			int routingOrderWidth = (int)(textSize.Width + 1);
			// The routing number is measured in the large font and centred vertically; "1" is
			// measured when there is no recipient, so the layout width stays stable.
			int routingOrderTop = (int)((Height - textSize.Height) / 2);
			routingOrderRect = new RectangleF(3, routingOrderTop, routingOrderWidth, (int)(textSize.Height + 1));

			// The icon overlaps the routing rectangle by 2 pixels, and the stamp sits 12 pixels
			// into the icon at its lower right.
			float left = routingOrderRect.Right - 2;
			iconRect = new Rectangle((int)left, (int)(5 * scale), (int)(22 * scale), (int)(22 * scale));
			iconOverlay = new RectangleF(left + 12, 17 * scale, 15 * scale, 15 * scale);
			left = iconRect.Right + 2;
			// The 15 pixels held back from the name line leave room for the close button at the
			// top right.
			nameRect = new RectangleF(left, 1 * scale, Right - left - 15, 16 * scale);

			// With no recipient there is no name line, so the single caption moves up by 6 and
			// right by 5; at scale 1 it starts at y=8 instead of 14.
			float bottom = 14f;
			if (recipient == null)
			{
				bottom -= 6;
				left += 5;
			}

			emailRect = new RectangleF(left, bottom * scale, Right - left,14 * scale);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			// The rounded clip region depends on the size, so it is rebuilt on every resize.
			SetControlRegion();
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter (e);

			m_mouseOver = true;
			Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);
			m_mouseOver = false;
			Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			// Shows the hand cursor only over the link area recorded by the last paint.
			if (m_linkLabelRegion != null && m_linkLabelRegion.IsVisible(e.Location))
			{
				Cursor = Cursors.Hand;
			}
			else
			{
				Cursor = Cursors.Default;
			}

			base.OnMouseMove(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// The flag is set before base.OnMouseDown, so MouseDown subscribers already see
			// whether this press hit the link.
			m_linkLabelClicked = (m_linkLabelRegion != null && m_linkLabelRegion.IsVisible(e.Location));
			base.OnMouseDown (e);
		}

		private void SetControlRegion()
		{
			Region = new System.Drawing.Region(GraphicsUtil.GetRoundRect(0, 0, Width, Height, m_cornerRadius));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
 
		#region Event Handling
		private void closeButtonControl1_Click(object sender, System.EventArgs e)
		{
			// Raised only when there are subscribers, with null event data.
			if (CloseButtonClicked != null)
			{
				CloseButtonClicked(this, null);
			}
		}
		#endregion 

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.closeButtonControl1 = new CloseButtonControl();
			this.SuspendLayout();
			// 
			// closeButtonControl1
			// 
			this.closeButtonControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.closeButtonControl1.BackColor = System.Drawing.Color.White;
			this.closeButtonControl1.Document = null;
			this.closeButtonControl1.Location = new System.Drawing.Point(137, 3);
			this.closeButtonControl1.Name = "closeButtonControl1";
			this.closeButtonControl1.Size = new System.Drawing.Size(11, 11);
			this.closeButtonControl1.TabIndex = 0;
			this.closeButtonControl1.Click += new System.EventHandler(this.closeButtonControl1_Click);
			// 
			// RecipientControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.closeButtonControl1);
			this.Name = "RecipientControl";
			this.Size = new System.Drawing.Size(150, 36);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
