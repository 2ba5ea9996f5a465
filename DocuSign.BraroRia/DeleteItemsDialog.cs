/*
 * A progress dialog that permanently deletes the files and sub-folders of one folder, leaving the
 * folder itself. The work starts once the dialog is shown, steps the bar once per entry and ends
 * by closing the dialog with OK.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DocuSign.BraroRia.Properties;

namespace DocuSign.BraroRia
{
   /// <summary>
   /// Empties a folder (Deleted Items) for good, files and sub-folders, showing the progress.
   /// </summary>
   public class DeleteItemsDialog : Form
   {
      private string m_directory;
      private ProgressBar m_progress;

      public DeleteItemsDialog(string dir)
      {
         m_directory = dir;
         Text = Application.ProductName;
         FormBorderStyle = FormBorderStyle.FixedDialog;
         // There is no close button, so the dialog cannot be dismissed while it is deleting.
         ControlBox = ShowInTaskbar = false;
         StartPosition = FormStartPosition.CenterParent;
         ClientSize = new Size(320, 70);

         Label label = new Label();
         label.Text = Resources.DeleteItemsDialogProgressText;
         label.SetBounds(10, 10, 300, 20);
         m_progress = new ProgressBar();
         m_progress.SetBounds(10, 35, 300, 20);
         Controls.Add(label);
         Controls.Add(m_progress);

         // Deleting starts on Shown, so the dialog and its bar are on screen first.
         Shown += delegate { DeleteAll(); };
      }

      private void DeleteAll()
      {
         DirectoryInfo di = new DirectoryInfo(m_directory);
         FileInfo[] files = di.GetFiles();
         DirectoryInfo[] dirs = di.GetDirectories();
         // One step per file and top-level sub-folder; e.g. 3 files and 2 folders give 5, and an
         // empty folder still gets 1.
         m_progress.Maximum = Math.Max(1, files.Length + dirs.Length);
         m_progress.Step = 1;
         foreach (FileInfo fi in files)
         {
            fi.Delete();
            m_progress.PerformStep();
            // DoEvents lets the bar repaint between deletions, which run on the UI thread.
            Application.DoEvents();
         }
         foreach (DirectoryInfo sub in dirs)
         {
            // true deletes the sub-folder with everything below it in one step.
            sub.Delete(true);
            m_progress.PerformStep();
            Application.DoEvents();
         }
         // Setting the result to OK before closing reports that the folder was emptied.
         DialogResult = DialogResult.OK;
         Close();
      }
   }
}
