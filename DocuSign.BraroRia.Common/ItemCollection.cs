/*
 * Keeps an in-memory list of DocuSignFile items, keyed by file name, that mirrors one folder on
 * disk and stays in step with it through a FileSystemWatcher. LoadData or LoadDataFromWeb clears
 * the list, sets m_directory and fills it. LoadData then restarts watching, while LoadDataFromWeb
 * does not start the watcher itself. The watcher handlers add, reload, re-key or remove items and
 * raise OnItemChangedEventHandler for files and OnDirectoryChangedEventHandler for folders. Each
 * key is kept equal to its item's FileName, which Remove and the rename handler rely on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Microsoft.Practices.EnterpriseLibrary.Logging;


namespace DocuSign.BraroRia.Common
{
    /// <summary>
    /// Non-generic base, so code can hold any ItemCollection&lt;T&gt; and read its items, item type
    /// and folder without knowing T; m_directory is written by the derived collection when it loads
    /// or follows a folder rename.
    /// </summary>
    public abstract class ItemCollectionBase
    {

        // Events
        public delegate void DirectoryChangedEventHandler(ItemCollectionBase sender, DirectoryChangeType ct, string fileName, string oldFileName);



        public enum DirectoryChangeType
        {
            DirectoryAdded = 0,
            DirectoryChanged = 1,
            DirectoryDeleted = 2,
            DirectoryRenamed = 3
        }
        /// <summary>
        /// The item itself is the sender, and oldFileName is filled only for renames; every other
        /// change passes an empty string.
        /// </summary>
        public delegate void ItemChangedEventHandler(DocuSignFile sender, ItemChangeType ct, string fileName, string oldFileName);

        #region "Enum ChangeType"

        public enum ItemChangeType
        {
            ItemAdded = 0,
            ItemChanged = 1,
            ItemDeleted = 2,
            ItemRenamed = 3
        }
        #endregion



        public abstract SortedList<string, DocuSignFile> GetItemNodes();
        public abstract Type ItemType { get; }
        public virtual string Directory {

            get { return m_directory; }
        }

        /// <summary>
        /// Empty until a load finds or creates the folder; StartWatchingFiles does nothing while
        /// this names no existing folder.
        /// </summary>
        protected string m_directory = string.Empty;
    }

    /// <summary>
    /// T needs a parameterless constructor because fsw_Created and LoadData build items before
    /// loading them from disk.
    /// </summary>
    public class ItemCollection<T> : ItemCollectionBase, IEnumerable<T>, System.Collections.IEnumerable where T : DocuSignFile, new() //Template or Contact
    {
        #region "Private Fields"

        /// <summary>
        /// Keys are bare file names without a folder, which matches the Name the watcher reports
        /// because subdirectories are not watched.
        /// </summary>
        private SortedList<string, T> m_items = new SortedList<string, T>();
        private FileSystemWatcher m_fileSystemWatcher;
        /// <summary>
        /// Used both as the GetFiles pattern in LoadData and as the watcher's Filter.
        /// </summary>
        private string m_searchPattern = string.Empty;


        #endregion

        #region "Methods"

        /// <summary>
        /// Yields values in sorted key order; an empty list yields nothing.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            if (m_items != null && m_items.Count > 0)
            {
                foreach (T entry in m_items.Values)
                {
                    yield return entry;
                }
            }
        }



        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(T item)
        {
            Add(item.FileName, item);
        }
        /// <summary>
        /// Sets Parent before inserting; SortedList.Add throws ArgumentException on a duplicate
        /// key, so two items with the same FileName cannot both be added.
        /// </summary>
        private void Add(string key, T item)
        {
            item.Parent = this;
            m_items.Add(key, item);
        }

        /// <summary>
        /// The getter returns null for a null or unknown key instead of throwing. The setter stores
        /// value directly without setting its Parent, and adds a new entry when the key is absent.
        /// </summary>
        public T this[string key]
        {
            get
            {
                if (key != null && m_items.ContainsKey(key))
                    return m_items[key];
                return null;
            }
            set
            {
                m_items[key] = value;
            }

        }
        /// <summary>
        /// The setter looks up the key of the item now at index, so index must be in 0..Count-1;
        /// otherwise GetByIndex returns null and reading its FileName throws.
        /// </summary>
        public T this[int index]
        {
            get
            {
                return GetByIndex(index);
            }
            set
            {
                m_items[GetByIndex(index).FileName] = value;
            }
        }
        /// <summary>
        /// Linear walk in sorted order that returns null when index is negative or at least Count.
        /// Example: with keys a, b, c, index 1 gives b and index 3 gives null.
        /// </summary>
        private T GetByIndex(int index)
        {
            T foundItem = null;
            int count = 0;
            foreach (T item in this)
            {
                if (count == index)
                {
                    foundItem = item;
                    break;
                }
                ++count;
            }
            return foundItem;
        }

        /// <summary>
        /// The key must be present: a missing key makes IndexOfKey return Count, GetByIndex then
        /// returns null and RemoveAt throws NullReferenceException. The watcher handlers check
        /// ContainsKey before calling this.
        /// </summary>
        public void Remove(string key)
        {
            RemoveAt(IndexOfKey(key));
        }

        /// <summary>
        /// Removes by the item's FileName, so this relies on every key equalling its item's
        /// FileName.
        /// </summary>
        public void RemoveAt(int index)
        {
            T item = GetByIndex(index);
            m_items.Remove(item.FileName);
        }

        /// <summary>
        /// Throws KeyNotFoundException when key is absent; fsw_Renamed sets the item's FileName
        /// before calling, so the new key and FileName agree.
        /// </summary>
        public void ChangeKey(string key, string newKey)
        {
            T item = m_items[key];
            m_items.Remove(key);
            m_items.Add(newKey, item);
        }

        /// <summary>
        /// Uses an exact ordinal match and returns Count when nothing matches. Example: with keys
        /// a, b, IndexOfKey("b") is 1 and IndexOfKey("z") is 2.
        /// </summary>
        public int IndexOfKey(string key)
        {
            int indx = 0;
            foreach (T item in this)
            {
                if (string.Equals(item.FileName, key))
                {
                    break;
                }
                ++indx;
            }
            return indx;
        }

        public int Count
        {
            get
            {
                return m_items.Count;
            }
        }
        public void Clear()
        {
            m_items.Clear();
        }

        public bool ContainsKey(string key)
        {
            return m_items.ContainsKey(key);
        }
        #endregion


        #region "Events"

        public event ItemChangedEventHandler OnItemChangedEventHandler;
        public event DirectoryChangedEventHandler OnDirectoryChangedEventHandler;

        #endregion

        #region "ItemCollectionBase Members"

        /// <summary>
        /// Builds a new list keyed by FileName, so callers can change the list without touching
        /// this one, though the items are shared; two items with the same FileName would make Add
        /// throw.
        /// </summary>
        public override SortedList<string, DocuSignFile> GetItemNodes()
        {
            SortedList<string, DocuSignFile> items = new SortedList<string, DocuSignFile>();
            if (m_items != null)
            {
                foreach (T item in m_items.Values)
                {
                    items.Add(item.FileName, item);
                }
            }
            return items;
        }

        public override Type ItemType
        {
            get { return typeof(T); }

        }

        #endregion

        #region "Event Handlers"

        /// <summary>
        /// When the new path is a directory, m_directory moves to that path and the watcher
        /// restarts there. A tracked file is updated and re-keyed in place, while an untracked one
        /// is treated as newly created. Any exception is swallowed, leaving the list as it was when
        /// the failure happened.
        /// </summary>
        private void fsw_Renamed(object sender, RenamedEventArgs e)
        {
            try
            {

                FileInfo fi = new FileInfo(e.FullPath);
                if ((fi.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    m_directory = e.FullPath;
                    StopWatchingFiles();
                    StartWatchingFiles();

                    if (OnDirectoryChangedEventHandler != null)
                    {
                        OnDirectoryChangedEventHandler(this, ItemCollectionBase.DirectoryChangeType.DirectoryRenamed, e.FullPath, e.OldFullPath);
                    }
                }
                else
                {
                    if (ContainsKey(e.OldName))
                    {
                        DocuSignFile item = this[e.OldName];
                        // FileName and LastModified are set before re-keying so the item and its
                        // new key agree.
                        item.FileName = e.Name;
                        item.LastModified = fi.LastWriteTime;
                        ChangeKey(e.OldName, e.Name);

                        if (OnItemChangedEventHandler != null)
                        {
                            OnItemChangedEventHandler(item, ItemCollectionBase.ItemChangeType.ItemRenamed, e.Name, e.OldName);
                        }
                    }
                    else
                    {
                        // Rebuilds the event arguments for the same path so the creation logic
                        // (wait, folder check, add, ItemAdded) runs unchanged.
                        fsw_Created(sender, new FileSystemEventArgs(System.IO.WatcherChangeTypes.Created, fi.Directory.ToString(), e.Name));
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// The path no longer exists, so its kind cannot be read; any name not in the list is
        /// reported as a deleted directory.
        /// </summary>
        private void fsw_Deleted(object sender, FileSystemEventArgs e)
        {
            try
            {
                if (ContainsKey(e.Name))
                {
                    // The item is read before removal so the event can still carry it.
                    DocuSignFile item = this[e.Name];
                    this.Remove(e.Name);

                    if (OnItemChangedEventHandler != null)
                    {
                        OnItemChangedEventHandler(item, ItemCollectionBase.ItemChangeType.ItemDeleted, e.Name, string.Empty);
                    }
                }
                else if (OnDirectoryChangedEventHandler != null)
                {
                    OnDirectoryChangedEventHandler(this, ItemCollectionBase.DirectoryChangeType.DirectoryDeleted, e.FullPath, string.Empty);
                }
            }
            catch { }
        }

        /// <summary>
        /// A folder only raises an event. A file is waited on, then added as a plain new T (not the
        /// type FileHandlers picks in LoadData) if its folder equals Directory and its name is not
        /// already a key; an existing key raises nothing.
        /// </summary>
        private void fsw_Created(object sender, FileSystemEventArgs e)
        {
            try
            {
                FileInfo fi = new FileInfo(e.FullPath);
                if ((fi.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    if (OnDirectoryChangedEventHandler != null)
                    {
                        OnDirectoryChangedEventHandler(this, ItemCollectionBase.DirectoryChangeType.DirectoryAdded, e.FullPath, string.Empty);
                    }
                }
                else
                {
                    DocuSignFile.WaitForFileToBecomeAvailable(fi.FullName, 0.2f, 3f);


                    // Plain string comparison, so any difference in case or trailing separator
                    // between the two paths skips the file.
                    if (fi.Directory.FullName == Directory)
                    {
                        if (!ContainsKey(fi.Name))
                        {
                            T item = new T();
                            item.LoadSummaryInfoFromDisk(fi);
                            Add(item);
                            if (OnItemChangedEventHandler != null)
                            {
                                OnItemChangedEventHandler(item, ItemCollectionBase.ItemChangeType.ItemAdded, e.Name, string.Empty);
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Only tracked files are reloaded; changes to untracked files are ignored.
        /// </summary>
        private void fsw_Changed(object sender, FileSystemEventArgs e)
        {
            try
            {


                FileInfo fi = new FileInfo(e.FullPath);

                if ((fi.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    if (OnDirectoryChangedEventHandler != null)
                    {
                        OnDirectoryChangedEventHandler(this, ItemCollectionBase.DirectoryChangeType.DirectoryChanged, e.FullPath, string.Empty);
                    }
                }
                else
                {
                    if (ContainsKey(e.Name))
                    {
                        Logger.Write("Changed " + fi.FullName, LogCategories.Common.ToString(), 2);
                        DocuSignFile item = this[e.Name];

                        // Wait until the file is available
                        DocuSignFile.WaitForFileToBecomeAvailable(fi.FullName, 0.2f, 3f);


                        try
                        {
                            // Opening and closing the file checks that it can be read before its
                            // summary is reloaded.
                            using (FileStream stream = fi.OpenRead()) { stream.Close(); }
                            item.LoadSummaryInfoFromDisk(fi);
                            if (OnItemChangedEventHandler != null)
                            {
                                OnItemChangedEventHandler(item, ItemCollectionBase.ItemChangeType.ItemChanged, e.Name, string.Empty);
                            }
                        }
                        catch (FileNotFoundException)
                        {
                            // FileNotFoundException derives from IOException, so this handler must
                            // stay before the IOException one; a vanished file is dropped and
                            // reported as deleted.
                            Remove(e.Name);
                            if (OnItemChangedEventHandler != null)
                            {
                                OnItemChangedEventHandler(item, ItemCollectionBase.ItemChangeType.ItemDeleted, e.Name, string.Empty);
                            }

                        }
                        catch (IOException)
                        {
                            // A file that is still locked after the wait is skipped after a short
                            // pause and not retried, so the item keeps its old summary until
                            // another Changed event arrives.
                            Thread.Sleep(100);
                        }





                    }
                }
            }
            catch
            { }


        }
        #endregion

        #region "Public Methods"
        /// <summary>
        /// Clears first, so when the folder is missing the list ends empty, m_directory keeps its
        /// old value and the watcher is not restarted.
        /// </summary>
        public void LoadData(string directory, string searchPattern)
        {
            Clear();
            m_searchPattern = searchPattern;

            DirectoryInfo di = new DirectoryInfo(directory);
            if (di.Exists)
            {
                m_directory = di.FullName;
                FileInfo[] fis = di.GetFiles(searchPattern);
                for (int i = 0; i < fis.Length; i++)
                {
                    FileInfo fi = fis[i];
                    T item;
                    // FileHandlers may choose a more specific type by extension; that type must
                    // derive from T or the cast throws InvalidCastException.
                    Type TypeToCreate = FileHandlers.FindFileType(fi.Extension);
                    if (TypeToCreate == null)
                    {
                        item = new T();
                    }
                    else
                    {
                        item = (T)Activator.CreateInstance(TypeToCreate);
                    }
                    try
                    {
                        item.LoadSummaryInfoFromDisk(fi);
                    }
                    catch (Exception ex)
                    {
                        // A file that fails to load is still added, carrying the error text, so
                        // one bad file does not stop the whole load.
                        item.SetLoadingErrorText(ex.Message);
                    }
                    item.Parent = this;
                    Add(item);
                    if (OnItemChangedEventHandler != null)
                    {
                        OnItemChangedEventHandler(item, ItemCollectionBase.ItemChangeType.ItemAdded, fi.Name, string.Empty);
                    }
                }
                // Restarted after loading so the watcher follows the new folder and pattern.
                StopWatchingFiles();
                StartWatchingFiles();
            }
        }

        /// <summary>
        /// Fills the list from server data written into a local folder, creating the folder if
        /// needed. knownType must match T; otherwise "as T" yields null and Add throws
        /// NullReferenceException. Unlike LoadData, this raises no ItemAdded events.
        /// </summary>
        public void LoadDataFromWeb(string temporaryBaseDirectory, Type knownType, string searchPattern)
        {
            m_searchPattern = searchPattern;
            this.Clear();
            DirectoryInfo di = new DirectoryInfo(temporaryBaseDirectory);
            if (!di.Exists)
            {
                di = System.IO.Directory.CreateDirectory(temporaryBaseDirectory);
            }
            m_directory = di.FullName;
            if (knownType == typeof(Template))
            {


                // Templates are saved into Preferences.TemporaryWebTemplatesFolder rather than
                // temporaryBaseDirectory, even though m_directory was set from the latter.
                Template[] baseTemplates = Template.Web.SaveServerTemplatesAsBraroRiaTemplates(Preferences.TemporaryWebTemplatesFolder);

                foreach (Template temp in baseTemplates)
                {
                    Add(temp as T);
                }
            }
            else if (knownType == typeof(Contact))
            {
                // Every file in the folder is deleted first, so only the contacts from this fetch
                // remain on disk.
                foreach (FileInfo fi in di.GetFiles())
                {
                    fi.Delete();
                }
                Contact[] contacts = Contact.GetServerContactsAsBraroRiaContacts();
                foreach (Contact contact in contacts)
                {
                    // Parent and Directory are set before SaveToDisk; Add sets Parent again.
                    contact.Parent = this;
                    contact.Directory = m_directory;
                    contact.SaveToDisk();
                    Add(contact as T);
                }
            }
        }


        /// <summary>
        /// Always stops first, so each start builds a new watcher with the current m_searchPattern
        /// and Directory. Only file-name and last-write changes raise events, and since no
        /// SynchronizingObject is set, the handlers run on thread-pool threads.
        /// </summary>
        public void StartWatchingFiles()
        {
            StopWatchingFiles();
            if (System.IO.Directory.Exists(Directory))
            {
                if (m_fileSystemWatcher == null)
                {
                    m_fileSystemWatcher = new FileSystemWatcher();
                    m_fileSystemWatcher.IncludeSubdirectories = false;
                    m_fileSystemWatcher.Filter = m_searchPattern;
                    m_fileSystemWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite;
                    m_fileSystemWatcher.Changed += new FileSystemEventHandler(fsw_Changed);
                    m_fileSystemWatcher.Created += new FileSystemEventHandler(fsw_Created);
                    m_fileSystemWatcher.Deleted += new FileSystemEventHandler(fsw_Deleted);
                    m_fileSystemWatcher.Renamed += new RenamedEventHandler(fsw_Renamed);
                }
                m_fileSystemWatcher.Path = Directory;
                if (!m_fileSystemWatcher.EnableRaisingEvents)
                {
                    m_fileSystemWatcher.EnableRaisingEvents = true;
                }

            }
        }

        /// <summary>
        /// Disables events, detaches all four handlers and drops the reference, so this watcher no
        /// longer reaches the collection.
        /// </summary>
        public void StopWatchingFiles()
        {
            if (m_fileSystemWatcher != null)
            {
                m_fileSystemWatcher.EnableRaisingEvents = false;
                m_fileSystemWatcher.Changed -= new FileSystemEventHandler(fsw_Changed);
                m_fileSystemWatcher.Created -= new FileSystemEventHandler(fsw_Created);
                m_fileSystemWatcher.Deleted -= new FileSystemEventHandler(fsw_Deleted);
                m_fileSystemWatcher.Renamed -= new RenamedEventHandler(fsw_Renamed);
                m_fileSystemWatcher = null;
            }

        }
        #endregion

    }
}
