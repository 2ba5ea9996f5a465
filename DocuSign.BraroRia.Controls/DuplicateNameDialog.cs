using System;
using System.Windows.Forms;
using DocuSign.BraroRia.Controls.Properties;

namespace DocuSign.BraroRia.Controls
{
    /// <summary>
    /// Says that an item of this name exists already: Overwrite returns OK, Skip returns Cancel.
    /// </summary>
    public class DuplicateNameDialog : SimpleDialog
    {
        public DuplicateNameDialog(string name, bool isTab)
            : base(isTab ? Resources.DuplicateNameDialog_TitleTab : Application.ProductName, 340, 160)
        {
            AddLabel(isTab ? string.Format(Resources.DuplicateNameDialog_TabMessage, name) : name + ": " + Resources.DuplicateNameDialog_Message);
            // The texts mark their access key with '_'.
            OkButton.Text = Resources.DuplicateNameDialog_Overwrite.Replace('_', '&');
            CloseButton.Text = Resources.DuplicateNameDialog_Skip.Replace('_', '&');
            OkButton.AutoSize = CloseButton.AutoSize = true;
        }
    }
}
