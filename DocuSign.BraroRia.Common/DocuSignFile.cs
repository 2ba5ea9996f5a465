using System;
using System.IO;
using System.Threading;
using DocuSign.BraroRia.Common.Properties;

namespace DocuSign.BraroRia.Common
{
    /// <summary>
    /// Base class for a file on disk; keeps its location, modification time and 'Dirty Flag'.
    /// </summary>
	public class DocuSignFile
    {
        public DocuSignFile()
        {
        }

        // wheneveer an IsDirty flag value changes, triger this event.
        public virtual event DirtyChangedEventHandler OnDirtyChanged;

        private string m_directory = String.Empty;  // directory of file
        private string m_fileName = String.Empty;   // name of file
        private DateTime m_lastModified;
        private ItemCollectionBase m_parent;
        private bool m_dirty;
        private bool m_loading;

        public static AutoResetEvent SendingEvent = new AutoResetEvent(false);
        public const string EnvelopeDsxExtension = ".dsx", TemplateDpdExtension = ".dpd", TemplateDtoExtension = ".dto", ContactVcfExtension = ".vcf", TabDctExtension = ".dct";
        #region Properties
        public bool Dirty { get { return m_dirty; } }
        protected bool IsDirty { get { return m_dirty; } set { m_dirty = value; } }
        protected bool Loading { get { return m_loading; } set { m_loading = value; } }
        public DateTime LastModified { get {return m_lastModified; } set{m_lastModified = value;} }
        public string Directory { get { return m_directory; } set { m_directory = value; } }
		public string FileName { get { return m_fileName; } set { m_fileName = value; } }
        public virtual string Name { get { return m_fileName; } set {} }
        public virtual string ReadableType { get { return Resources.UnknownFileType; } }
        public ItemCollectionBase Parent { get { return m_parent; } set { m_parent = value; } }
        #endregion

        #region Overrides and Virtual Methods
        /// <summary>
        /// Take the directory, file name and last write time from the FileInfo object
        /// </summary>
        /// <param name="fi"></param>
        public virtual void LoadSummaryInfoFromDisk(FileInfo fi)
        {
            m_directory = Path.GetDirectoryName(fi.FullName);
            m_fileName = Path.GetFileName(fi.FullName);
            m_lastModified = fi.LastWriteTime;
        }

        /// <summary>
        /// Save the object to the disk.
        /// Class must override this method if it supports this operation.
        /// </summary>
        public virtual void SaveToDisk()
        {
        }

        /// <summary>
        /// Override this function to correctly set the LoadingError text.
        /// </summary>
        public virtual void SetLoadingErrorText(string description)
        {
        }

        public void SetDirty(object sender)
        {
            SetDirty(sender, true);
        }

        protected virtual void SetDirty(object sender, bool dirty)
        {
            // Changes made while loading neither set the flag nor raise the event.
            if (!m_loading)
            {
                m_dirty = dirty;
                if (OnDirtyChanged != null)
                    OnDirtyChanged(sender, m_dirty);
            }
        }
        #endregion

        #region Sample Configuration File Methods
        public virtual System.Xml.XmlNamespaceManager GetXmlNamespaceManager(System.Xml.XmlDocument doc )
        {
            System.Xml.XmlNamespaceManager nsmgr = new System.Xml.XmlNamespaceManager(doc.NameTable);
            nsmgr.AddNamespace("dsx2", "http://www.docusign.net/API/2.2");
            nsmgr.AddNamespace("dsx3", Properties.Resources.XML_Namespace);
            return nsmgr;
        }

        public static string GetNextAvailableFileName(String filename, string destFolder)
        {
            FileInfo fi = new FileInfo(filename);
            int count = 1;
            string destPath = System.IO.Path.Combine(destFolder, fi.Name);
            string fileName = fi.Name;
            // Appends _1, _2 and so on to the base name until a free name exists in destFolder;
            // only the name is returned.
            while (System.IO.File.Exists(destPath))
            {
                fileName = fi.Name.Substring(0, fi.Name.Length - fi.Extension.Length) + "_" + count.ToString() + fi.Extension;

                destPath = Path.Combine(destFolder, fileName);
                count++;
            }
            return fileName;
        }
        #endregion

        public static bool IsParentFolder(DirectoryInfo folder, DirectoryInfo parentFolder)
        {
            if (folder == null || parentFolder == null)
                return false;
            if (!folder.Exists || !parentFolder.Exists)
                return false;
            if (folder.FullName.Equals(parentFolder.FullName, StringComparison.InvariantCultureIgnoreCase))
                return true;

            // Searches the whole subtree recursively; a deep tree can be slow.
            foreach (DirectoryInfo di in parentFolder.GetDirectories())
            {
                if (IsParentFolder(folder, di))
                    return true;
            }
            return false;
        }

        public bool IsFileLocked
        {
            get
            {
                return DocuSignFile.CheckFileLocked(Path.Combine(Directory, FileName));
            }
        }

        public static bool CheckFileLocked(string fileName)
        {
            try
            {
                // Opening for read/write with shared access fails with IOException only when
                // another process holds the file incompatibly.
                using (FileStream fs = new FileInfo(fileName).Open(FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    return false;
                }
            }
            catch (IOException)
            {
                return true;
            }
        }


        // Waits until the file is gone, or was last written at least lastWriteWaitSeconds ago and is not locked,
        // or until maxSeconds have passed.
        public static void WaitForFileToBecomeAvailable(String fileName, float lastWriteWaitSeconds, float maxSeconds)
        {
            // The quiet period cannot exceed the overall time limit.
            if (lastWriteWaitSeconds > maxSeconds)
                lastWriteWaitSeconds = maxSeconds;

            DateTime startDateTime = DateTime.Now;
            try
            {
                // A short first delay lets a writer that just began get started before the first
                // check.
                Thread.Sleep(50);

                while (true)
                {
                    if (!System.IO.File.Exists(fileName))
                        break;

                    // The file must have gone unwritten for lastWriteWaitSeconds and must also
                    // open without a lock.
                    if (File.GetLastWriteTime(fileName).AddSeconds(lastWriteWaitSeconds) < DateTime.Now)   // last file write was lastWriteWaitSeconds ago, safe?
                        if (!DocuSignFile.CheckFileLocked(fileName))                            // and not locked, then we are done.
                            break;

                    Thread.Sleep(100);                         // reduce cpu use, 10 times per second is frequent enough

                    // check to see if we have passed the overall time to wait on this file becoming available
                    if (startDateTime.AddSeconds(maxSeconds) <= DateTime.Now)                     // nothing you've seen has worked, so give up
                        break;
                }
            }
            catch (Exception)
            {
                // This just allows us to leave this method if we can not open the file because the file became locked immediately after checking.
            }
        }

    }
}
