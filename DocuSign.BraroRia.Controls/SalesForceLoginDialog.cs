/*
 * Signs in to the Salesforce SOAP API with a user name and password and keeps the logged-in
 * service in static fields, so every later dialog and caller shares one session. The constructor
 * pre-fills both boxes from Preferences. OnLoad either closes at once or tries a silent login, and
 * the OK button tries a login that shows its errors. A successful Login stores the service, turns
 * LoginOnLoad off and writes the trimmed user name and the password back to Preferences.
 */
using System;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using DocuSign.BraroRia.Common;
using DocuSign.BraroRia.Common.SforceService;

namespace DocuSign.BraroRia.Controls
{
    /// <summary>
    /// Logs in to Salesforce and keeps the session for the contact lookup. While a session is
    /// open and LoginOnLoad is off, the dialog closes with OK at once; with LoginOnLoad on, it
    /// logs in anew on load with the remembered user name and password.
    /// </summary>
    public class SalesForceLoginDialog : SimpleDialog
    {
        /// <summary>
        /// Static, so one login serves every dialog instance; it stays null until a Login succeeds.
        /// </summary>
        private static SforceService s_service;
        /// <summary>
        /// Starts true, so the first dialog tries the remembered credentials on load; Login sets it
        /// to false after success.
        /// </summary>
        private static bool s_loginOnLoad = true;
        private readonly TextBox m_userName;
        private readonly TextBox m_password;

        public SalesForceLoginDialog()
            : base("Salesforce", 300, 150)
        {
            AddLabel(Properties.Resources.RecipientDialog_Email);
            m_userName = Add(new TextBox());
            m_userName.Text = Preferences.SalesforceUsername;
            AddLabel("Password:");
            m_password = Add(new TextBox());
            m_password.UseSystemPasswordChar = true;
            m_password.Text = Preferences.SalesforcePassword;
        }

        /// <summary>The logged-in Salesforce service, null before the first login.</summary>
        public static SforceService SalesForceServiceLoggedIn
        {
            get { return s_service; }
        }

        public static bool LoginOnLoad
        {
            get { return s_loginOnLoad; }
            set { s_loginOnLoad = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Closes at once when a session exists and no fresh login is asked for. Otherwise it
            // tries a silent login, without an error box, only if both boxes are filled; on
            // failure the dialog stays open.
            if ((s_service != null && !s_loginOnLoad) ||
                (s_loginOnLoad && m_userName.Text.Length > 0 && m_password.Text.Length > 0 && Login(false)))
            {
                DialogResult = DialogResult.OK;
            }
        }

        protected override void OnOk()
        {
            if (Login(true))
                DialogResult = DialogResult.OK;
        }

        private bool Login(bool showError)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                SforceService service = new SforceService();
                // The login call goes to the configured API host; the result names the server that
                // takes the session's later calls.
                service.Url = Preferences.SalesforceApiHost;
                LoginResult result = service.login(m_userName.Text.Trim(), m_password.Text);
                service.Url = result.serverUrl;
                // Each later call on this service carries the session id in its SOAP header.
                service.SessionHeaderValue = new SessionHeader();
                service.SessionHeaderValue.sessionId = result.sessionId;
                s_service = service;
                s_loginOnLoad = false;
                Preferences.SalesforceUsername = m_userName.Text.Trim();
                Preferences.SalesforcePassword = m_password.Text;
                return true;
            }
            catch (Exception ex)
            {
                // Only SOAP faults and network errors count as a failed login; any other exception
                // is rethrown after the finally block resets the cursor.
                if (!(ex is SoapException || ex is System.Net.WebException))
                    throw;
                if (showError)
                    MessageBox.Show(this, ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
    }
}
