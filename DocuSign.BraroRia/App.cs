using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DocuSign.BraroRia.Common;
using DocuSign.BraroRia.Controls;
using DocuSign.BraroRia.Properties;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace DocuSign.BraroRia
{
   /// <summary>
   /// The program's start: the global exception policy, one running instance, the main form.
   /// </summary>
   public static class App
   {
      /// <summary>
      /// The policy (App.config) for exceptions that nothing else handled; its handler is UnhandledExceptionUI.
      /// </summary>
      public const string GlobalPolicy = "Global Policy";

      [STAThread]
      public static void Main(string[] args)
      {
         Application.EnableVisualStyles();
         HookExceptionPolicy();

         // A second start hands its files to the running instance and ends.
         if (CommandLineBroadcast.Instance.PassToRunningInstance(args))
            return;

         Application.Run(new DocuSignPro(args));
         // The process ends with the main form. Returning would let Mono abort the background workers
         // still waiting (the sender), and their handlers would show each abort as an error.
         Environment.Exit(0);
      }

      /// <summary>
      /// Sends exceptions of the UI thread and of any other thread through the global policy.
      /// </summary>
      internal static void HookExceptionPolicy()
      {
         Application.ThreadException += delegate(object sender, ThreadExceptionEventArgs e) { HandleUnhandled(e.Exception); };
         AppDomain.CurrentDomain.UnhandledException += delegate(object sender, UnhandledExceptionEventArgs e) { HandleUnhandled(e.ExceptionObject as Exception); };
      }

      private static void HandleUnhandled(Exception ex)
      {
         if (ex != null)
            ExceptionPolicy.HandleException(ex, GlobalPolicy);
      }

      /// <summary>
      /// The first start of a new version of the program: the update settings the older version
      /// saved (its last manifest) are dropped, and this version is recorded as the one that ran the updater.
      /// </summary>
      public static void RunUpdater()
      {
         string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
         if (Preferences.LastUpdaterVersion == version)
            return;

         Logger.Write("Updater run for version " + version, LogCategories.Updater.ToString(), 2);
         if (File.Exists(Preferences.AutoUpdateConfigPath))
            File.Delete(Preferences.AutoUpdateConfigPath);
         Preferences.LastUpdaterVersion = version;
      }

      /// <summary>
      /// Starts the print driver's spooler where the setup installed it, beside the program.
      /// </summary>
      public static void StartTheSpooler()
      {
         string spooler = Path.Combine(Application.StartupPath, Resources.SpoolerRelativePath);
         if (!File.Exists(spooler))
         {
            Logger.Write("The spooler is not installed: " + spooler, LogCategories.BraroRiaApp.ToString(), 2);
            return;
         }
         Process.Start(spooler);
      }
   }
}
