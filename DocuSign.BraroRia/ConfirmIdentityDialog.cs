/*
 * A modal picker for one account out of several that share the same sign-in. Each account appears
 * as "user (account)" in a list, in array order, with the first entry preselected. OK, Enter or a
 * double-click confirm the pick, and SelectedAccount maps the list's index back to the array.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DocuSignCredentialApi = DocuSign.BraroRia.Common.DocuSignCredentialApi;

namespace DocuSign.BraroRia
{
   /// <summary>
   /// The sign-in belongs to several accounts: the user picks the one to use.
   /// </summary>
   public class ConfirmIdentityDialog : Form
   {
      /// <summary>
      /// Kept so the list's selected index can be mapped back to the account at the same position.
      /// </summary>
      private DocuSignCredentialApi.ArrayOfAccountAccount[] m_accounts;
      private ListBox m_list;

      public ConfirmIdentityDialog(DocuSignCredentialApi.ArrayOfAccountAccount[] accounts)
      {
         m_accounts = accounts;
         Text = "Confirm Identity";
         FormBorderStyle = FormBorderStyle.FixedDialog;
         MaximizeBox = MinimizeBox = ShowInTaskbar = false;
         StartPosition = FormStartPosition.CenterParent;
         ClientSize = new Size(360, 210);

         Label label = new Label();
         label.Text = "This email address belongs to several accounts. Choose the one to use:";
         label.SetBounds(10, 10, 340, 30);
         m_list = new ListBox();
         m_list.SetBounds(10, 45, 340, 120);
         foreach (DocuSignCredentialApi.ArrayOfAccountAccount account in accounts)
            m_list.Items.Add(string.Format("{0} ({1})", account.UserName, account.AccountName));
         // The first account starts selected, so OK without a click takes it.
         m_list.SelectedIndex = 0;
         // A double-click confirms the choice just as OK does.
         m_list.DoubleClick += delegate { DialogResult = DialogResult.OK; };

         Button ok = new Button();
         ok.Text = "OK";
         ok.DialogResult = DialogResult.OK;
         ok.SetBounds(194, 175, 75, 25);
         Button cancel = new Button();
         cancel.Text = "Cancel";
         cancel.DialogResult = DialogResult.Cancel;
         cancel.SetBounds(275, 175, 75, 25);
         AcceptButton = ok;
         CancelButton = cancel;
         Controls.AddRange(new Control[] { label, m_list, ok, cancel });
      }

      public DocuSignCredentialApi.ArrayOfAccountAccount SelectedAccount
      {
         // Reads the array at the list's current index; it is meant to be read after the dialog
         // returns OK.
         get { return m_accounts[m_list.SelectedIndex]; }
      }
   }
}
