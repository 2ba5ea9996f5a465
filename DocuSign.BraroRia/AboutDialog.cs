using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DocuSign.BraroRia.Properties;

namespace DocuSign.BraroRia
{
   /// <summary>
   /// Help > About: the program's name, version and maker, and the support link.
   /// </summary>
   public class AboutDialog : Form
   {
      public AboutDialog()
      {
         Text = Resources.AboutDialog_Title;
         FormBorderStyle = FormBorderStyle.FixedDialog;
         // A fixed dialog without minimize, maximize or a taskbar entry.
         MaximizeBox = MinimizeBox = ShowInTaskbar = false;
         StartPosition = FormStartPosition.CenterParent;
         ClientSize = new Size(380, 200);

         PictureBox logo = new PictureBox();
         logo.Image = Resources.IMG_DocuSignLogo;
         logo.SizeMode = PictureBoxSizeMode.CenterImage;
         logo.SetBounds(10, 10, 360, 50);

         Label info = new Label();
         // The version shown is read from this assembly's metadata.
         info.Text = string.Format("{0}\r\nVersion {1}\r\n{2}\r\n\r\n{3}", Resources.AppName, typeof(AboutDialog).Assembly.GetName().Version, Resources.CompanyName, Resources.PDFTronCopyrightMessage);
         info.SetBounds(10, 65, 360, 80);

         LinkLabel support = new LinkLabel();
         support.Text = Resources.AboutDialog_TechSupportURL;
         support.SetBounds(10, 150, 260, 20);
         // Process.Start on the address hands it to the system's default handler.
         support.LinkClicked += delegate { Process.Start(Resources.AboutDialog_TechSupportURL); };

         Button ok = new Button();
         ok.Text = "OK";
         ok.DialogResult = DialogResult.OK;
         ok.SetBounds(295, 165, 75, 25);
         // OK serves as both the accept and the cancel button, so Enter and Escape both close the
         // dialog.
         AcceptButton = CancelButton = ok;

         Controls.AddRange(new Control[] { logo, info, support, ok });
      }
   }
}
