/*
 * Edits the program's settings in a tabbed form: the data folder paths, a named server location
 * set with its API and Salesforce hosts, the proxy choices and the API login. The fields are
 * filled from Preferences when the dialog is built, and nothing is written back until OK runs
 * Save. Save calls SaveFolders, SaveServer and SaveCredentials in that order and stops at the
 * first one that returns false, which leaves the dialog open. Settings already written by an
 * earlier step stay written when a later step fails. ModifyDialogForLogin has to be called before
 * the dialog is shown, and the caller reads the four *Changed flags after it closes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DocuSign.BraroRia.Common;
using DocuSign.BraroRia.Properties;

namespace DocuSign.BraroRia
{
   /// <summary>
   /// Tools > Options: the data folders, the server location set (API and Salesforce hosts), the proxy,
   /// and the API credentials, which are checked through CheckCredentialsDialog before they are saved.
   /// The *Changed flags tell the main form what to reload after OK.
   /// </summary>
   public class OptionsDialog : Form
   {
      /// <summary>
      /// The order here must match the folders array in the constructor and the index switch in
      /// SaveFolders: index 0 is Envelopes and index 4 is Deleted Items. Adding a folder means
      /// changing all three places.
      /// </summary>
      private static readonly string[] FolderNames = { "Envelopes", "Templates", "Contacts", "Form Field Library", "Deleted Items" };

      private TabControl m_tabs = new TabControl();
      private TabPage m_foldersPage = new TabPage("Folders");
      private TabPage m_serverPage = new TabPage("Server");
      private TabPage m_accountPage = new TabPage("Account");
      /// <summary>
      /// Parallel to FolderNames, so m_folders[i] holds the path for FolderNames[i].
      /// </summary>
      private TextBox[] m_folders = new TextBox[FolderNames.Length];
      private ComboBox m_serverSet = new ComboBox();
      private TextBox m_apiUrl, m_salesforceUrl;
      private ComboBox m_proxyType = new ComboBox();
      private CheckBox m_proxyDefaultCredentials = new CheckBox();
      private CheckBox m_salesforceEnabled = new CheckBox();
      private TextBox m_email, m_password;
      private CheckBox m_remember = new CheckBox();
      /// <summary>
      /// A copy of the saved sets. SaveServer adds or replaces the typed name in this copy and then
      /// writes the whole dictionary back to Preferences.
      /// </summary>
      private Dictionary<string, ServerLocationsSet> m_sets;
      /// <summary>
      /// Set only by ModifyDialogForLogin. It makes SaveServer do nothing and makes SaveCredentials
      /// check the account even when nothing has changed.
      /// </summary>
      private bool m_loginMode;

      /// <summary>
      /// All four flags start false and are set only inside Save, so they mean something only after
      /// OK has succeeded.
      /// </summary>
      private bool m_folderChanged;
      private bool m_salesforceServerUrlChanged;
      private bool m_apiServerUrlChanged;
      private bool m_apiCredentialsChanged;

      public OptionsDialog()
      {
         Text = "Options";
         FormBorderStyle = FormBorderStyle.FixedDialog;
         MaximizeBox = MinimizeBox = ShowInTaskbar = false;
         StartPosition = FormStartPosition.CenterParent;
         ClientSize = new Size(520, 300);
         m_tabs.SetBounds(8, 8, 504, 250);
         // Account is added first, so it is the tab selected by default unless StartWithFolders
         // changes that.
         m_tabs.TabPages.AddRange(new TabPage[] { m_accountPage, m_serverPage, m_foldersPage });

         // Folders
         string[] folders = { Preferences.EnvelopesFolder, Preferences.TemplatesFolder, Preferences.ContactsFolder, Preferences.CustomTabsFolder, Preferences.DeletedItemsFolder };
         for (int i = 0; i < FolderNames.Length; i++)
         {
            // box is declared inside the loop body, so each browse delegate captures its own row's
            // text box. The button is placed at that box's Top.
            TextBox box = m_folders[i] = AddRow(m_foldersPage, i, FolderNames[i], folders[i]);
            box.Width = 290;
            Button browse = new Button();
            browse.Text = "...";
            browse.SetBounds(420, box.Top, 30, 22);
            browse.Click += delegate
            {
               FolderBrowserDialog browser = new FolderBrowserDialog();
               browser.Description = Resources.OptionsDialog_FolderBrowse;
               browser.SelectedPath = box.Text;
               if (browser.ShowDialog(this) == DialogResult.OK)
                  box.Text = browser.SelectedPath;
            };
            m_foldersPage.Controls.Add(browse);
         }

         // Server location set, proxy
         m_sets = new Dictionary<string, ServerLocationsSet>(Preferences.ServerLocationSets);
         // Only the label of this row is wanted. The text box is hidden and m_serverSet takes its
         // place at the row 0 position (x 125, y 10).
         AddRow(m_serverPage, 0, "Server location set", null).Visible = false;
         m_serverSet.SetBounds(125, 10, 325, 22);
         m_serverSet.Items.AddRange(new List<string>(m_sets.Keys).ToArray());
         m_serverPage.Controls.Add(m_serverSet);
         m_apiUrl = AddRow(m_serverPage, 1, "API host", Preferences.ApiHost);
         m_salesforceUrl = AddRow(m_serverPage, 2, "Salesforce URL", Preferences.SalesforceApiHost);
         // Choosing a set shows its hosts; a new name typed in the box makes a new set from the hosts entered.
         m_serverSet.TextChanged += delegate
         {
            ServerLocationsSet set;
            if (m_sets.TryGetValue(m_serverSet.Text.Trim(), out set))
            {
               m_apiUrl.Text = set.DocuSignApiUrl;
               m_salesforceUrl.Text = set.SalesforceApiUrl;
            }
            m_apiUrl.ReadOnly = m_salesforceUrl.ReadOnly = m_serverSet.Text.Trim() == ServerLocationsSet.DEFAULT_SERVER_LOCATION_SET;
         };
         // Setting Text raises the handler above, so if the saved name is a known set, the hosts
         // loaded from ApiHost and SalesforceApiHost are replaced by that set's hosts.
         m_serverSet.Text = Preferences.DefaultServerLocationsSetName;
         // The hidden row 3 sits at y = 10 + 3 * 30 = 100, the same y that m_proxyType uses.
         AddRow(m_serverPage, 3, "Proxy", null).Visible = false;
         m_proxyType.DropDownStyle = ComboBoxStyle.DropDownList;
         m_proxyType.SetBounds(125, 100, 325, 22);
         foreach (object proxyType in Enum.GetValues(typeof(ProxySettingTypes)))
            m_proxyType.Items.Add(proxyType);
         // The items are boxed enum values from Enum.GetValues, and SelectedItem finds a match by
         // equality, so the saved value is selected.
         m_proxyType.SelectedItem = Preferences.WebProxySettingsType;
         m_proxyDefaultCredentials.Text = "Send default credentials to the proxy";
         m_proxyDefaultCredentials.Checked = Preferences.WebProxySendDefaultCredentials;
         m_proxyDefaultCredentials.SetBounds(125, 130, 325, 22);
         m_salesforceEnabled.Text = "Look up contacts in Salesforce";
         m_salesforceEnabled.Checked = Preferences.SalesforceEnabled;
         m_salesforceEnabled.SetBounds(125, 160, 325, 22);
         m_serverPage.Controls.AddRange(new Control[] { m_proxyType, m_proxyDefaultCredentials, m_salesforceEnabled });

         // Credentials
         m_email = AddRow(m_accountPage, 0, "E-mail", Preferences.UserEmail);
         // The password is row 1 at y 40. m_remember takes the row 2 position at y 70, and the
         // read-only Account row is row 3 at y 100.
         m_password = AddRow(m_accountPage, 1, "Password", Preferences.ApiPassword);
         m_password.UseSystemPasswordChar = true;
         m_remember.Text = "Remember my credentials";
         m_remember.Checked = Preferences.RememberApiCredentials;
         m_remember.SetBounds(125, 70, 325, 22);
         m_accountPage.Controls.Add(m_remember);
         AddRow(m_accountPage, 3, "Account", string.Format("{0} {1}", Preferences.Username, Preferences.UserCompany)).ReadOnly = true;

         Button ok = new Button();
         ok.Text = "OK";
         ok.SetBounds(356, 266, 75, 25);
         // OK has no DialogResult of its own, so the form closes only when Save succeeds and sets
         // it.
         ok.Click += delegate { Save(); };
         Button cancel = new Button();
         cancel.Text = "Cancel";
         cancel.DialogResult = DialogResult.Cancel;
         cancel.SetBounds(437, 266, 75, 25);
         AcceptButton = ok;
         CancelButton = cancel;
         Controls.AddRange(new Control[] { m_tabs, ok, cancel });
      }

      /// <summary>
      /// Builds one label and text box pair for a row. Row r puts the label at y 13 + 30r and the
      /// box at y 10 + 30r; for row 2 that is 73 and 70. The box is returned for the caller to
      /// keep.
      /// </summary>
      private static TextBox AddRow(TabPage page, int row, string label, string value)
      {
         Label l = new Label();
         l.Text = label;
         l.SetBounds(10, 13 + row * 30, 110, 20);
         TextBox box = new TextBox();
         box.SetBounds(125, 10 + row * 30, 325, 22);
         box.Text = value;
         page.Controls.Add(l);
         page.Controls.Add(box);
         return box;
      }

      /// <summary>
      /// Opens the dialog on its folders page (the start found folders it could not create).
      /// </summary>
      public bool StartWithFolders
      {
         get { return m_tabs.SelectedTab == m_foldersPage; }
         // false selects the Account page, not the page that was selected before.
         set { m_tabs.SelectedTab = value ? m_foldersPage : m_accountPage; }
      }

      public bool FolderChanged { get { return m_folderChanged; } }
      public bool SalesforceServerUrlChanged { get { return m_salesforceServerUrlChanged; } }
      public bool ApiServerUrlChanged { get { return m_apiServerUrlChanged; } }
      public bool ApiCredentialsChanged { get { return m_apiCredentialsChanged; } }

      /// <summary>
      /// The dialog as the start's login: the credentials only.
      /// </summary>
      public void ModifyDialogForLogin()
      {
         m_loginMode = true;
         Text = "Login";
         // Only the Account page remains. The folder controls still exist and keep their loaded
         // values, so SaveFolders still runs.
         m_tabs.TabPages.Remove(m_foldersPage);
         m_tabs.TabPages.Remove(m_serverPage);
      }

      private void Save()
      {
         // && short-circuits, so a failing step keeps the later steps from running. SaveServer
         // must run before SaveCredentials because it sets m_apiServerUrlChanged.
         if (SaveFolders() && SaveServer() && SaveCredentials())
         {
            DialogResult = DialogResult.OK;
            Close();
         }
      }

      private bool SaveFolders()
      {
         string[] current = { Preferences.EnvelopesFolder, Preferences.TemplatesFolder, Preferences.ContactsFolder, Preferences.CustomTabsFolder, Preferences.DeletedItemsFolder };
         for (int i = 0; i < FolderNames.Length; i++)
         {
            string path = m_folders[i].Text.Trim();
            // Only changed paths are validated, so a stored path that is not rooted but unchanged
            // passes.
            if (path == current[i])
               continue;
            // Rejects relative paths such as "Envelopes" and also an empty box, because an empty
            // path is not rooted.
            if (!Path.IsPathRooted(path))
            {
               MessageBox.Show(this, string.Format(Resources.OptionsDialog_PathFormatIsIncorrect, path), Application.ProductName);
               return false;
            }
            switch (i)
            {
               case 0: Preferences.EnvelopesFolder = path; break;
               case 1: Preferences.TemplatesFolder = path; break;
               case 2: Preferences.ContactsFolder = path; break;
               case 3: Preferences.CustomTabsFolder = path; break;
               case 4: Preferences.DeletedItemsFolder = path; break;
            }
            m_folderChanged = true;
         }

         // Creates the folders (and those below them) that do not exist yet.
         StringCollection problematicFolders;
         // Runs even when no path changed, so it also catches folders that were deleted since the
         // program started.
         Preferences.VerifyEverythingCreated(out problematicFolders);
         if (problematicFolders.Count > 0)
         {
            MessageBox.Show(this, string.Format(Resources.OptionsDialog_CouldNotCreatePaths, Preferences.ProblematicFoldersAsString(problematicFolders)), Application.ProductName);
            return false;
         }
         return true;
      }

      private bool SaveServer()
      {
         // In login mode the server controls are not shown and the stored server settings are
         // kept.
         if (m_loginMode)
            return true;
         string name = m_serverSet.Text.Trim();
         if (name.Length == 0 || m_apiUrl.Text.Trim().Length == 0)
         {
            MessageBox.Show(this, Resources.OptionsDialog_ServerLocationMissing, Application.ProductName);
            return false;
         }
         // The default set is never rebuilt from the text boxes, which are read-only for it; its
         // hosts come from the loaded entry in m_sets.
         if (name != ServerLocationsSet.DEFAULT_SERVER_LOCATION_SET)
         {
            ServerLocationsSet set = new ServerLocationsSet();
            set.DocuSignApiUrl = m_apiUrl.Text.Trim();
            set.SalesforceApiUrl = m_salesforceUrl.Text.Trim();
            m_sets[name] = set;
            Preferences.ServerLocationSets = m_sets;
         }
         Preferences.DefaultServerLocationsSetName = name;

         // These comparisons must happen before ApiHost and SalesforceApiHost are overwritten
         // below. For example, a stored host "a" and a set host "b" gives true here, and the host
         // is then written as "b".
         m_apiServerUrlChanged = Preferences.ApiHost != m_sets[name].DocuSignApiUrl;
         m_salesforceServerUrlChanged = Preferences.SalesforceApiHost != m_sets[name].SalesforceApiUrl;
         Preferences.ApiHost = m_sets[name].DocuSignApiUrl;
         Preferences.SalesforceApiHost = m_sets[name].SalesforceApiUrl;
         Preferences.WebProxySettingsType = (ProxySettingTypes)m_proxyType.SelectedItem;
         Preferences.WebProxySendDefaultCredentials = m_proxyDefaultCredentials.Checked;
         Preferences.SalesforceEnabled = m_salesforceEnabled.Checked;
         return true;
      }

      /// <summary>
      /// New credentials (or a new API host) are checked against the service; only an account
      /// that passes is saved.
      /// </summary>
      private bool SaveCredentials()
      {
         bool remember = m_remember.Checked;
         // The e-mail is compared untrimmed, so adding a trailing space counts as a change even
         // though the trimmed value is saved.
         bool changed = m_email.Text != Preferences.UserEmail || m_password.Text != Preferences.ApiPassword || remember != Preferences.RememberApiCredentials;
         // Saved at once, even if the account check below fails.
         Preferences.RememberApiCredentials = remember;
         // No check is made when nothing changed, the API host is the same and the dialog is not
         // in login mode. An empty e-mail box also skips the check and returns true, even in login
         // mode.
         if (!(changed || m_apiServerUrlChanged || m_loginMode) || m_email.Text.Length == 0)
            return true;

         CheckCredentialsDialog check = new CheckCredentialsDialog();
         check.SenderEmail = m_email.Text.Trim();
         check.Password = m_password.Text;
         check.SenderName = Preferences.Username;
         check.AccountName = Preferences.UserCompany;
         check.AutoClose = m_loginMode;
         check.ShowDialog(this);
         // A failed check keeps the dialog open and leaves the stored credentials as they were.
         if (!check.IsAccountValid)
            return false;

         // The e-mail is saved trimmed and the password exactly as typed, which matches what was
         // passed to the check.
         Preferences.UserEmail = m_email.Text.Trim();
         Preferences.ApiPassword = m_password.Text;
         Preferences.ApiAccountId = check.AccountId;
         Preferences.ApiUserId = check.UserId;
         // The name and company shown in the Account row are replaced by the values the check
         // returned.
         Preferences.Username = check.SenderName;
         Preferences.UserCompany = check.AccountName;
         Preferences.ApiCredentialsValid = true;
         m_apiCredentialsChanged = true;
         return true;
      }
   }
}
