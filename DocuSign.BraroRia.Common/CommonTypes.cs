using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;

namespace DocuSign.BraroRia.Common
{
    /// <summary>
    /// Raised by a DocuSignFile whenever its dirty flag is set.
    /// </summary>
    public delegate void DirtyChangedEventHandler(object sender, bool dirty);

    /// <summary>
    /// Called by TemplateIndex.Enumerate for each indexed template; false stops the walk.
    /// </summary>
    public delegate bool TemplateIndexCallback(string templateFileName, uint identifyingWordsPageIndex, List<string> identifyingWords, System.Collections.ObjectModel.ReadOnlyCollection<string> topWords);

    /// <summary>
    /// Progress of Envelope.ResolveWithTimeout; a non-zero return stops the run.
    /// </summary>
    public delegate int ResolveCallback(uint endIndex);

    /// <summary>
    /// Log categories; ToString() is the category name given to Logger.Write.
    /// </summary>
    public enum LogCategories { BraroRiaApp, Common, Updater, UI, Utility, Software, Exception }

    /// <summary>
    /// Log priorities, from the most to the least important.
    /// </summary>
    public enum DEBUG { PRODUCTION_ERRORS, DEBUG_METHOD, ALL_MESSAGES }

    public enum DiagnosticsLevel { Informational, Verbose }

    public enum LogSeverity { Warning, Error }

    /// <summary>
    /// Exception handling policies of the program's .config file.
    /// </summary>
    public static class ExceptionPolicies
    {
        public const string Internal = "Internal";
    }

    /// <summary>
    /// Kept in the registry as text (Preferences.WebProxySettingsType).
    /// </summary>
    public enum ProxySettingTypes { Default }

    /// <summary>
    /// The account's server side template feature; the names are the feature names of the account.
    /// </summary>
    public enum ServerSideTemplatesPermissionType { TemplateNone, WillNotStore, ReadOnly, ReadWrite }

    /// <summary>
    /// A bulk envelope index that selects no bulk envelope, so only the recipients of the envelope itself are taken.
    /// </summary>
    public enum EnvelopeDefaultRecipientOverride { None = -1 }

    public class BulkRecipientFileException : ApplicationException
    {
        public BulkRecipientFileException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// File helpers shared by the file types.
    /// </summary>
    public static class FileHandlers
    {
        private static readonly Dictionary<string, Type> m_fileTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase)
        {
            { ".dsx", typeof(Envelope) },
            { ".dpd", typeof(Template) },
            { ".vcf", typeof(Contact) },
            { ".dct", typeof(CustomTab) },
        };

        /// <summary>
        /// The text with the characters a Windows file name cannot hold replaced by '_'.
        /// </summary>
        public static string GetSuggestedFileNameNoExtension(string name)
        {
            string result = (name ?? string.Empty).Trim();
            foreach (char c in "\\/:*?\"<>|" + new string(Path.GetInvalidFileNameChars()))
            {
                result = result.Replace(c, '_');
            }
            return result;
        }

        public static byte[] GetFileBytes(string fileName)
        {
            return File.ReadAllBytes(fileName);
        }

        public static string GetTempFileName(string extension)
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + extension);
        }

        public static void WriteBytes(byte[] bytes, string fileName)
        {
            File.WriteAllBytes(fileName, bytes);
        }

        /// <summary>
        /// The file class for a file extension, or null when the extension is not one of the program's files.
        /// </summary>
        public static Type FindFileType(string extension)
        {
            Type type;
            return m_fileTypes.TryGetValue(extension ?? string.Empty, out type) ? type : null;
        }
    }

    /// <summary>
    /// The proxy for web calls, as set in the preferences.
    /// </summary>
    public static class AutoWebProxy
    {
        public static IWebProxy Proxy
        {
            get
            {
                // ProxySettingTypes.Default: the system's proxy settings.
                IWebProxy proxy = WebRequest.GetSystemWebProxy();
                if (Preferences.WebProxySendDefaultCredentials)
                {
                    proxy.Credentials = CredentialCache.DefaultCredentials;
                }
                return proxy;
            }
        }

        public static bool IsNetConnectOnline
        {
            get { return NetworkInterface.GetIsNetworkAvailable(); }
        }
    }
}

// Namespaces that Tab.cs and TabCollections.cs import; nothing is used from them.
namespace DocuSign.BraroRia.Common.files { }
namespace DocuSign.BraroRia.Common.FormFields { }
