/*
 * For each test, this class starts a separate server process on a free loopback port, seeded with
 * one account, member, feature list and settings, and points Preferences at it. The constructor
 * writes data.xml, picks a port, finds the built server executable by walking up from the test's
 * base folder, launches it under mono, and polls until it accepts connections. It then saves and
 * replaces the envelopes folder, the server location sets, the default set name and the API host.
 * Dispose restores these and kills the process. The class is partial, so other test files reuse
 * root, the ids and OnePagePdf.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml.Serialization;
using DocuSign.BraroRia.Common;
using DocuSign.BraroRia.Common.DocuSignApi;
using PdfSharp.Pdf;
using Xunit;
using Envelope = DocuSign.BraroRia.Common.Envelope;
using Recipient = DocuSign.BraroRia.Common.Recipient;
using Tab = DocuSign.BraroRia.Common.Tab;

namespace BraroRia.Tests
{
    /// <summary>
    /// DocuSign.BraroRia.Common talking to the stand-in server (stubs/Server), started on a free loopback port with a data file
    /// written here. The program is pointed at it as the Options dialog does: a server location set with the
    /// stand-in's API URL, made the default, and the API host set from it.
    /// </summary>
    [Collection("Preferences")]
    public partial class ServerTests : IDisposable
    {
        /// <summary>
        /// These ids are written into data.xml and passed back as credentials, so the two uses must
        /// stay equal.
        /// </summary>
        const string AccountId = "6f1c2d3e-4a5b-4c6d-8e7f-90a1b2c3d4e5";
        const string UserId = "0a1b2c3d-4e5f-4a6b-8c7d-8e9f0a1b2c3d";

        /// <summary>
        /// The per-instance root holds data.xml, the server's storage folder ("server") and the
        /// redirected Envelopes folder.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "BraroRiaServer" + Guid.NewGuid().ToString("N"));
        private readonly Process server;
        /// <summary>
        /// The original values are saved here so that Dispose can put them back.
        /// </summary>
        private readonly string oldEnvelopesFolder, oldApiHost, oldSetName;

        public ServerTests()
        {
            Directory.CreateDirectory(root);
            // The seeded account has one member with password "pw", four features and five
            // settings. AccountCheckStoresTheServedFeaturesAndSettings expects these values, for
            // example ExpireAfter 45 read back as "45" and ReminderEnabled False read back as
            // false.
            File.WriteAllText(Path.Combine(root, "data.xml"),
                "<ServerData><Account AccountID='" + AccountId + "' AccountName='Test Co'>"
                + "<Member UserID='" + UserId + "' UserName='Ann Sender' Email='ann@example.com' Password='pw' />"
                + "<Feature>CanSendEnvelope</Feature><Feature>DocuSignProfessional</Feature><Feature>ReadOnly</Feature><Feature>InPersonSigning</Feature>"
                + "<Setting Name='UserOverrideEnabled' Value='True' /><Setting Name='ExpireEnabled' Value='True' /><Setting Name='ExpireAfter' Value='45' />"
                + "<Setting Name='ReminderEnabled' Value='False' /><Setting Name='ReminderDelay' Value='4' />"
                + "</Account></ServerData>");

            // Binding to port 0 lets the operating system choose a free port; the listener is
            // stopped at once so the server can bind that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // This loop climbs parent folders until one contains stubs/Server. TrimEnd makes
            // GetDirectoryName go up one level instead of only dropping a trailing separator. If
            // no ancestor matches, dir becomes null at the root and Path.Combine throws.
            while (!Directory.Exists(Path.Combine(dir, "stubs", "Server")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            // This searches every build output folder below bin, and First throws if the
            // executable is missing.
            string exe = Directory.GetFiles(Path.Combine(dir, "stubs", "Server", "bin"), "BraroRiaServer.exe", SearchOption.AllDirectories).First();
            // The arguments are the executable, the port, the data file and the storage folder,
            // quoted so paths with spaces stay whole.
            server = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\" \"{3}\"", exe, port, Path.Combine(root, "data.xml"), Path.Combine(root, "server"))) { UseShellExecute = false });
            // Connecting is retried every 100 ms until the server listens; the 101st failure
            // rethrows the SocketException, which gives the server about ten seconds to start.
            for (int i = 0; ; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    break;
                }
                catch (SocketException)
                {
                    if (i == 100) throw;
                    System.Threading.Thread.Sleep(100);
                }
            }

            oldEnvelopesFolder = Preferences.EnvelopesFolder;
            oldApiHost = Preferences.ApiHost;
            oldSetName = Preferences.DefaultServerLocationsSetName;
            Preferences.EnvelopesFolder = Path.Combine(root, "Envelopes");
            StringCollection problems;
            // This runs after the envelopes folder changes; its problem list is not checked.
            Preferences.VerifyEverythingCreated(out problems);
            Dictionary<string, ServerLocationsSet> sets = Preferences.ServerLocationSets;
            // Both URLs use the chosen port, and the API URL is marked as verified.
            sets["Stand-in"] = new ServerLocationsSet { DocuSignApiUrl = "http://localhost:" + port + "/api/3.0/api.asmx", DocuSignApiUrlVerified = true, SalesforceApiUrl = "http://localhost:" + port + "/services/Soap/u/10.0" };
            // The dictionary is written back through the setter instead of only being changed in
            // the value that the getter returned.
            Preferences.ServerLocationSets = sets;
            Preferences.DefaultServerLocationsSetName = "Stand-in";
            // The API host is set to the same API URL that the new default set holds.
            Preferences.ApiHost = sets["Stand-in"].DocuSignApiUrl;
        }

        public void Dispose()
        {
            Dictionary<string, ServerLocationsSet> sets = Preferences.ServerLocationSets;
            // Only the added set is removed; the other sets are written back as they were read.
            sets.Remove("Stand-in");
            Preferences.ServerLocationSets = sets;
            Preferences.DefaultServerLocationsSetName = oldSetName;
            Preferences.ApiHost = oldApiHost;
            Preferences.EnvelopesFolder = oldEnvelopesFolder;
            // WaitForExit after Kill ensures the process has ended before its folder is deleted.
            server.Kill();
            server.WaitForExit();
            // An IOException is ignored, so a file that is still locked does not fail the test at
            // cleanup.
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        private static byte[] OnePagePdf()
        {
            // PdfSharp builds a one-page blank PDF in memory, which gives the documents real PDF
            // bytes without needing a file.
            PdfDocument pdf = new PdfDocument();
            pdf.AddPage();
            using (MemoryStream ms = new MemoryStream())
            {
                pdf.Save(ms, false);
                return ms.ToArray();
            }
        }

        /// <summary>An envelope to Bob with one signature tab, saved and put in the Outbox.</summary>
        private static Envelope OutboxEnvelope(string subject, string email)
        {
            // The returned envelope has one document, one signer with the given email and one
            // SignHere tab at (100, 200). It is saved and then moved to the Outbox.
            Envelope envelope = new Envelope();
            envelope.Subject = subject;
            DocuSign.BraroRia.Common.Document document = envelope.Documents.Add("Contract", OnePagePdf(), 1);
            Recipient bob = new Recipient(envelope);
            bob.Name = "Bob Signer";
            bob.Email = email;
            bob.RecipientType = RecipientTypeCode.Signer;
            envelope.Recipients.Add(bob);
            Tab sign = new Tab(envelope, document, bob.Id, TabTypeCode.SignHere, "SignHere", "Sign");
            sign.X = 100;
            sign.Y = 200;
            envelope.Tabs.Add(sign);
            envelope.SaveToDisk();
            envelope.GoToOutbox();
            return envelope;
        }

        private static string[] Files(string folder)
        {
            // Only .dsx names are returned, so other files in a folder are not counted.
            return Directory.GetFiles(folder, "*.dsx").Select(Path.GetFileName).ToArray();
        }

        [Fact]
        public void OutboxEnvelopeIsSentThroughTheApiOrKeptOrMovedToInvalidItems()
        {
            Envelope good = OutboxEnvelope("Please sign", "bob@example.com");
            Assert.Single(Files(Preferences.OutboxFolder));

            // A wrong password: the credentials status, and the envelope stays in the Outbox.
            good.LoadPdfBytes();
            Envelope.WebCallStatus status = good.SendToDocuSignApi(new Envelope.UserInfo(UserId, "wrong", AccountId, null, null));
            // A wrong password returns User_Authentication_Failed and must leave the envelope file
            // in the Outbox.
            Assert.Equal(Envelope.WebCallStatusEnum.User_Authentication_Failed, status.Status);
            Assert.Single(Files(Preferences.OutboxFolder));

            status = good.SendToDocuSignApi(new Envelope.UserInfo(UserId, "pw", AccountId, null, null));
            // status.ToString serves as the failure message, so a failed send shows the returned
            // status.
            Assert.True(status.Ok, status.ToString());
            Assert.Empty(Files(Preferences.OutboxFolder));
            Assert.Single(Files(Preferences.SentItemsFolder));
            // Single throws unless the server stored exactly one envelope; the file is read back
            // to check the subject, account, recipient email and tab type.
            string stored = Directory.GetFiles(Path.Combine(root, "server", "envelopes")).Single();
            DocuSign.BraroRia.Common.DocuSignApi.Envelope held;
            using (Stream file = File.OpenRead(stored))
                held = (DocuSign.BraroRia.Common.DocuSignApi.Envelope)new XmlSerializer(typeof(DocuSign.BraroRia.Common.DocuSignApi.Envelope)).Deserialize(file);
            Assert.Equal("Please sign", held.Subject);
            Assert.Equal(AccountId, held.AccountId);
            Assert.Equal("bob@example.com", held.Recipients.Single().Email);
            Assert.Equal(TabTypeCode.SignHere, held.Tabs.Single().Type);

            // The stand-in refuses a recipient without a valid email: the envelope goes to Invalid Items.
            Envelope bad = OutboxEnvelope("Bad address", "bob.example.com");
            bad.LoadPdfBytes();
            status = bad.SendToDocuSignApi(new Envelope.UserInfo(UserId, "pw", AccountId, null, null));
            // An email without "@" returns Invalid_Email_Address_For_Recipient, and the file moves
            // from the Outbox to Invalid Items.
            Assert.Equal(Envelope.WebCallStatusEnum.Invalid_Email_Address_For_Recipient, status.Status);
            Assert.Single(Files(Preferences.InvalidItemsFolder));
            Assert.Empty(Files(Preferences.OutboxFolder));
            // The storage folder still holds one file, because the refused envelope was not
            // stored.
            Assert.Single(Directory.GetFiles(Path.Combine(root, "server", "envelopes")));
        }

        [Fact]
        public void AccountCheckStoresTheServedFeaturesAndSettings()
        {
            // These two preferences are first set to the opposite of the expected results, so the
            // asserts show that the check itself wrote them.
            Preferences.InPersonSigningSupported = false;
            Preferences.ServerSideTemplatesPermission = ServerSideTemplatesPermissionType.TemplateNone;
            string message;
            AccountSettings.AccountCheckResult result = AccountSettings.CheckAccountAndUpdateLocalSettings("ann@example.com", UserId, "pw", AccountId, out message);

            Assert.Equal(AccountSettings.AccountCheckResult.Valid, result);
            // The InPersonSigning feature turns in-person signing on, the ReadOnly feature gives
            // ReadOnly template permission, and the UserOverrideEnabled setting turns the
            // notification override on. None of the four features concerns signer attachments, so
            // EnableSignerAttachments is expected to be false.
            Assert.True(Preferences.InPersonSigningSupported);
            Assert.False(Preferences.EnableSignerAttachments);
            Assert.Equal(ServerSideTemplatesPermissionType.ReadOnly, Preferences.ServerSideTemplatesPermission);
            Assert.True(Preferences.NotificationDefaultsOverrideEnabled);
            Notification defaults = Preferences.NotificationDefaults;
            Assert.True(defaults.Expirations.ExpireEnabled);
            Assert.Equal("45", defaults.Expirations.ExpireAfter);
            Assert.False(defaults.Reminders.ReminderEnabled);
            Assert.Equal("4", defaults.Reminders.ReminderDelay);

            // A wrong password fails at the credential service's login, with its message.
            result = AccountSettings.CheckAccountAndUpdateLocalSettings("ann@example.com", UserId, "wrong", AccountId, out message);
            Assert.Equal(AccountSettings.AccountCheckResult.Invalid, result);
            Assert.Equal("The email address or password is not valid.", message);
        }
    }
}
