/*
 * Combo box that draws each entry itself: an image from its ImageList, indented by the item's
 * level, followed by the item's text. Entries that are not image items, and the edit area when
 * nothing is selected, fall back to plain text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DocuSign.BraroRia.Controls
{
    public partial class ImageComboBox : ComboBox
    {
        private ImageList imageList;
        public ImageList ImageList
        {
            get { return this.imageList; }
            set { this.imageList = value; }
        }

        public ImageComboBox()
        {
            // Owner drawing must be on for OnDrawItem to be called at all.
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            try
            {
                e.DrawBackground();
                e.DrawFocusRectangle();

                ImageComboBoxItem item;

                // An ImageList must be assigned. With none, this line throws and the outer catch
                // leaves only the background and focus rectangle drawn.
                Size size = this.imageList.ImageSize;
                Rectangle rectangle = e.Bounds;

                try
                {
                    item = (ImageComboBoxItem)this.Items[e.Index];

                    if (item.ImageIndex != -1)
                    {
                        // Each level shifts the entry 20 pixels: at level 1, with 16-pixel images
                        // and a left bound of 0, the image starts at x = 20 and the text at x =
                        // 36.
                        int indent = item.IndentLevel * 20;

                        imageList.Draw(e.Graphics, rectangle.Left + indent, rectangle.Top, item.ImageIndex);
                        e.Graphics.DrawString(item.Text, e.Font,
                            new SolidBrush(e.ForeColor),
                            rectangle.Left + indent + size.Width, rectangle.Top);
                    }
                    else
                    {
                        e.Graphics.DrawString(item.Text, e.Font,
                            new SolidBrush(e.ForeColor), rectangle.Left, rectangle.Top);
                    }
                }
                catch
                {
                    // Reached when the entry is not an image item, or when Index is -1 for the
                    // edit portion with no selection; in that case the control's Text is drawn
                    // instead.
                    if (e.Index != -1)
                    {
                        e.Graphics.DrawString(this.Items[e.Index].ToString(), e.Font,
                            new SolidBrush(e.ForeColor), rectangle.Left, rectangle.Top);
                    }
                    else
                    {
                        e.Graphics.DrawString(Text, e.Font,
                            new SolidBrush(e.ForeColor), rectangle.Left, rectangle.Top);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Runs even after a failure, so the DrawItem event is still raised.
                base.OnDrawItem(e);
            }
        }
    }
}
