using System;
using System.Net;

using System.Xml;
using DocuSign.BraroRia.Common.DocuSignApi;
using DocuSign.BraroRia.Common.DocuSignCredentialApi;

namespace DocuSign.BraroRia.Common
{
    /// <summary>
    /// Provides a pre-configured client proxy for DocuSign web services.
    /// </summary>
    public class ApiProxy
    {
        /// <summary>
        /// This WSE policy assertion filters only outgoing client requests. The three filters that
        /// return null leave responses and the service side without a security filter.
        /// </summary>
        class BraroRiaAssertion : Microsoft.Web.Services3.Design.SecurityPolicyAssertion
        {
            private Microsoft.Web.Services3.Security.Tokens.UsernameToken m_token;

            public BraroRiaAssertion(Microsoft.Web.Services3.Security.Tokens.UsernameToken token)
            {
                m_token = token;
            }

            #region Client/Service Filters

            public override Microsoft.Web.Services3.SoapFilter CreateClientInputFilter(Microsoft.Web.Services3.Design.FilterCreationContext context)
            {
                return null;
            }

            public override Microsoft.Web.Services3.SoapFilter CreateClientOutputFilter(Microsoft.Web.Services3.Design.FilterCreationContext context)
            {
                return new BraroRiaSecurityFilter(m_token);
            }

            public override Microsoft.Web.Services3.SoapFilter CreateServiceInputFilter(Microsoft.Web.Services3.Design.FilterCreationContext context)
            {
                return null;
            }

            public override Microsoft.Web.Services3.SoapFilter CreateServiceOutputFilter(Microsoft.Web.Services3.Design.FilterCreationContext context)
            {
                return null;
            }

            #endregion
        }

        class BraroRiaSecurityFilter : Microsoft.Web.Services3.Security.SendSecurityFilter
        {
            private Microsoft.Web.Services3.Security.Tokens.UsernameToken m_token;

            public BraroRiaSecurityFilter(Microsoft.Web.Services3.Security.Tokens.UsernameToken token)
                : base("", true)
            {
                m_token = token;
            }

            public override void SecureMessage(Microsoft.Web.Services3.SoapEnvelope envelope, Microsoft.Web.Services3.Security.Security security)
            {
                // The same token instance, including its AccountId element, is added to every
                // request sent through this proxy.
                security.Tokens.Add(m_token);
            }
        }

        /// <summary>
        /// The private constructor prevents instances; the class is used only through its static
        /// factory methods.
        /// </summary>
        private ApiProxy()
        {
        }

        /// <summary>
        /// Creates a new proxy for the API web service.
        /// </summary>
        /// <param name="userId">The service userId to use for the service calls.</param>
        /// <param name="password">The password to include in the security token headers.</param>
        /// <param name="accountId">The service account ID for which all calls will be made.</param>
        /// <returns>A proxy object that may be used to make Soap calls to the server.</returns>
        internal static APIServiceWse CreateApiProxy(string userId, string password, string accountId)
        {
            APIServiceWse apiProxy = new APIServiceWse();
            apiProxy.Proxy = AutoWebProxy.Proxy;
            apiProxy.Url = Preferences.ApiHost;

            apiProxy.Timeout = Properties.Settings.Default.APIClientTimeout_ms;

            // The username must carry the integrator-ID prefix in the same form used by
            // GetAccountsForLogin. The password is sent as plain text inside the security header.
            Microsoft.Web.Services3.Security.Tokens.UsernameToken token = new Microsoft.Web.Services3.Security.Tokens.UsernameToken(String.Format("[{0}]{1}", Properties.Resources.ApiProxy_IntegratorId, userId), password, Microsoft.Web.Services3.Security.Tokens.PasswordOption.SendPlainText);

            // An <AccountId> element holding the account ID is added to the <UsernameToken> security header.
            XmlDocument doc = new XmlDocument();
            XmlElement anyElement = doc.CreateElement("AccountId");
            anyElement.InnerText = accountId;
            // This element is added to the token before the policy is built, so every request sent
            // with the token carries the account ID.
            token.AnyElements.Add(anyElement);

            // Replace the automatic security filter with our own to add the AccountId clause to the <Username> token
            BraroRiaAssertion assertion = new BraroRiaAssertion(token);
            Microsoft.Web.Services3.Design.Policy policy = new Microsoft.Web.Services3.Design.Policy(assertion);
            // Setting the policy replaces the proxy's default WSE security handling with
            // BraroRiaAssertion.
            apiProxy.SetPolicy(policy);

            return apiProxy;
        }

        /// <summary>
        /// Creates a new proxy for the Credentials web service.
        /// </summary>
        /// <returns>A proxy object that may be used to make Soap calls to the server.</returns>
        internal static CredentialWse CreateCredentialApiProxy()
        {
            CredentialWse credentialProxy = new CredentialWse();
            credentialProxy.Proxy = AutoWebProxy.Proxy;
            credentialProxy.Url = Preferences.CredentialApiHost;
            credentialProxy.Timeout = Properties.Settings.Default.APIClientTimeout_ms;

            return credentialProxy;
        }

        /// <summary>
        /// Attempts to verify communications with a given web service.
        /// </summary>
        /// <remarks>
        ///  Useful for ensuring that BraroRia has permission to access a particular web service
        ///  before attempting to use any of the functionality provided by that web service.
        /// </remarks>
        /// <param name="webServiceUrl">The URL to the web service's SOAP endpoint.</param>
        public static void VerifyDocuSignCredentialApiProxyForUrl(string webServiceUrl)
        {
            using (CredentialWse credentialProxy = CreateCredentialApiProxy())
            {
                // The proxy is first built with the configured host, and the URL is then
                // overridden so that only the given endpoint is pinged.
                credentialProxy.Url = webServiceUrl;
                if (!credentialProxy.Ping())
                    throw new WebException("Failed to ping the web service.");
            }
        }
    }
}
