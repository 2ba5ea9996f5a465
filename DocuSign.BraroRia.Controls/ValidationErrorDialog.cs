using System;
using System.Windows.Forms;

namespace DocuSign.BraroRia.Controls
{
    /// <summary>
    /// Tells the user why an input was not accepted.
    /// </summary>
    public static class ValidationErrorDialog
    {
        public static void ShowValidationMessage(IWin32Window owner, string message)
        {
            MessageBox.Show(owner, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
