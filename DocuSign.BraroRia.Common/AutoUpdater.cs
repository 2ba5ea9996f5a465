using System;
using System.Xml.Serialization;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using System.Diagnostics;
using System.Reflection;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace DocuSign.BraroRia.Common
{
    /// <summary>
    /// Stores BraroRia auto update settings.
    /// </summary>
    public class AutoUpdateConfig : IComparable<AutoUpdateConfig>
    {
        /// <summary>
        /// The default is read from Preferences when the object is constructed; XML deserialization
        /// then overwrites it if the saved file contains a value.
        /// </summary>
        private string m_updateUrl = Preferences.UpdateURL;
        /// <summary>
        /// The path to a manifest file to check against the current version.
        /// </summary>
        public string UpdateUrl 
        {
            get { return m_updateUrl;}
            set { m_updateUrl = value;} 
        }

        private DateTime m_lastUpdate = DateTime.MinValue;
        /// <summary>
        /// The last time the check was completed.
        /// </summary>
        public DateTime LastUpdate  
        {
            get { return m_lastUpdate;}
            set { m_lastUpdate = value;} 
        }

        /// <summary>
        /// The default is 7 days between checks, and a negative value means a check on every run.
        /// </summary>
        private int m_checkFrequency = 7;
        /// <summary>
        /// The number of days to wait between checks.  Negative value indicates to check at each run.
        /// </summary>
        public int CheckFrequency  
        {
            get { return m_checkFrequency;}
            set { m_checkFrequency = value;} 
        }

        private AutoUpdateManifest m_lastManifest;
        /// <summary>
        /// Most recent manifest from the update Url.
        /// </summary>
        public AutoUpdateManifest LastManifest
        {
            get { return m_lastManifest; }
            set { m_lastManifest = value; }
        }

        #region IComparable<AutoUpdateConfig> Members

        /// <summary>
        /// Compares the values of each member variable and returns the result of the first member variable that does not test as equivalent.
        /// </summary>
        /// <param name="other">The configuration to compare with.</param>
        /// <returns>The result of the first comparison that is not equal, or zero.</returns>
        public int CompareTo(AutoUpdateConfig other)
        {
            int result = 0;

            // m_updateUrl is compared without a null check, so a null update URL throws
            // NullReferenceException.
            result = m_updateUrl.CompareTo(other.m_updateUrl);
            if (result != 0) return result;

            result = m_lastUpdate.CompareTo(other.m_lastUpdate);
            if (result != 0) return result;

            result = m_checkFrequency.CompareTo(other.m_checkFrequency);
            if (result != 0) return result;

            // A config without a manifest sorts after one that has a manifest; when both are null
            // the comparison falls through to 0.
            if (m_lastManifest == null && other.m_lastManifest != null) return 1;
            if (m_lastManifest != null && other.m_lastManifest == null) return -1;
            if (m_lastManifest != null && other.m_lastManifest != null)
            {
                result = m_lastManifest.CompareTo(other.m_lastManifest);
            }
            if (result != 0) return result;

            return 0;
        }

        #endregion
    }

    /// <summary>
    /// Stores BraroRia update manifests.
    /// </summary>
    public class AutoUpdateManifest : IComparable<AutoUpdateManifest>
    {
        /// <summary>
        /// A parameterless Version is 0.0, so a manifest that omits a version never blocks or
        /// prompts an update.
        /// </summary>
        private Version m_minimumVersion = new Version();
        /// <summary>
        /// Minimum version that will be allowed past this version check.
        /// </summary>
        public string MinimumVersion
        {
            get { return m_minimumVersion.ToString(); }
            // new Version throws on null or malformed text, so a bad version string in the
            // manifest makes deserialization fail.
            set { m_minimumVersion = new Version(value); }
        }

        private Version m_latestVersion = new Version();
        /// <summary>
        /// Latest version of the update for comparison with the current version.
        /// </summary>
        public string LatestVersion
        {
            get { return m_latestVersion.ToString(); }
            set { m_latestVersion = new Version(value); }
        }

        private string m_updatePath = string.Empty;
        /// <summary>
        /// The path to the update file.
        /// </summary>
        public string UpdatePath 
        {
            get { return m_updatePath;}
            set { m_updatePath = value;} 
        }

        #region IComparable<AutoUpdateManifest> Members

        /// <summary>
        /// Compares the values of each member variable and returns the result of the first member variable that does not test as equivalent.
        /// </summary>
        /// <param name="other">The manifest to compare with.</param>
        /// <returns>The result of the first comparison that is not equal, or zero.</returns>
        public int CompareTo(AutoUpdateManifest other)
        {
            int result = 0;
            result = m_minimumVersion.CompareTo(other.m_minimumVersion);
            if (result != 0) return result;

            result = m_latestVersion.CompareTo(other.m_latestVersion);
            if (result != 0) return result;

            result = m_updatePath.CompareTo(other.m_updatePath);
            if (result != 0) return result;

            return 0;
        }

        #endregion
    }

    /// <summary>
    /// Controls auto-update settings and checking.
    /// </summary>
    public class AutoUpdater
    {
        private string m_configPath;
        private AutoUpdateConfig m_config;

        /// <summary>
        /// Load or create an update manager based on the configPath.
        /// </summary>
        /// <param name="configPath">Path of the stored auto update configuration.</param>
        public AutoUpdater(string configPath)
        {
            m_configPath = configPath;
            // A missing or unreadable config file falls back to the defaults. IOException and the
            // InvalidOperationException that Deserialize throws on malformed XML are handled here.
            if (System.IO.File.Exists(configPath))
            {
                try
                {
                    XmlSerializer ser = new XmlSerializer(typeof(AutoUpdateConfig));
                    using (StreamReader sr = new StreamReader(configPath))
                    {
                        m_config = (AutoUpdateConfig)ser.Deserialize(sr);
                    }
                }
                catch (IOException ex)
                {
                    if (ExceptionPolicy.HandleException(ex, "Internal"))
                    {
                        throw;
                    }
                }
                catch (InvalidOperationException ex)
                {
                    Logger.Write(ex.ToString(), LogCategories.Updater.ToString(), (int)DEBUG.PRODUCTION_ERRORS);
                }
            }
            if (m_config == null) m_config = new AutoUpdateConfig();
        }

        /// <summary>
        /// Indicates whether the Assembly version of the main module is current.
        /// </summary>
        public bool IsVersionUpdated
        {
            [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
            get
            {
                if (m_config.LastManifest == null) return false;
                // FileVersion must parse as a Version of two to four numeric parts, otherwise the
                // Version constructor throws. It is the program's own file (under Mono the process's
                // main module is the runtime).
                string version = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).FileVersion;
                Version local = new Version(version);

                return (local.CompareTo(new Version(m_config.LastManifest.LatestVersion)) < 0);
            }
        }

        /// <summary>
        /// Indicates whether the Assembly version of the main module is blocked according to the auto update manifest.
        /// </summary>
        public bool IsVersionBlocked
        {
            [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
            get
            {
                if (m_config.LastManifest == null) return false;
                string version = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).FileVersion;
                Version local = new Version(version);

                return (local.CompareTo(new Version(m_config.LastManifest.MinimumVersion)) < 0);
            }
        }

        /// <summary>
        /// Retrieves the LatestVersion from the last manifest.  Use IsVersionUpdated to determine if there is an available update.
        /// </summary>
        public string AvailableUpgradeVersion
        {
            get
            {
                if (m_config.LastManifest == null) return "";
                return m_config.LastManifest.LatestVersion;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this version is different enough that a major user documentation update was made.
        /// </summary>
        /// <value><c>true</c> if [major upgrade]; otherwise, <c>false</c>.</value>
        public bool MajorUpgrade
        {
            get
            {
                try
                {
                    string version = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).FileVersion;
                    string[] myParts = version.Split('.');
                    string[] nextParts = (AvailableUpgradeVersion).Split('.');

                    int[] myVersions = new int[2];
                    int[] nextVersions = new int[2];

                    for (int i = 0; i < 2; i++)
                    {
                        myVersions[i] = int.Parse(myParts[i]);
                    }

                    for (int i = 0; i < 2; i++)
                    {
                        nextVersions[i] = int.Parse(nextParts[i]);
                    }

                    // Only the major and minor parts are compared: 2.1.5 to 2.1.9 is not a major
                    // upgrade, but 2.1 to 2.2 is. Any parse failure, including an empty
                    // AvailableUpgradeVersion, falls through to true.
                    if (myVersions[0] == nextVersions[0])
                        if (myVersions[1] == nextVersions[1])
                            return (false);
                }
                catch (Exception ex)
                {
                    Logger.Write(ex.ToString(), LogCategories.Updater.ToString(), (int)DEBUG.PRODUCTION_ERRORS);
                }
                return (true);
            }
        }

        /// <summary>
        /// Retrieves the update path from the last manifest.  Use IsVersionUpdated to determine if there is an available update.
        /// </summary>
        public string UpdateUrl
        {
            get
            {
                if (m_config.LastManifest == null) return "";
                return m_config.LastManifest.UpdatePath;
            }
        }

        /// <summary>
        /// Gets the latest manifest from the UpdateUrl value config and saves the
        /// manifest to the LastManifest property but should be followed by a call to SaveToDisk to interserialize.
        /// </summary>
        public void UpdateFromTheWeb()
        {
            // Uri throws UriFormatException on a malformed UpdateUrl, and network or
            // deserialization errors are not caught here, so callers must handle them.
            Uri url = new Uri(m_config.UpdateUrl);
            XmlSerializer ser = new XmlSerializer(typeof(AutoUpdateManifest));
 
            HttpWebRequest wr = WebRequest.Create(url) as HttpWebRequest;
            wr.Proxy = AutoWebProxy.Proxy;
            using (HttpWebResponse resp = wr.GetResponse() as HttpWebResponse)
            {
                using (StreamReader sr = new StreamReader(resp.GetResponseStream()))
                {
                    // The manifest is held only in memory until SaveToDisk is called.
                    m_config.LastManifest = (AutoUpdateManifest)ser.Deserialize(sr);
                }
            }
        }

        /// <summary>
        /// Serialized the value of the current configuration to the disk.
        /// </summary>
        /// <returns>true if the config file saved successfully; false if there was an IO Exception.</returns>
        public bool SaveToDisk()
        {
            try
            {
                Logger.Write("In AutoUpdater.SaveToDisk", LogCategories.Common.ToString(), (int)DEBUG.DEBUG_METHOD);

                XmlSerializer ser = new XmlSerializer(typeof(AutoUpdateConfig));
                // The config file is overwritten in full on each save.
                using (StreamWriter sw = new StreamWriter(m_configPath))
                {
                    Logger.Write("Seriazing to this path: " + m_configPath, LogCategories.Common.ToString(), (int)DEBUG.ALL_MESSAGES);
                    ser.Serialize(sw, m_config);
                }
                return true;
            }
            catch (IOException ex)
            {
                if (ExceptionPolicy.HandleException(ex, "Internal"))
                {
                    throw;
                }
                else
                {
                    return false;
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                if (ExceptionPolicy.HandleException(ex, "Internal"))
                {
                    throw;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Verifies the whether the corresponding file was signed by DocuSign.
        /// </summary>
        /// <param name="fileInfo">Update file name info.</param>
        /// <returns>True if the file was signed by DocuSign; false otherwise.</returns>
        public static bool VerifyFile(FileInfo fileInfo)
        {
            // The WinTrust check runs first, so an unsigned file is rejected without loading a
            // certificate from it.
            bool isEmbeddedSigned = WinTrust.VerifyEmbeddedSignature(fileInfo.FullName);
            if (!isEmbeddedSigned)
                return false;

            // This loads the signer certificate from the file's Authenticode signature.
            // cert.Verify builds the certificate chain, and the certificate's common name must
            // also equal the configured CN text.
            X509Certificate2 cert = new X509Certificate2(fileInfo.FullName);
			bool ret = isEmbeddedSigned
				&& cert.Verify() 
				&& string.Equals(cert.GetNameInfo(X509NameType.SimpleName, false), Properties.Resources.AutoUpdater_DocuSignCertificateCN, StringComparison.Ordinal);
            return ret;
        }    
    }
}
