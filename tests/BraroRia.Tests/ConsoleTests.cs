/*
 * One test checks that the member console login posts the saved email and API password
 * form-encoded to the login URL, and that Logout navigates to the logout URL derived from it. The
 * test changes those two preferences and restores them in finally.
 */
using System.Text;
using DocuSign.BraroRia.Common;
using Xunit;

namespace BraroRia.Tests
{
    /// <summary>
    /// Tests in the same xUnit collection never run in parallel, which keeps this test's preference
    /// changes away from the other tests that edit Preferences.
    /// </summary>
    [Collection("Preferences")]
    public class ConsoleTests
    {
        [Fact]
        public void MyAccountConsolePostsTheLoginAndLogsOut()
        {
            string email = Preferences.UserEmail;
            string password = Preferences.ApiPassword;
            try
            {
                Preferences.UserEmail = "ann+1@example.com";
                Preferences.ApiPassword = "a&b=c";
                DocuSign.BraroRia.Controls.Console console = new DocuSign.BraroRia.Controls.Console();

                console.BeginLogin();

                Assert.Equal(Preferences.MemberConsoleLoginURL, console.WebBrowser.LocationURL);
                // Each value is URL-encoded: "+" becomes %2B, "@" becomes %40, "&" becomes %26 and
                // "=" becomes %3D, so the password's "&" and "=" cannot split or fake a field
                // pair.
                Assert.Equal("DocuLogin=ann%2B1%40example.com&DocuPass=a%26b%3Dc", Encoding.UTF8.GetString(console.WebBrowser.LastPostData));
                Assert.True(console.LoggedIn);

                console.Logout();

                Assert.Equal(Preferences.GetMemberConsoleLogoutURL(Preferences.MemberConsoleLoginURL), console.WebBrowser.LocationURL);
                Assert.False(console.LoggedIn);
            }
            finally
            {
                // A preference that was null is restored as an empty string.
                Preferences.UserEmail = email ?? string.Empty;
                Preferences.ApiPassword = password ?? string.Empty;
            }
        }
    }
}
