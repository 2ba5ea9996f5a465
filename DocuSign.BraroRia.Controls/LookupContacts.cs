/*
 * A modal address-book picker that loads contacts from one of four sources into an in-memory
 * DataTable bound to a grid, lets the user narrow the rows with typed text, and exposes the chosen
 * row's Contact object. Choosing a source in the combo box stores it in a static mode, cancels the
 * background workers, clears the table and starts the matching BackgroundWorker. Each worker
 * builds Contact objects off the UI thread and passes them one at a time through ReportProgress,
 * so LoadContact adds rows on the UI thread. Progress handlers drop contacts while the worker is
 * cancelling or after the mode has changed, so late reports from an old source do not mix into the
 * new list. Salesforce mode only logs in when selected and queries when Go is pressed, sending the
 * search text as a server-side filter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.DirectoryServices;
using System.IO;
using DocuSign.BraroRia.Common;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.Web.Services.Protocols;
using System.Text;
using System.Xml;
using DocuSign.BraroRia.Controls.Properties;

namespace DocuSign.BraroRia.Controls
{
    /// <summary>
    /// Callers read SelectedContact after the dialog closes with OK; it is only assigned by
    /// SelectItem, from the Select button or a row double-click.
    /// </summary>
    class LookupContacts : Form
    {
        /// <summary>
        /// The member values 0 to 3 double as combo box indices, matching the four items added in
        /// InitializeComponent in the same order, so reordering members or items breaks the index
        /// conversions in the constructor, Load and SelectedIndexChanged.
        /// </summary>
        public enum LoadContactsMode
        {
            BraroRiaLocal,
            DSApiSharedContacts,
            DSApiAccountContacts,
            Salesforce,
        };

        /// <summary>
        /// These strings must equal the Name of the grid columns set in InitializeComponent,
        /// because LoadContacts looks the columns up by name to show or hide them per source.
        /// </summary>
        const string ACCOUNT_NAME_COLUMN = "accountNameColumn";
        const string MIDDLE_NAME_COLUMN = "middleNameColumn";
        const string VERIFIED_COLUMN = "verifiedDataGridViewCheckBoxColumn";

        private Contact m_selectedContact;

        /// <summary>
        /// Gets the selected contact that was selected in the contact list dialog
        /// </summary>
        public Contact SelectedContact { get { return m_selectedContact; } }

        /// <summary>
        /// Salesforce field names used by BuildSalesforceFilter; every search term is matched as a
        /// prefix against each of the three.
        /// </summary>
        string[] salesforceContactColumnNames = new string[] { "Contact.Email", "Contact.FirstName", "Contact.LastName" };
        /// <summary>
        /// Static, so the last chosen address book is reused the next time the dialog opens in the
        /// same process.
        /// </summary>
        static LoadContactsMode m_loadContactsMode = LoadContactsMode.BraroRiaLocal;
        /// <summary>
        /// Assigned only when a Salesforce login dialog returns OK; the Salesforce worker and the
        /// Abort calls use it.
        /// </summary>
        private DocuSign.BraroRia.Common.SforceService.SforceService m_salesforceService;

        private IContainer components;
        private Panel pnlBottom;
        private Button btnSelect;
        private Button btnCancel;
        private Panel pnlTop;
        private Label lblType;
        private TextBox txtSearch;
        private BackgroundWorker loadWorkerBraroRiaLocal;
        private DataGridView dataGridView;
        private DataSet contactDataSet;
        private DataTable contacts;
        private DataColumn contactObjectColumn;
        private DataColumn firstName;
        private DataColumn lastName;
        private DataColumn verified;
        private DataColumn key;
        private DataColumn middleName;
        private DataColumn eMail;
        private Button btnNew;
        private Button btnGo;
        private DataColumn accountName;
        private DataGridViewTextBoxColumn firstNameColumn;
        private DataGridViewTextBoxColumn middleNameColumn;
        private DataGridViewTextBoxColumn lastNameColumn;
        private DataGridViewCheckBoxColumn verifiedDataGridViewCheckBoxColumn;
        private DataGridViewTextBoxColumn accountNameColumn;
        private DataGridViewTextBoxColumn emailColumn;
        private ProgressBar progressBar1;
        private ComboBox comboBoxAddressBook;
        private Label label1;
        private BackgroundWorker loadWorkerDSApiSharedContacts;
        private BackgroundWorker loadWorkerDSApiAccountContacts;
        private BackgroundWorker loadWorkerSalesforce;

        public LookupContacts()
        {
            InitializeComponent();
            dataGridView.DataMember = "";
            // The designer bound the grid to the DataSet with DataMember "contacts"; DataMember is
            // cleared first because a DataView has no such member, and binding to DefaultView
            // makes the RowFilter set in txtSearch_TextChanged affect the grid.
            dataGridView.DataSource = contactDataSet.Tables["contacts"].DefaultView;
            // Salesforce is the last item (index 3), so removing it leaves indices 0 to 2 still
            // matching their enum values.
            if (!Preferences.SalesforceEnabled)
                comboBoxAddressBook.Items.RemoveAt((int)LoadContactsMode.Salesforce);
        }

        #region GUI Events

        private void LookupContacts_Load(object sender, EventArgs e)
        {
            // Example: a previous dialog left the static mode at Salesforce (3) but Salesforce is
            // now disabled, so Items.Count is 3 and the mode falls back to the name at index 2,
            // DSApiAccountContacts.
            if ((int)m_loadContactsMode >= comboBoxAddressBook.Items.Count)
            {
                m_loadContactsMode = (LoadContactsMode)Enum.Parse(typeof(LoadContactsMode), Enum.GetNames(typeof(LoadContactsMode))[comboBoxAddressBook.Items.Count - 1]);
            }

            // The combo starts with no selection, so this assignment raises SelectedIndexChanged,
            // which performs the first load.
            comboBoxAddressBook.SelectedIndex = (int)m_loadContactsMode;
        }

        private void comboBoxAddressBook_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Looks the enum up by name at the selected index, which gives the same result as
            // casting the index because the members have consecutive default values.
            m_loadContactsMode = (LoadContactsMode)Enum.Parse(typeof(LoadContactsMode), Enum.GetNames(typeof(LoadContactsMode))[comboBoxAddressBook.SelectedIndex]);
            LoadContacts();
        }

        /// <summary>
        /// Cancel all background workers
        /// </summary>
        void CancelAllBackgroundWorkers()
        {
            // CancelAsync only sets CancellationPending; the DoWork handlers here do not read it,
            // so cancellation takes effect in the ProgressChanged handlers, which stop adding
            // contacts once it is set.
            if (loadWorkerBraroRiaLocal.IsBusy)
            {
                loadWorkerBraroRiaLocal.CancelAsync();
            }

            if (loadWorkerDSApiSharedContacts.IsBusy)
            {
                loadWorkerDSApiSharedContacts.CancelAsync();
            }

            if (loadWorkerDSApiAccountContacts.IsBusy)
            {
                loadWorkerDSApiAccountContacts.CancelAsync();
            }

            if (loadWorkerSalesforce.IsBusy)
            {
                loadWorkerSalesforce.CancelAsync();
            }
        }

        void LoadContacts()
        {
            // Cancel all background workers
            CancelAllBackgroundWorkers();

            // Clear the table to reload it
            contactDataSet.Tables["contacts"].Clear();

            // Each branch sets up the grid for its source: the local store shows middle name and
            // verified, the server and Salesforce sources show account name instead.
            if (m_loadContactsMode == LoadContactsMode.BraroRiaLocal)
            {
                dataGridView.Columns[ACCOUNT_NAME_COLUMN].Visible = false;
                dataGridView.Columns[MIDDLE_NAME_COLUMN].Visible = true;
                dataGridView.Columns[VERIFIED_COLUMN].Visible = true;
                btnGo.Visible = btnNew.Visible = false;
                // With Go and New hidden, the search box is stretched to the panel's right edge
                // minus one pixel; the Salesforce branch instead stops it 3 pixels left of Go.
                txtSearch.Size = new Size(pnlTop.Width - txtSearch.Location.X - 1, txtSearch.Height);
                AcceptButton = btnSelect;
                progressBar1.Visible = false;


                // RunWorkerAsync throws InvalidOperationException while the same worker is still
                // busy, so messages are pumped until the earlier run finishes and its
                // RunWorkerCompleted has run on the UI thread.
                while (loadWorkerBraroRiaLocal.IsBusy)
                    Application.DoEvents();

                loadWorkerBraroRiaLocal.RunWorkerAsync();
            }
            else if (m_loadContactsMode == LoadContactsMode.DSApiSharedContacts)
            {
                dataGridView.Columns[ACCOUNT_NAME_COLUMN].Visible = true;
                dataGridView.Columns[MIDDLE_NAME_COLUMN].Visible = false;
                dataGridView.Columns[VERIFIED_COLUMN].Visible = false;
                btnGo.Visible = btnNew.Visible = false;
                txtSearch.Size = new Size(pnlTop.Width - txtSearch.Location.X - 1, txtSearch.Height);
                AcceptButton = btnSelect;
                // The marquee bar is shown for the server loads and hidden again in the matching
                // RunWorkerCompleted handler.
                progressBar1.Visible = true;

                while (loadWorkerDSApiSharedContacts.IsBusy)
                    Application.DoEvents();

                loadWorkerDSApiSharedContacts.RunWorkerAsync();
            }
            else if (m_loadContactsMode == LoadContactsMode.DSApiAccountContacts)
            {
                dataGridView.Columns[ACCOUNT_NAME_COLUMN].Visible = true;
                dataGridView.Columns[MIDDLE_NAME_COLUMN].Visible = false;
                dataGridView.Columns[VERIFIED_COLUMN].Visible = false;
                btnGo.Visible = btnNew.Visible = false;
                txtSearch.Size = new Size(pnlTop.Width - txtSearch.Location.X - 1, txtSearch.Height);
                AcceptButton = btnSelect;
                progressBar1.Visible = true;

                while (loadWorkerDSApiAccountContacts.IsBusy)
                    Application.DoEvents();

                loadWorkerDSApiAccountContacts.RunWorkerAsync();
            }
            else if (m_loadContactsMode == LoadContactsMode.Salesforce)
            {
                dataGridView.Columns[ACCOUNT_NAME_COLUMN].Visible = true;
                dataGridView.Columns[MIDDLE_NAME_COLUMN].Visible = false;
                dataGridView.Columns[VERIFIED_COLUMN].Visible = false;
                btnGo.Visible = btnNew.Visible = true;
                txtSearch.Size = new Size(btnGo.Left - txtSearch.Location.X - 3, txtSearch.Height);
                AcceptButton = btnGo;

                // No worker starts here; Salesforce only logs in on selection and queries when Go
                // is clicked. If the login dialog is not OK, m_salesforceService keeps whatever
                // value it already had.
                SalesForceLoginDialog f = new SalesForceLoginDialog();
                if (f.ShowDialog() == DialogResult.OK)
                {
                    m_salesforceService = SalesForceLoginDialog.SalesForceServiceLoggedIn;
                }
            }

            // Focus is deferred to the next idle moment so it lands after the current event
            // processing; the handler unsubscribes itself, so it runs once per LoadContacts call.
            Application.Idle += new EventHandler(Application_Idle);
        }

        /// <summary>
        /// Set focus to search text box
        /// </summary>
        void Application_Idle(object sender, EventArgs e)
        {
            // Removing a freshly built delegate works because delegates compare equal when their
            // target and method match.
            Application.Idle -= new EventHandler(Application_Idle);
            txtSearch.Focus();
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            SelectItem();
        }

        private void SelectItem()
        {
            // Requires a selected row: the Select button is enabled only when SelectedRows.Count >
            // 0 and the double-click handler checks the same, and with MultiSelect off index 0 is
            // the only selected row.
            DataRowView v = (DataRowView)dataGridView.SelectedRows[0].DataBoundItem;
            // The contactObject column holds the Contact instance itself and is the table's
            // primary key.
            m_selectedContact = (Contact)v.Row["contactObject"];
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // The filter is rebuilt on every keystroke; an exception while setting RowFilter goes
            // to the "Internal" exception policy and is rethrown only if the policy asks for it.
            try
            {
                // Build a filter that ties all the search columns
                contactDataSet.Tables["contacts"].DefaultView.RowFilter = BuildRowFilter(contactDataSet.Tables["contacts"], txtSearch.Text);
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "Internal"))
                    throw;
            }
        }

        /// <summary>
        /// Example: "ann, lee" splits on space and comma into "ann", "" and "lee"; the empty term
        /// is skipped, giving "[firstName] LIKE 'ann%' OR [firstName] LIKE 'lee%' OR [lastName]
        /// LIKE 'ann%' ..." across every string column. A row stays visible if any term prefixes
        /// any text column, and an empty search returns "", which removes the filter.
        /// </summary>
        string BuildRowFilter(DataTable contacts, string search)
        {
            // convert semantic delimiters into blanks
            string delim = " ;,.";
            string[] terms = search.Split(delim.ToCharArray());
            for (int j = 0; j < terms.Length; j++)
            {
                terms[j] = terms[j].Trim();
                // Doubling apostrophes keeps them inside the filter literal, e.g. O'Neil becomes
                // 'O''Neil%'.
                terms[j] = terms[j].Replace("'", "''");
            }

            StringBuilder b = new StringBuilder();

            // Columns created without a DataType default to string, so firstName, lastName,
            // searchKey, middleName, eMail and accountName are searched, while contactObject
            // (object) and verified (bool) are skipped.
            foreach (DataColumn col in contacts.Columns)
            {
                // only search/filter on text columns
                if (col.DataType == typeof(string))
                {
                    foreach (string term in terms)
                    {
                        if (term.Length > 0)
                        {
                            if (b.Length > 0) b.Append(" OR ");
                            b.Append("[" + col.ColumnName + "] LIKE '" + term + "%'");
                        }
                    }
                }
            }

            return b.ToString();
        }

        /// <summary>
        /// Uses the same term splitting as BuildRowFilter but escapes for a Salesforce query:
        /// backslashes are doubled before apostrophes become \', so the backslash added for an
        /// apostrophe is not doubled again.
        /// </summary>
        string BuildSalesforceFilter(string search)
        {
            // convert semantic delimiters into blanks
            string delim = " ;,.";
            string[] terms = search.Split(delim.ToCharArray());
            for (int j = 0; j < terms.Length; j++)
            {
                terms[j] = terms[j].Trim();
                terms[j] = terms[j].Replace("\\", "\\\\").Replace("'", "\\'");
            }

            StringBuilder b = new StringBuilder();

            // Columns form the outer loop, so "ann lee" yields "Contact.Email LIKE 'ann%' OR
            // Contact.Email LIKE 'lee%' OR Contact.FirstName LIKE 'ann%' ..." with six clauses.
            foreach (string columnName in salesforceContactColumnNames)
            {
                foreach (string term in terms)
                {
                    if (term.Length > 0)
                    {
                        if (b.Length > 0) b.Append(" OR ");
                        b.Append(columnName + " LIKE '" + term + "%'");
                    }
                }
            }

            return b.ToString();
        }

        string BuildSalesforceQuery(string search)
        {
            // The filter is ANDed inside parentheses so its ORs cannot bypass the IsDeleted check.
            // The order of selected fields matters because loadWorkerSalesforce_DoWork reads the
            // result elements by position as Email, FirstName, LastName and Account.
            if (string.IsNullOrEmpty(search))
                return "select Contact.Email, Contact.FirstName, Contact.LastName, Contact.Account.Name from Contact where Contact.IsDeleted = FALSE ORDER BY Contact.Name, Contact.Email";
            else
                return "select Contact.Email, Contact.FirstName, Contact.LastName, Contact.Account.Name from Contact where Contact.IsDeleted = FALSE and (" + BuildSalesforceFilter(search) + ") ORDER BY Contact.Name, Contact.Email";
        }

        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // Keeps Select disabled whenever no row is selected, for example when the filter hides
            // every row.
            btnSelect.Enabled = dataGridView.SelectedRows.Count > 0;
        }

        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative RowIndex means the header was double-clicked, which must not select
            // anything.
            if (e.RowIndex < 0 || dataGridView.SelectedRows.Count == 0)
                return;
            SelectItem();
            // Setting DialogResult before Close makes ShowDialog return OK to the caller, just as
            // the Select button does through its DialogResult property.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void LookupContacts_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only needed when a Salesforce query is running: Abort ends the pending SOAP request
            // so the blocked query call in DoWork returns, and the completed handler ignores the
            // resulting "aborted" WebException.
            if (m_salesforceService != null && loadWorkerSalesforce.IsBusy)
            {
                try
                {
                    // Cancel the soap session (we dont care about the return)
                    m_salesforceService.Abort();
                }
                catch (Exception ex)
                {
                    if (ExceptionPolicy.HandleException(ex, "Internal"))
                        throw;
                }

                try
                {
                    // Cancel other background tasks
                    CancelAllBackgroundWorkers();
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Wired to the New button, which is only visible in Salesforce mode.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // We are clearing the results of the Salesforce lookup
            if (m_loadContactsMode == LoadContactsMode.Salesforce)
            {
                // Cancel our job if we are still doing something
                if (loadWorkerSalesforce.IsBusy)
                {
                    // Cancel the soap session (we dont care about the return)
                    try { m_salesforceService.Abort(); }
                    catch { }

                    // Cancel other background tasks
                    loadWorkerSalesforce.CancelAsync();
                }

                // Clear the filter and results
                txtSearch.Text = string.Empty;
                txtSearch.Focus();
                // Clearing the text first fires TextChanged, which resets the row filter before
                // the rows are removed.
                contactDataSet.Tables["contacts"].Clear();
            }
        }

        private void btnGo_Click(object sender, EventArgs e)
        {
            // Only clicking go looks up the user the second time... otherwise its a filter
            if (m_loadContactsMode == LoadContactsMode.Salesforce)
            {
                // Go stays disabled until loadWorkerSalesforce_RunWorkerCompleted re-enables it,
                // whatever the query's outcome.
                btnGo.Enabled = false;
                progressBar1.Visible = true;

                while (loadWorkerSalesforce.IsBusy)
                    Application.DoEvents();

                // The search text is passed as the worker argument because DoWork runs off the UI
                // thread and should not read the TextBox.
                loadWorkerSalesforce.RunWorkerAsync(txtSearch.Text);
            }
        }
        
        /// <summary>
        /// The array order must match the table's column order from InitializeComponent:
        /// contactObject, firstName, lastName, verified, searchKey (always empty here), middleName,
        /// eMail, accountName.
        /// </summary>
        void LoadContact(Contact contact)
        {
            //// Create a table row
            Object[] contactRow = new object[] {
                contact,
                contact.NameFirst,
                contact.NameLast,
                contact.Verified,
                "",
                contact.NameMiddle,
                contact.Email,
                contact.Company,
            };

            // Add the row and limit the information we hold to 10000... server and prefs connnections should already be doing this, but just to be safe
            try
            {
                // Rows added here are never accepted, so Delete removes the first row at once; at
                // 10001 rows the first is dropped and the new one added, keeping the table at
                // 10001.
                if (contactDataSet.Tables["contacts"].Rows.Count > 10000)
                    contactDataSet.Tables["contacts"].Rows[0].Delete();

                // A ConstraintException arises when a Contact equal to one already in the table is
                // added, because contactObject is the primary key; the duplicate is simply not
                // added.
                contactDataSet.Tables["contacts"].Rows.Add(contactRow);
            }
            catch (System.Data.ConstraintException)
            {
            }

        }

        #endregion

        #region BraroRiaLocal ContactsRepository Thread Events

        private void loadWorkerBraroRiaLocal_DoWork(object sender, DoWorkEventArgs e)
        {
            // Directory.GetFiles returns paths that already include the folder, and Path.Combine
            // returns its second argument unchanged when that argument is rooted.
            string[] contacts = Directory.GetFiles(Preferences.ContactsFolder, "*.vcf");

            int i = 0;
            foreach (string filePath in contacts)
            {
                try
                {
                    var contact = new Contact(new FileInfo(Path.Combine(Preferences.ContactsFolder, filePath)));
                    // The percentage is the count so far times 100 over the file count, e.g. the
                    // 3rd of 200 files gives 1; the Contact travels in UserState. A file that
                    // fails to load goes to the exception policy and is skipped unless the policy
                    // rethrows.
                    loadWorkerBraroRiaLocal.ReportProgress(++i * 100 / contacts.Length, contact);
                }
                catch (Exception ex)
                {
                    if (ExceptionPolicy.HandleException(ex, "Internal"))
                        throw;
                }
            }
        }

        private void loadWorkerBraroRiaLocal_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            BackgroundWorker bw = sender as BackgroundWorker;

            // The mode check drops contacts from a worker whose source is no longer selected, and
            // the type check ignores reports that carry no Contact.
            if ((e.UserState as Contact) != null && !bw.CancellationPending && m_loadContactsMode == LoadContactsMode.BraroRiaLocal)
            {
                LoadContact((Contact)e.UserState);
            }
        }

        private void loadWorkerBraroRiaLocal_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Only display exception if we did not cancel and are in this mode
            if (e.Error != null && !e.Cancelled && m_loadContactsMode == LoadContactsMode.BraroRiaLocal)
                MessageBox.Show(e.Error.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            // Runs whatever the outcome, so the progress bar never stays visible after a load
            // ends.
            progressBar1.Visible = false;
        }

        #endregion

        #region DSApiSharedContacts Thread Events

        /// <summary>
        /// Get shared contacts from the server.
        /// </summary>
        /// <remarks>
        /// This event handler reports the contacts that are shared.
        /// </remarks>
        private void loadWorkerDSApiSharedContacts_DoWork(object sender, DoWorkEventArgs e)
        {
            // Both server workers fetch the same full contact list and split it on
            // WebContact.Shared: this one keeps shared contacts, the account worker keeps the
            // rest. The percentage divides by the whole list, so it may stay below 100.
            Contact[] contacts = Contact.GetServerContactsAsBraroRiaContacts(Preferences.ApiUserId, Preferences.ApiPassword, Preferences.ApiAccountId);

            int i = 0;
            foreach (Contact contact in contacts)
            {
                if (contact.WebContact.Shared)
                {
                    loadWorkerDSApiSharedContacts.ReportProgress(++i * 100 / contacts.Length, contact);
                }
            }
        }

        private void loadWorkerDSApiSharedContacts_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            BackgroundWorker bw = sender as BackgroundWorker;

            // Clean up extra messages after cancelling
            if ((e.UserState as Contact) != null && !bw.CancellationPending && m_loadContactsMode == LoadContactsMode.DSApiSharedContacts)
            {
                LoadContact((Contact)e.UserState);
            }
        }

        private void loadWorkerDSApiSharedContacts_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null && !e.Cancelled && m_loadContactsMode == LoadContactsMode.DSApiSharedContacts)
                MessageBox.Show(e.Error.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
             progressBar1.Visible = false;
        }

        #endregion

        #region DSApiAccountContacts Thread Events

        /// <summary>
        /// Get account contacts from the server.
        /// </summary>
        private void loadWorkerDSApiAccountContacts_DoWork(object sender, DoWorkEventArgs e)
        {
            // Same server call as the shared-contacts worker; only contacts whose WebContact is
            // not shared are reported.
            Contact[] contacts = Contact.GetServerContactsAsBraroRiaContacts(Preferences.ApiUserId, Preferences.ApiPassword, Preferences.ApiAccountId);

            int i = 0;
            foreach (Contact contact in contacts)
            {
                if (!contact.WebContact.Shared)
                {
                    loadWorkerDSApiAccountContacts.ReportProgress(++i * 100 / contacts.Length, contact);
                }
            }
        }

        private void loadWorkerDSApiAccountContacts_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            BackgroundWorker bw = sender as BackgroundWorker;

            if ((e.UserState as Contact) != null && !bw.CancellationPending && m_loadContactsMode == LoadContactsMode.DSApiAccountContacts)
            {
                LoadContact((Contact)e.UserState);
            }
        }

        private void loadWorkerDSApiAccountContacts_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null && !e.Cancelled && m_loadContactsMode == LoadContactsMode.DSApiAccountContacts)
                MessageBox.Show(e.Error.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            progressBar1.Visible = false;
        }

        #endregion

        #region Salesforce Thread Events

        /// <summary>
        /// Get account contacts from Salesforce.
        /// </summary>
        private void loadWorkerSalesforce_DoWork(object sender, DoWorkEventArgs e)
        {
            // Get the search text
            string searchText = (string)e.Argument;

            /***  Contact.Account.Name is the Salesforce Account ***/
            m_salesforceService.QueryOptionsValue = new DocuSign.BraroRia.Common.SforceService.QueryOptions();
            // Set batch size
            m_salesforceService.QueryOptionsValue.batchSize = 50;
            // Required for above value to take affect
            m_salesforceService.QueryOptionsValue.batchSizeSpecified = true;

            // The query options above request batches of 50; batchSizeSpecified must be true or
            // the serializer omits batchSize. Only this first batch is read; no further batches
            // are requested.
            DocuSign.BraroRia.Common.SforceService.QueryResult qr = m_salesforceService.query(BuildSalesforceQuery(searchText));

            // A size of zero throws an ApplicationException, which the completed handler shows as
            // an information message.
            if (qr.size > 0)
            {
                int i = 0;
                for (int j = 0; j < qr.records.Length; ++j)
                {
                    DocuSign.BraroRia.Common.SforceService.sObject sObj = qr.records[j];

                    Contact c = new Contact();
                    // Any holds the selected fields as XML elements in query order, so these
                    // indices depend on the field list in BuildSalesforceQuery.
                    c.Email = sObj.Any[0].InnerText;
                    c.NameFirst = sObj.Any[1].InnerText;
                    c.NameLast = sObj.Any[2].InnerText;
                    // Do not let the setter set the Company, we need to make OfficeLocation
                    ((DocuSignFile)c).Name = c.GenerateUserName();
                    // Any[3] is the Account element; its sf:Name child supplies the company, and
                    // if no such child exists Company is left unset.
                    foreach (XmlNode n in sObj.Any[3].ChildNodes)
                    {
                        // If Account name is set
                        if (n.Name.Equals("sf:Name"))
                        {
                            c.Company = n.InnerText;
                            break;
                        }
                    }

                    // Integer division makes i / qr.size 0 for every record; the marquee progress
                    // bar does not display the value anyway.
                    loadWorkerSalesforce.ReportProgress(i / qr.size, c);
                    ++i;
                }

                // Thrown after all records of the first batch were reported, so those rows remain
                // in the grid while the message says more than 50 matched.
                if (!qr.done)
                    throw new ApplicationException(Resources.LookupContacts_MoreThan50ContactsReturned);
            }
            else
                throw new ApplicationException(Resources.LookupContacts_NoContactsReturned);
        }

        private void loadWorkerSalesforce_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            BackgroundWorker bw = sender as BackgroundWorker;

            if ((e.UserState as Contact) != null && !bw.CancellationPending && m_loadContactsMode == LoadContactsMode.Salesforce)
            {
                LoadContact((Contact)e.UserState);
            }
        }

        private void loadWorkerSalesforce_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Errors are only shown while Salesforce is still the selected mode. An
            // ApplicationException is informational, so the caret moves to the end of the search
            // box to refine the text; a WebException mentioning "aborted" comes from Abort and is
            // ignored.
            if (e.Error != null && !e.Cancelled && m_loadContactsMode == LoadContactsMode.Salesforce)
            {
                if (e.Error is ApplicationException)
                {
                    MessageBox.Show(e.Error.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtSearch.SelectionStart = txtSearch.Text.Length;
                    txtSearch.Focus();

                }
                else if (e.Error is WebException)
                {
                    // If we get a wexception and its not a general abort exception (user cancelling)... something bad happened
                    if (!e.Error.Message.Contains("aborted"))
                        MessageBox.Show(e.Error.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (e.Error is SoapException)
                {
                    // If we failed, we need to reload the connection, check to see if its valid first though
                    if (m_loadContactsMode == LoadContactsMode.Salesforce && e.Error.Message.Contains("INVALID_SESSION_ID"))
                    {
                        // An INVALID_SESSION_ID fault triggers a fresh login with the static
                        // LoginOnLoad flag set, and after a successful login the same search is
                        // rerun; any other SOAP fault is just shown.
                        SalesForceLoginDialog.LoginOnLoad = true;
                        SalesForceLoginDialog f = new SalesForceLoginDialog();
                        if (f.ShowDialog() == DialogResult.OK)
                        {
                            // Restarting from inside RunWorkerCompleted works because the worker
                            // is no longer busy by the time this event is raised.
                            m_salesforceService = SalesForceLoginDialog.SalesForceServiceLoggedIn;
                            // run worker so we reload the contact list
                            loadWorkerSalesforce.RunWorkerAsync(txtSearch.Text);
                        }
                    }
                    else
                        MessageBox.Show(e.Error.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // Errors of any other type are shown with the Stop icon, unlike the warning
                    // and information boxes above.
                    MessageBox.Show(e.Error.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }

            // Always set re renable go button, stop progress
            btnGo.Enabled = true;
            progressBar1.Visible = false;
        }

        #endregion

        #region AutoDesigner Events

        /// <summary>
        /// Closes the BackgroundWorkers in a way to prevent an exception.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The workers are disposed explicitly because InitializeComponent creates them without
            // adding them to components.
            if (disposing && components != null)
            {
                loadWorkerBraroRiaLocal.Dispose();
                loadWorkerDSApiSharedContacts.Dispose();
                loadWorkerDSApiAccountContacts.Dispose();
                loadWorkerSalesforce.Dispose();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: the grid uses AutoGenerateColumns off with columns bound to the table
        /// by DataPropertyName, the contacts table is keyed on contactObject, and all four workers
        /// report progress and accept cancellation.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxAddressBook = new System.Windows.Forms.ComboBox();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnGo = new System.Windows.Forms.Button();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.lblType = new System.Windows.Forms.Label();
            this.loadWorkerBraroRiaLocal = new System.ComponentModel.BackgroundWorker();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.firstNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.middleNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lastNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.verifiedDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.accountNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.emailColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contactDataSet = new System.Data.DataSet();
            this.contacts = new System.Data.DataTable();
            this.contactObjectColumn = new System.Data.DataColumn();
            this.firstName = new System.Data.DataColumn();
            this.lastName = new System.Data.DataColumn();
            this.verified = new System.Data.DataColumn();
            this.key = new System.Data.DataColumn();
            this.middleName = new System.Data.DataColumn();
            this.eMail = new System.Data.DataColumn();
            this.accountName = new System.Data.DataColumn();
            this.loadWorkerDSApiSharedContacts = new System.ComponentModel.BackgroundWorker();
            this.loadWorkerDSApiAccountContacts = new System.ComponentModel.BackgroundWorker();
            this.loadWorkerSalesforce = new System.ComponentModel.BackgroundWorker();
            this.pnlBottom.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contactDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contacts)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.progressBar1);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnSelect);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(15, 394);
            this.pnlBottom.Margin = new System.Windows.Forms.Padding(2);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(504, 32);
            this.pnlBottom.TabIndex = 50;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(3, 10);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(80, 12);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 6;
            this.progressBar1.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(424, 10);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 20);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnSelect
            // 
            this.btnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelect.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSelect.Enabled = false;
            this.btnSelect.Location = new System.Drawing.Point(340, 10);
            this.btnSelect.Margin = new System.Windows.Forms.Padding(2);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(80, 20);
            this.btnSelect.TabIndex = 4;
            this.btnSelect.Text = "Select";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.label1);
            this.pnlTop.Controls.Add(this.comboBoxAddressBook);
            this.pnlTop.Controls.Add(this.btnNew);
            this.pnlTop.Controls.Add(this.btnGo);
            this.pnlTop.Controls.Add(this.txtSearch);
            this.pnlTop.Controls.Add(this.lblType);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(15, 16);
            this.pnlTop.Margin = new System.Windows.Forms.Padding(2);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(504, 61);
            this.pnlTop.TabIndex = 40;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 9);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 32;
            this.label1.Text = "Address Book:";
            // 
            // comboBoxAddressBook
            // 
            this.comboBoxAddressBook.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAddressBook.FormattingEnabled = true;
            this.comboBoxAddressBook.Items.AddRange(new object[] {
            "Personal Contacts",
            "Shared Contacts",
            "Account Contacts",
            "Salesforce Contacts"});
            this.comboBoxAddressBook.Location = new System.Drawing.Point(81, 6);
            this.comboBoxAddressBook.Name = "comboBoxAddressBook";
            this.comboBoxAddressBook.Size = new System.Drawing.Size(149, 21);
            this.comboBoxAddressBook.TabIndex = 31;
            this.comboBoxAddressBook.SelectedIndexChanged += new System.EventHandler(this.comboBoxAddressBook_SelectedIndexChanged);
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew.Location = new System.Drawing.Point(458, 33);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(46, 21);
            this.btnNew.TabIndex = 6;
            this.btnNew.Text = "New";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Visible = false;
            this.btnNew.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnGo
            // 
            this.btnGo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGo.Location = new System.Drawing.Point(416, 33);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(36, 21);
            this.btnGo.TabIndex = 2;
            this.btnGo.Text = "Go";
            this.btnGo.UseVisualStyleBackColor = true;
            this.btnGo.Visible = false;
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // txtSearch
            // 
            this.txtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearch.Location = new System.Drawing.Point(32, 34);
            this.txtSearch.Margin = new System.Windows.Forms.Padding(2);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(379, 20);
            this.txtSearch.TabIndex = 1;
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(-2, 37);
            this.lblType.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(30, 13);
            this.lblType.TabIndex = 5;
            this.lblType.Text = "Find:";
            // 
            // loadWorkerBraroRiaLocal
            // 
            this.loadWorkerBraroRiaLocal.WorkerReportsProgress = true;
            this.loadWorkerBraroRiaLocal.WorkerSupportsCancellation = true;
            this.loadWorkerBraroRiaLocal.DoWork += new System.ComponentModel.DoWorkEventHandler(this.loadWorkerBraroRiaLocal_DoWork);
            this.loadWorkerBraroRiaLocal.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.loadWorkerBraroRiaLocal_RunWorkerCompleted);
            this.loadWorkerBraroRiaLocal.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.loadWorkerBraroRiaLocal_ProgressChanged);
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AutoGenerateColumns = false;
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.firstNameColumn,
            this.middleNameColumn,
            this.lastNameColumn,
            this.verifiedDataGridViewCheckBoxColumn,
            this.accountNameColumn,
            this.emailColumn});
            this.dataGridView.DataMember = "contacts";
            this.dataGridView.DataSource = this.contactDataSet;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(15, 77);
            this.dataGridView.Margin = new System.Windows.Forms.Padding(1);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowTemplate.Height = 24;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(504, 317);
            this.dataGridView.TabIndex = 3;
            this.dataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
            this.dataGridView.SelectionChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
            // 
            // firstNameColumn
            // 
            this.firstNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.firstNameColumn.DataPropertyName = "firstName";
            this.firstNameColumn.HeaderText = "First Name";
            this.firstNameColumn.MinimumWidth = 55;
            this.firstNameColumn.Name = "firstNameColumn";
            this.firstNameColumn.ReadOnly = true;
            this.firstNameColumn.Width = 82;
            // 
            // middleNameColumn
            // 
            this.middleNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.middleNameColumn.DataPropertyName = "middleName";
            this.middleNameColumn.HeaderText = "Middle";
            this.middleNameColumn.MinimumWidth = 40;
            this.middleNameColumn.Name = MIDDLE_NAME_COLUMN;
            this.middleNameColumn.ReadOnly = true;
            this.middleNameColumn.Width = 63;
            // 
            // lastNameColumn
            // 
            this.lastNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.lastNameColumn.DataPropertyName = "lastName";
            this.lastNameColumn.HeaderText = "Last Name";
            this.lastNameColumn.MinimumWidth = 55;
            this.lastNameColumn.Name = "lastNameColumn";
            this.lastNameColumn.ReadOnly = true;
            this.lastNameColumn.Width = 83;
            // 
            // verifiedDataGridViewCheckBoxColumn
            // 
            this.verifiedDataGridViewCheckBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.verifiedDataGridViewCheckBoxColumn.DataPropertyName = "verified";
            this.verifiedDataGridViewCheckBoxColumn.HeaderText = "Verified";
            this.verifiedDataGridViewCheckBoxColumn.MinimumWidth = 30;
            this.verifiedDataGridViewCheckBoxColumn.Name = VERIFIED_COLUMN;
            this.verifiedDataGridViewCheckBoxColumn.ReadOnly = true;
            this.verifiedDataGridViewCheckBoxColumn.Width = 48;
            // 
            // accountNameColumn
            // 
            this.accountNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.accountNameColumn.DataPropertyName = "accountName";
            this.accountNameColumn.HeaderText = "Account Name";
            this.accountNameColumn.Name = ACCOUNT_NAME_COLUMN;
            this.accountNameColumn.ReadOnly = true;
            this.accountNameColumn.Width = 103;
            // 
            // emailColumn
            // 
            this.emailColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.emailColumn.DataPropertyName = "eMail";
            this.emailColumn.FillWeight = 200F;
            this.emailColumn.HeaderText = "Email";
            this.emailColumn.MinimumWidth = 120;
            this.emailColumn.Name = "emailColumn";
            this.emailColumn.ReadOnly = true;
            // 
            // contactDataSet
            // 
            this.contactDataSet.DataSetName = "NewDataSet";
            this.contactDataSet.Tables.AddRange(new System.Data.DataTable[] {
            this.contacts});
            // 
            // contacts
            // 
            this.contacts.Columns.AddRange(new System.Data.DataColumn[] {
            this.contactObjectColumn,
            this.firstName,
            this.lastName,
            this.verified,
            this.key,
            this.middleName,
            this.eMail,
            this.accountName});
            this.contacts.Constraints.AddRange(new System.Data.Constraint[] {
            new System.Data.UniqueConstraint("Constraint1", new string[] {
                        "contactObject"}, true)});
            this.contacts.PrimaryKey = new System.Data.DataColumn[] {
            this.contactObjectColumn};
            this.contacts.TableName = "contacts";
            // 
            // contactObjectColumn
            // 
            this.contactObjectColumn.AllowDBNull = false;
            this.contactObjectColumn.Caption = "contactObject";
            this.contactObjectColumn.ColumnName = "contactObject";
            this.contactObjectColumn.DataType = typeof(object);
            // 
            // firstName
            // 
            this.firstName.Caption = "First Name";
            this.firstName.ColumnName = "firstName";
            // 
            // lastName
            // 
            this.lastName.ColumnName = "lastName";
            // 
            // verified
            // 
            this.verified.Caption = "verified";
            this.verified.ColumnName = "verified";
            this.verified.DataType = typeof(bool);
            // 
            // key
            // 
            this.key.Caption = "Search Key";
            this.key.ColumnName = "searchKey";
            // 
            // middleName
            // 
            this.middleName.Caption = "Middle Name";
            this.middleName.ColumnName = "middleName";
            // 
            // eMail
            // 
            this.eMail.ColumnName = "eMail";
            // 
            // accountName
            // 
            this.accountName.ColumnName = "accountName";
            // 
            // loadWorkerDSApiSharedContacts
            // 
            this.loadWorkerDSApiSharedContacts.WorkerReportsProgress = true;
            this.loadWorkerDSApiSharedContacts.WorkerSupportsCancellation = true;
            this.loadWorkerDSApiSharedContacts.DoWork += new System.ComponentModel.DoWorkEventHandler(this.loadWorkerDSApiSharedContacts_DoWork);
            this.loadWorkerDSApiSharedContacts.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.loadWorkerDSApiSharedContacts_RunWorkerCompleted);
            this.loadWorkerDSApiSharedContacts.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.loadWorkerDSApiSharedContacts_ProgressChanged);
            // 
            // loadWorkerDSApiAccountContacts
            // 
            this.loadWorkerDSApiAccountContacts.WorkerReportsProgress = true;
            this.loadWorkerDSApiAccountContacts.WorkerSupportsCancellation = true;
            this.loadWorkerDSApiAccountContacts.DoWork += new System.ComponentModel.DoWorkEventHandler(this.loadWorkerDSApiAccountContacts_DoWork);
            this.loadWorkerDSApiAccountContacts.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.loadWorkerDSApiAccountContacts_RunWorkerCompleted);
            this.loadWorkerDSApiAccountContacts.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.loadWorkerDSApiAccountContacts_ProgressChanged);
            // 
            // loadWorkerSalesforce
            // 
            this.loadWorkerSalesforce.WorkerReportsProgress = true;
            this.loadWorkerSalesforce.WorkerSupportsCancellation = true;
            this.loadWorkerSalesforce.DoWork += new System.ComponentModel.DoWorkEventHandler(this.loadWorkerSalesforce_DoWork);
            this.loadWorkerSalesforce.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.loadWorkerSalesforce_RunWorkerCompleted);
            this.loadWorkerSalesforce.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.loadWorkerSalesforce_ProgressChanged);
            // 
            // LookupContacts
            // 
            this.AcceptButton = this.btnSelect;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(534, 442);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(280, 250);
            this.Name = "LookupContacts";
            this.Padding = new System.Windows.Forms.Padding(15, 16, 15, 16);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Address Book";
            this.Load += new System.EventHandler(this.LookupContacts_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LookupContacts_FormClosing);
            this.pnlBottom.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contactDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contacts)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
