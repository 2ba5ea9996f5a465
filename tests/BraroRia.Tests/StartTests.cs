/*
 * These tests cover two start-up paths. In the first, an exception raised on the UI thread after
 * App.HookExceptionPolicy must reach the log handler of a "Global Policy" that the test writes
 * into a config file. It runs in a separate AppDomain, so that file is the one that applies. In
 * the second, App.Main is called with file arguments while this process is already the listening
 * instance, and CommandLineBroadcast must deliver those same arguments to a subscribed handler.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DocuSign.BraroRia;
using DocuSign.BraroRia.Controls;
using Xunit;

namespace BraroRia.Tests
{
    public class StartTests
    {
        // The global policy as App.config has it, with the log handler alone (its UI handler would show a modal box).
        private const string Config = @"<?xml version='1.0'?><configuration><configSections>
  <section name='exceptionHandling' type='Microsoft.Practices.EnterpriseLibrary.Common.Configuration.XmlSectionHandler, Microsoft.Practices.EnterpriseLibrary' />
  <section name='loggingConfiguration' type='Microsoft.Practices.EnterpriseLibrary.Common.Configuration.XmlSectionHandler, Microsoft.Practices.EnterpriseLibrary' />
</configSections><loggingConfiguration fileName='start-test.log' /><exceptionHandling><exceptionPolicies><add name='Global Policy'><exceptionTypes>
  <add type='System.Exception, mscorlib' postHandlingAction='None'><exceptionHandlers>
    <add name='Log' type='Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Logging.LoggingExceptionHandler, Microsoft.Practices.EnterpriseLibrary' logCategory='Exception' />
  </exceptionHandlers></add></exceptionTypes></add></exceptionPolicies></exceptionHandling></configuration>";

        /// <summary>
        /// The method is static, so the delegate given to DoCallBack carries no test instance
        /// across the domain boundary; it runs entirely inside the new domain.
        /// </summary>
        private static void RaiseUnhandledUiException()
        {
            App.HookExceptionPolicy();
            // Application.OnThreadException calls a ThreadException handler if one is attached,
            // and otherwise shows the WinForms default error dialog, so the hook must be installed
            // on the line before.
            Application.OnThreadException(new InvalidOperationException("unhandled on the UI thread"));
        }

        [Fact]
        public void UiThreadExceptionGoesThroughTheGlobalPolicy()
        {
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            string config = Path.Combine(baseDir, "start-test.config");
            string log = Path.Combine(baseDir, "start-test.log");
            // Deleting the log first means the later assertion can only match an entry written by
            // this run; File.Delete does not throw when the file is absent.
            File.WriteAllText(config, Config);
            File.Delete(log);

            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = baseDir;
            // With ConfigurationFile set, the new domain reads the policy from Config instead of
            // the test assembly's own configuration.
            setup.ConfigurationFile = config;
            AppDomain domain = AppDomain.CreateDomain("start-test", null, setup);
            try
            {
                domain.DoCallBack(RaiseUnhandledUiException);
            }
            finally
            {
                // Unloading in finally keeps the domain from outliving a callback that throws; the
                // log is read only after the domain is gone.
                AppDomain.Unload(domain);
            }
            Assert.Contains("unhandled on the UI thread", File.ReadAllText(log));
        }

        [Fact]
        public void SecondStartHandsItsArgumentsToTheRunningInstance()
        {
            // This process is the running instance: it listens for later starts.
            Assert.False(CommandLineBroadcast.Instance.PassToRunningInstance(new string[0]));
            // The handler may run on another thread, so it records the arguments and then signals
            // the event that the test waits on.
            string[] received = null;
            ManualResetEvent passed = new ManualResetEvent(false);
            CommandLinePassedEventHandler handler = delegate(object sender, CommandLineEventArgs e) { received = e.CommandLine; passed.Set(); };
            CommandLineBroadcast.Instance.CommandLinePassed += handler;
            try
            {
                // A second start returns from Main without opening the main form.
                App.Main(new string[] { "letter.pdf", "form.dpd" });
                // Main can return before the arguments arrive, so the test waits for the signal,
                // for up to 5000 ms.
                Assert.True(passed.WaitOne(5000));
                Assert.Equal(new string[] { "letter.pdf", "form.dpd" }, received);
            }
            finally
            {
                // Instance is shared by the whole process, so the handler is removed even when an
                // assertion fails.
                CommandLineBroadcast.Instance.CommandLinePassed -= handler;
            }
        }
    }
}
