/*
 * Checks that an API call sends a WS-Security UsernameToken that carries the account id. A local
 * HttpListener on a free port stands in for the API host, and the test points Preferences.ApiHost
 * at it. A background task takes one request, keeps its body and answers with a canned
 * GetAccountSettingsList response holding one setting. After the call the test parses the recorded
 * body and inspects the token, then restores ApiHost and stops the listener even if an assertion
 * fails.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using DocuSign.BraroRia.Common;
using DocuSign.BraroRia.Common.DocuSignApi;
using Xunit;

namespace BraroRia.Tests
{
    [Collection("Preferences")]
    public class ApiProxyTests
    {
        private const string Wsse = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";

        [Fact]
        public async Task ApiRequestCarriesUsernameTokenWithAccountId()
        {
            // Port 0 lets the system choose a free port; the probe is stopped at once so that
            // HttpListener can bind to that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            string previousHost = Preferences.ApiHost;
            try
            {
                Preferences.ApiHost = "http://localhost:" + port + "/api/3.0/api.asmx";
                Task<string> request = Task.Run(() =>
                {
                    // GetContext blocks until the first request arrives, so the task answers only
                    // the call made below.
                    HttpListenerContext context = listener.GetContext();
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    byte[] response = Encoding.UTF8.GetBytes("<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
                        "<GetAccountSettingsListResponse xmlns=\"http://www.docusign.net/API/3.0\"><GetAccountSettingsListResult>" +
                        "<AccountSetting><Name>ExpireEnabled</Name><Value>True</Value></AccountSetting>" +
                        "</GetAccountSettingsListResult></GetAccountSettingsListResponse></soap:Body></soap:Envelope>");
                    context.Response.ContentType = "text/xml; charset=utf-8";
                    context.Response.OutputStream.Write(response, 0, response.Length);
                    context.Response.Close();
                    return body;
                });

                AccountSetting[] settings = AccountSettings.GetAccountSettingsList("user-1", "secret", "account-1");

                Assert.Equal("ExpireEnabled", settings[0].Name);
                XmlDocument sent = new XmlDocument();
                sent.LoadXml(await request);
                XmlNamespaceManager ns = new XmlNamespaceManager(sent.NameTable);
                ns.AddNamespace("wsse", Wsse);
                XmlNode token = sent.SelectSingleNode("//*[local-name()='Header']/wsse:Security/wsse:UsernameToken", ns);
                Assert.NotNull(token);
                // The user id follows the bracketed integrator id.
                Assert.Matches(@"^\[[^\]]*\]user-1$", token.SelectSingleNode("wsse:Username", ns).InnerText);
                Assert.Equal("secret", token.SelectSingleNode("wsse:Password", ns).InnerText);
                // AccountId is selected without a prefix, so it must be an element with no
                // namespace directly under the token.
                Assert.Equal("account-1", token.SelectSingleNode("AccountId").InnerText);
            }
            finally
            {
                Preferences.ApiHost = previousHost;
                listener.Stop();
            }
        }
    }
}
