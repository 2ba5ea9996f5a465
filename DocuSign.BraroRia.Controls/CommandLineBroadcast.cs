using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using DocuSign.BraroRia.Common;

namespace DocuSign.BraroRia.Controls
{
    public delegate void CommandLinePassedEventHandler(object sender, CommandLineEventArgs e);

    public class CommandLineEventArgs : EventArgs
    {
        private readonly string[] m_commandLine;

        public CommandLineEventArgs(string[] commandLine)
        {
            m_commandLine = commandLine;
        }

        public string[] CommandLine
        {
            get { return m_commandLine; }
        }
    }

    /// <summary>
    /// Hands the command line of a second start to the running instance through a named pipe of
    /// the user's display, and raises CommandLinePassed there (on the pipe's thread). The window that holds
    /// the priority gets the files.
    /// </summary>
    public class CommandLineBroadcast
    {
        /// <summary>Extension of a hand-off file holding a PDF that did not fit the command line.</summary>
        public const string PdfHandOffExtension = ".tmp";

        private static readonly CommandLineBroadcast s_instance = new CommandLineBroadcast();
        // One running instance per user and display (DISPLAY is unset on Windows).
        private readonly string m_pipeName = "BraroRia.CommandLine." + Environment.UserName + Environment.GetEnvironmentVariable("DISPLAY");
        private object m_priorityOwner;
        private Thread m_listener;

        public event CommandLinePassedEventHandler CommandLinePassed;

        public static CommandLineBroadcast Instance
        {
            get { return s_instance; }
        }

        /// <summary>
        /// Passes the command line to a running instance and returns true; when none answers,
        /// this process starts listening as the running instance and false is returned.
        /// </summary>
        public bool PassToRunningInstance(string[] commandLine)
        {
            try
            {
                using (NamedPipeClientStream client = new NamedPipeClientStream(".", m_pipeName, PipeDirection.Out))
                {
                    client.Connect(500);
                    StreamWriter writer = new StreamWriter(client);
                    foreach (string arg in commandLine)
                        writer.WriteLine(arg);
                    writer.Flush();
                }
                return true;
            }
            catch (Exception ex)
            {
                if (!(ex is TimeoutException || ex is IOException))
                    throw;
            }
            if (m_listener == null)
            {
                m_listener = new Thread(Listen);
                m_listener.IsBackground = true;
                m_listener.Start();
            }
            return false;
        }

        private void Listen()
        {
            while (true)
            {
                List<string> args = new List<string>();
                using (NamedPipeServerStream server = new NamedPipeServerStream(m_pipeName, PipeDirection.In, 1))
                {
                    server.WaitForConnection();
                    StreamReader reader = new StreamReader(server);
                    string line;
                    while ((line = reader.ReadLine()) != null)
                        args.Add(line);
                }
                Logger.Write("Command line passed by a second instance: " + string.Join(" ", args.ToArray()), LogCategories.Utility.ToString(), 3);
                CommandLinePassedEventHandler handler = CommandLinePassed;
                if (handler != null)
                    handler(this, new CommandLineEventArgs(args.ToArray()));
            }
        }

        public void TakePriority(object owner)
        {
            m_priorityOwner = owner;
        }

        public void ReleasePriority(object owner)
        {
            if (ReferenceEquals(m_priorityOwner, owner))
                m_priorityOwner = null;
        }

        public bool HasPriority(object owner)
        {
            return ReferenceEquals(m_priorityOwner, owner);
        }

        public bool PriorityTaken
        {
            get { return m_priorityOwner != null; }
        }

        /// <summary>Brings the form with this window handle to the front.</summary>
        public static bool SetForegroundWindow(IntPtr hWnd)
        {
            Form form = Control.FromHandle(hWnd) as Form;
            if (form == null)
                return false;
            form.Activate();
            return true;
        }
    }
}
