using System;
using System.Reflection;
using System.Collections.Generic;
using System.IO;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace DocuSign.BraroRia.Common
{
    public class ContactCreator
    {
        /// <summary>
        /// The directory to search for new files to process.
        /// Includes NO statement as to whether the Windows Service controller has access!
        /// </summary>
        private DirectoryInfo m_directory;
        /// <summary>
        /// The datestamp of the last processed file
        /// </summary>
        private DateTime m_lastProcessedTime;
        /// <summary>
        /// The stored lookup table
        /// </summary>
        private Dictionary<string, Contact> m_lookupTable;
        /// <summary>
        /// Internal storage of DSX files found in the target directory, sorted by DateTime
        /// </summary>
        private SortedList<DateTime, FileInfo> m_envelopeFiles;
        /// <summary>
        /// Keep a buffer of spare capacity for new contacts
        /// </summary>
        private readonly int CAPACITY_BUFFER = 20;

        #region ctors and public methods

        /// <summary>
        /// CTOR
        /// </summary>
        /// <param name="directory">The source directory containing DSX files to process (Required).</param>
        /// <param name="contacts">The contact collection (Required).</param>
        /// <param name="lastProcessedTime">The datestamp of the last processed file</param>
        public ContactCreator(string directory, ItemCollection<Contact> contacts, DateTime lastProcessedTime)
        {
            Logger.Write("In " + MethodInfo.GetCurrentMethod().Name, LogCategories.Common.ToString(), (int)DiagnosticsLevel.Verbose);

            if (directory == null)
                throw new ArgumentNullException("directory");
            if (contacts == null)
                throw new ArgumentNullException("contacts");

            m_directory = new DirectoryInfo(directory);
            if (!m_directory.Exists)
                throw new ArgumentException("The sent envelope directory doesn't exist!", "directory");
            m_lastProcessedTime = lastProcessedTime;
        }

        /// <summary>
        /// Processes the next avaialble XMl file, resulting in a list of newly created contacts which were saved in the ContactsFolder.
        /// By "next" we mean one with a LastWriteTimeUtc greater than the lastProcessedTime when the class was instantiated.
        /// </summary>
        /// <returns>The list of newly created contacts</returns>
        public IList<Contact> ProcessNext()
        {
            Logger.Write("In " + MethodInfo.GetCurrentMethod().Name, LogCategories.Common.ToString(), (int)DiagnosticsLevel.Verbose);
            List<Contact> result = new List<Contact>();

            GenerateLookupTable();

            FileInfo fi = FindNextFileToProcess();
            if (fi == null)
            {
                // We're done. Return an empty list.
                return result;
            }

            Envelope env = new Envelope(fi);
            env.ParseBulkFile();
            m_lastProcessedTime = fi.LastWriteTimeUtc;

            if (Preferences.AddRecipientsToListOfContacts)
            {
                List<Recipient> recipients = env.GetRecipientsToSend((int)EnvelopeDefaultRecipientOverride.None);
                foreach (Recipient r in recipients)
                {
                    if (!r.BulkRecipient &&
                        !string.IsNullOrEmpty(r.Name) &&
                        !r.Name.Equals(Properties.Resources.Recipient_AnySigner) &&
                        !m_lookupTable.ContainsKey(r.Name.ToLower()))
                    {
                        Contact newContact = new Contact();
                        newContact.ParseUserName(r.Name);
                        newContact.Email = r.Email;
                        newContact.Verified = true;

                        if (!newContact.FileExists() && !newContact.FileExistsAlt())
                        {
                            newContact.SaveToDisk();
                        }

                        result.Add(newContact);
                        m_lookupTable.Add(newContact.GenerateUserName().ToLower(), newContact);
                    }
                }
            }

            return result;
        }
        #endregion ctors and public methods

        #region internal methods which should be absolutely minimized

        /// <summary>
        /// Finds the next file once processed by ContactCreator.
        /// </summary>
        /// <returns>The next DSX to search for contacts - null if there are no more left.</returns>
        internal FileInfo FindNextFileToProcess()
        {
            Logger.Write("In " + MethodInfo.GetCurrentMethod().Name, LogCategories.Common.ToString(), (int)DiagnosticsLevel.Verbose);

            FileInfo[] fis = m_directory.GetFiles("*.dsx");
            if (m_envelopeFiles == null || m_envelopeFiles.Count != fis.Length)
            {
                // Force a refresh
                m_envelopeFiles = new SortedList<DateTime, FileInfo>(fis.Length);
                foreach (FileInfo fi in fis)
                {
                    try
                    {
                        // Files with equal write times are shifted by 1 ms so each gets its own key in the sorted list.
                        while (m_envelopeFiles.ContainsKey(fi.LastWriteTimeUtc))
                        {
                            fi.LastWriteTimeUtc = fi.LastWriteTimeUtc.AddMilliseconds(1);
                        }

                        m_envelopeFiles.Add(fi.LastWriteTimeUtc, fi);
                    }
                    catch (Exception e)
                    {
                        bool rethrow = ExceptionPolicy.HandleException(e, ExceptionPolicies.Internal);
                        if (rethrow)
                        {
                            throw;
                        }
                    }
                }
            }

            // Iterate the sorted list in ascending order, as we want the oldest file
            foreach (KeyValuePair<DateTime, FileInfo> pair in m_envelopeFiles)
            {
                if (pair.Key > m_lastProcessedTime)
                {
                    return pair.Value;
                }
            }

            // No more to process
            return null;
        }

        /// <summary>
        /// Generates a look-up table keyed by the lower-cased user name of each contact.
        /// </summary>
        /// <returns>The look-up table.</returns>
        internal IDictionary<string, Contact> GenerateLookupTable()
        {
            Logger.Write("In " + MethodInfo.GetCurrentMethod().Name, LogCategories.Common.ToString(), (int)DiagnosticsLevel.Verbose);

            if (m_lookupTable != null)
            {
                return m_lookupTable;
            }

            Logger.Write("Creation a lookup table; number of entries: " + (Contact.GlobalContactList.Count + CAPACITY_BUFFER).ToString(), 
                LogCategories.Common.ToString(), 
                (int)DiagnosticsLevel.Informational);
            m_lookupTable = new Dictionary<string, Contact>(Contact.GlobalContactList.Count + CAPACITY_BUFFER);
            foreach (Contact contact in Contact.GlobalContactList)
            {
                try
                {
                    string key = contact.GenerateUserName().ToLower();
                    if (!m_lookupTable.ContainsKey(key))
                    {
                        m_lookupTable.Add(key, contact);
                    }
                }
                catch (Exception e)
                {
                    bool rethrow = ExceptionPolicy.HandleException(e, ExceptionPolicies.Internal);
                    if (rethrow)
                    {
                        throw;
                    }
                }
            }

            return m_lookupTable;
        }
        #endregion internal methods which should be absolutely minimized

        #region public properties

        /// <summary>
        /// The datestamp of the last processed file
        /// </summary>
        public DateTime LastProcessedTime
        {
            get { return m_lastProcessedTime; }
        }

        /// <summary>
        /// Gets the contact look-up table
        /// </summary>
        public ICollection<Contact> ContactLookupTable
        {
            get { return m_lookupTable.Values; }
        }

        /// <summary>
        /// Gets the list of envelope files
        /// </summary>
        public ICollection<FileInfo> EnvelopeFiles
        {
            get { return m_envelopeFiles.Values; }
        }
        #endregion public properties
    }
}
