/*
 * Base for handlers that show an exception in a message box: a subclass supplies the icon and lead
 * message, and the dialog text is that message, a blank line, then the formatted exception report.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using System.Text;


namespace DocuSign.BraroRia.EnterpriseLibrary
{
   	public abstract class ExceptionUI
	{
		#region Methods

		//Displays the Exception in Message Box
		protected DialogResult ShowThreadExceptionDialog(Exception ex)
		{
			string errorMsg = ErrorMsg() + Environment.NewLine + Environment.NewLine;

			StringBuilder sb = new StringBuilder();
         StringWriter writer = new StringWriter(sb, CultureInfo.CurrentCulture);
			new DocuSignExceptionFormatter(writer, ex).Format();
			errorMsg += sb.ToString();

			// DefaultDesktopOnly shows the box on the active desktop without an owner window.
			return MessageBox.Show(errorMsg, Properties.Resources.Exception_ApplicationError, MessageBoxButtons.OK, Icon(), MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
		}

		protected abstract System.Windows.Forms.MessageBoxIcon Icon();
		protected abstract string ErrorMsg();
		#endregion
	}
}
