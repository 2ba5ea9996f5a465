/*
 * Provides a search bar whose Find Now and Clear labels act as buttons. Hovering a label shows the
 * gradient panel paired with it, pressing darkens that panel's gradient, releasing restores it,
 * and leaving the panel hides it again. On load the search-in combo box is filled with a fixed
 * list of entries, each drawn with an image from the list passed in through ImageList.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DocuSign.BraroRia.Controls.Properties;

namespace DocuSign.BraroRia.Controls
{
    public partial class FindPane : UserControl
    {
        public FindPane()
        {
            InitializeComponent();
            
        }

        /// <summary>
        /// Forwards to the search-in combo box, which draws each item's image from this list, so
        /// assign it before the items are drawn.
        /// </summary>
        public ImageList ImageList
        {
            get
            {
                return cboFindSearchIn.ImageList;
            }
            set
            {
                this.cboFindSearchIn.ImageList = value;
            }
        }

        private void lblFindNow_MouseEnter(object sender, EventArgs e)
        {
            gradientPanelFindNow.Visible = true;
        }

        private void lblClear_MouseEnter(object sender, EventArgs e)
        {
            gradientPanelClear.Visible = true;
        }

        /// <summary>
        /// Both button panels share this handler. Entering the label shows the panel, so leaving
        /// the panel, not the label, is what hides it.
        /// </summary>
        private void gradientPanel_MouseLeave(object sender, EventArgs e)
        {
            GradientPanel gp = sender as GradientPanel;
            gp.Visible = false;
        }

        private void gradientPanel_MouseDown(object sender, MouseEventArgs e)
        {
            GradientPanel gp = sender as GradientPanel;

            gp.GradientStartColor = Color.FromArgb(255, 173, 85);
            gp.GradientEndColor = Color.FromArgb(255, 213, 140);
        }

        /// <summary>
        /// Sets the same colors the designer gives both button panels, so a press leaves no lasting
        /// change.
        /// </summary>
        private void gradientPanel_MouseUp(object sender, MouseEventArgs e)
        {
            GradientPanel gp = sender as GradientPanel;

            gp.GradientStartColor = Color.FromArgb(255, 244, 204);
            gp.GradientEndColor = Color.FromArgb(255, 208, 145);
        }

        private void FindPane_Load(object sender, EventArgs e)
        {
            // Clearing first keeps a repeated Load from adding the eight entries twice.
            cboFindSearchIn.Items.Clear();
            
            cboFindSearchIn.Items.Add(new ImageComboBoxItem(Resources.FindPane_AllEnvelopes, (int)ImageListImages.Envelope, 0));
            cboFindSearchIn.Items.Add(new ImageComboBoxItem(Resources.FindPane_Drafts, (int)ImageListImages.Drafts, 1));
            cboFindSearchIn.Items.Add(new ImageComboBoxItem(Resources.FindPane_Outbox, (int)ImageListImages.Outbox, 1));
            cboFindSearchIn.Items.Add(new ImageComboBoxItem(Resources.FindPane_SentItems, (int)ImageListImages.SentItems, 1));
            cboFindSearchIn.Items.Add(new ImageComboBoxItem(Resources.FindPane_DeletedItems, (int)ImageListImages.TrashCan, 1));
            cboFindSearchIn.Items.Add(new ImageComboBoxItem(Resources.FindPane_AllTemplates, (int)ImageListImages.Templates, 0));
            cboFindSearchIn.Items.Add(new ImageComboBoxItem(Resources.FindPane_CustomTabs, (int)ImageListImages.CustomTabs, 0));
            cboFindSearchIn.Items.Add(new ImageComboBoxItem(Resources.FindPane_Contacts, (int)ImageListImages.Contact, 0));

            // Index 1 is the second entry added, Drafts, so the pane opens with that entry chosen.
            cboFindSearchIn.SelectedIndex = 1;
        }
    }
}
