/*
 * Opens the application's help file with the program the shell associates with it, resolving the
 * path against the running executable's folder rather than the current directory. HelpRequested
 * matches the HelpEventHandler signature, so it can be attached to a control's help event.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DocuSign.BraroRia.Common.Properties;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System.Diagnostics;
using System.ComponentModel;
using System.Security.Permissions;

namespace DocuSign.BraroRia.Common
{
    public class Helper
    {
        [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        public static void ShowHelp()
        {
            try
            {
                Logger.Write("Call for help", LogCategories.BraroRiaApp.ToString(), 3, 4);

                Process process = new Process();
                FileSystemInfo fileInfo = new FileInfo(Process.GetCurrentProcess().MainModule.FileName);
                process.StartInfo.FileName = Path.Combine(Path.GetDirectoryName(fileInfo.FullName), Resources.HelpFilePath);
                process.StartInfo.UseShellExecute = true;

                process.Start();
            }
            catch (Win32Exception)
            {
                // A Win32Exception from Process.Start, such as when the file cannot be launched,
                // shows a message naming the help path. Any other exception goes to the "UI
                // Policy" handler and is rethrown only when that policy asks for it.
                MessageBox.Show(string.Format(Resources.Help_ShowError, Resources.HelpFilePath), Application.ProductName);
            }
            catch (Exception ex)
            {
                bool rethrow = ExceptionPolicy.HandleException(ex, "UI Policy");
                if (rethrow)
                {
                    throw;
                }
            }
        }

        [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        internal static void HelpRequested(Object sender, HelpEventArgs hlpevent)
        {
            ShowHelp();
        }
    }
}
