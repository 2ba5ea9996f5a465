using System;
using System.Drawing;
using System.Windows.Forms;
using DocuSign.BraroRia.Properties;

namespace DocuSign.BraroRia
{
   /// <summary>
   /// The window shown while the main form starts: the logo and the step it is on.
   /// </summary>
   public class Splash : Form
   {
      private Label m_message;

      public Splash()
      {
         FormBorderStyle = FormBorderStyle.FixedSingle;
         ControlBox = false;
         ShowInTaskbar = false;
         StartPosition = FormStartPosition.CenterScreen;
         ClientSize = new Size(360, 120);
         BackColor = Color.White;
         Text = Resources.AppName;

         PictureBox logo = new PictureBox();
         logo.Image = Resources.IMG_DocuSignLogo;
         logo.SizeMode = PictureBoxSizeMode.CenterImage;
         logo.Dock = DockStyle.Fill;

         m_message = new Label();
         m_message.Dock = DockStyle.Bottom;
         m_message.Height = 30;
         m_message.TextAlign = ContentAlignment.MiddleCenter;

         Controls.Add(logo);
         Controls.Add(m_message);
      }

      /// <summary>
      /// The step the start is on; shown at once.
      /// </summary>
      public string Message
      {
         get { return m_message.Text; }
         set
         {
            m_message.Text = value;
            m_message.Refresh();
         }
      }
   }
}
