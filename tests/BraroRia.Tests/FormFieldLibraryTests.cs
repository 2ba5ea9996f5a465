/*
 * This test checks that the tab properties dialog saves a new custom tab as a .dct file named
 * after its label, and that CustomTab reads the file back. The class points
 * Preferences.CustomTabsFolder at a fresh temporary folder for each test and restores the old
 * value in Dispose. The test finds the dialog's text boxes by control name, fills them and clicks
 * OK.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DocuSign.BraroRia.Common;
using DocuSign.BraroRia.Common.DocuSignApi;
using DocuSign.BraroRia.Controls;
using Xunit;

namespace BraroRia.Tests
{
    /// <summary>Form Field Library: a new custom tab made in the tab properties dialog is saved as a .dct.</summary>
    [Collection("Preferences")]
    public class FormFieldLibraryTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "BraroRiaFormFields" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// This field initializer runs before the constructor body, so it captures the folder
        /// before the constructor replaces it.
        /// </summary>
        private readonly string oldFolder = Preferences.CustomTabsFolder;

        public FormFieldLibraryTests()
        {
            Preferences.CustomTabsFolder = root;
            Directory.CreateDirectory(root);
        }

        public void Dispose()
        {
            Preferences.CustomTabsFolder = oldFolder;
            // An IOException during cleanup is ignored, so the test result does not depend on
            // removing the folder.
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        [Fact]
        public void NewCustomTabIsSavedToTheLibraryAndReadsBack()
        {
            using (TabPropertiesDialog dialog = new TabPropertiesDialog(new CustomTab().Tab, true))
            {
                dialog.Show();
                ((TextBox)dialog.Controls.Find("txtLabel", true).Single()).Text = "Policy No";
                ((TextBox)dialog.Controls.Find("txtName", true).Single()).Text = "Enter the policy number";
                ((TextBox)dialog.Controls.Find("txtValue", true).Single()).Text = "P1";
                ((Button)dialog.Controls.Find("btnOK", true).Single()).PerformClick();
                Assert.True(dialog.NewTabSavedToLibrary);
            }

            // The file name is the label plus .dct. The text from txtName comes back as ToolTip
            // and the text from txtValue comes back as Data.
            CustomTab back = new CustomTab(new FileInfo(Path.Combine(root, "Policy No.dct")));
            Assert.Equal("Policy No", back.Label);
            Assert.Equal("Enter the policy number", back.ToolTip);
            Assert.Equal("P1", back.Data);
            // A tab created from a plain new CustomTab is expected to be saved as the Text type.
            Assert.Equal(CustomTabType.Text, back.Tab.CustomTabType);
        }
    }
}
