/*
 * Keeps a file of serialized template descriptions, built from the .dpd files under a templates
 * folder, in step with that folder, and rates a PDF against every stored template. The constructor
 * starts a background thread that checks the index, rebuilds it when stale, then starts a
 * file-system watcher whose events replace, append or drop single records, or rebuild everything
 * on directory changes. Records are stored back-to-back and read until the stream end, and a
 * SerializationException while reading leads to a rebuild. FindMatches streams records through
 * MatchTemplateToPDF and CalculateMatch; the ratings it yields can be checked against tab
 * positions and merged into one template.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using pdftron.PDF;
using System.Xml.Serialization;

using DocuSign.BraroRia.Common.Properties;

namespace DocuSign.BraroRia.Common
{
    /// <summary>
    /// Owns the index file, the build thread and the watcher; Dispose stops the watcher and waits
    /// for the build thread, so callers should dispose it rather than drop it.
    /// </summary>
    public class TemplateIndex : IDisposable
    {
        #region Members Declarations

        /// <summary>
        /// The path to the templates folder
        /// </summary>
        private string m_pathToTemplatesFolder;

        /// <summary>
        /// The name of the index file that will be created (if not already exist)
        /// Holds all required info about all available templates
        /// </summary>
        private string m_indexFilename;

        /// <summary>
        /// Thread that runs init; InitBackground waits for the previous one to end before replacing
        /// it, and Dispose joins it.
        /// </summary>
        private Thread m_buildThread;

        /// <summary>
        /// Set by BuildIndex for the whole write; while true, BuildIndex and RebuildIndex return at
        /// once and the watcher handlers skip single-record updates. Volatile because it is read on
        /// watcher threads and written on the build thread.
        /// </summary>
        private volatile bool m_buildingIndex = false;

        /// <summary>
        /// Created at the end of init on the build thread; init disposes the previous instance
        /// first, and Dispose disposes the current one.
        /// </summary>
        private System.IO.FileSystemWatcher m_fileSystemWatcher;

        /// <summary>
        /// FindMatches clears this at its start and checks it before each record;
        /// RemoveInvalidTemplateRatings checks it before each rating but never clears it.
        /// </summary>
        private volatile bool m_cancelSearch = false;

        /// <summary>
        /// Set only when init reaches its last step without an exception; an early return or a
        /// caught exception leaves it false.
        /// </summary>
        private bool m_initialized = false;

        #endregion

        #region Construction and Initialization
        /// <summary>
        /// Will build/update the templates match index when a new or modified template will be found
        /// </summary>
        /// <param name="indexFilename"></param>
        public TemplateIndex(string indexFilename)
            : this(Preferences.TemplatesFolder, indexFilename, Preferences.PageLevelAutoTemplateMatching)
        {
        }

        /// <summary>
        /// Uses default index location
        /// </summary>
        public TemplateIndex()
            : this(Preferences.TemplatesFolder, DefaultTemplateIndexFilePath, Preferences.PageLevelAutoTemplateMatching)
        {
        }

        /// <summary>
        /// When false, MatchTemplateToPDF scores only PDF page index 0 and reports the whole
        /// template page count as matched; the inverse is passed to TemplatePDFInfo as its
        /// first-page-only argument.
        /// </summary>
        private bool m_pageLevelMatching = true;

        /// <summary>
        /// Held by BuildIndex while it writes and by _updateIndex across its read-then-rewrite, so
        /// the two never interleave on the index file. Readers such as FindMatches, Enumerate and
        /// GetAllTemplatesIndexedInfo do not take it.
        /// </summary>
        private object m_syncObject = new object();

        /// <summary>
        /// One formatter for every read and write of the index; records must deserialize to the
        /// current TemplatePDFInfo type, otherwise the SerializationException handlers rebuild the
        /// file.
        /// </summary>
        private BinaryFormatter binaryFormatter = new BinaryFormatter();

        /// <summary>
        /// Will build/update the templates match index when a new or modified template will be found
        /// </summary>
        /// <param name="pathToTemplatesFolder"></param>
        /// <param name="pathToTemplatesIndexFile"></param>
        /// <param name="pageLevelMatching"></param>
        public TemplateIndex(string pathToTemplatesFolder, string pathToTemplatesIndexFile, bool pageLevelMatching)
        {
            // Fails in the calling thread before any background work starts, so a constructed
            // instance always had an existing folder at construction time.
            if (!System.IO.Directory.Exists(pathToTemplatesFolder))
            {
                throw new System.IO.DirectoryNotFoundException(pathToTemplatesFolder);
            }
            m_pathToTemplatesFolder = pathToTemplatesFolder;
            m_indexFilename = pathToTemplatesIndexFile;
            m_pageLevelMatching = pageLevelMatching;
            // Returns before the index is checked; callers can poll Initialized or IsBuildingIndex
            // to learn when the background init has progressed.
            InitBackground(false);
        }

        public static string DefaultTemplateIndexName
        {
            get { return "TemplateIndex.tmp"; }
        }

        public static string DefaultTemplateIndexFilePath
        {
            get
            {
                // The default index lives in a subfolder named after the WinForms product name
                // under the per-user local application data folder; BuildIndex creates that folder
                // when missing.
                string path = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), Application.ProductName);
                return System.IO.Path.Combine(path, DefaultTemplateIndexName);
            }
        }

        public bool PageLevelMatching
        {
            get { return m_pageLevelMatching; }
            // Affects later FindMatches calls only; index records are built from template files
            // without this setting.
            set { m_pageLevelMatching = value; }
        }

        /// <summary>
        /// Returns <code>true</code> if index is being build
        /// </summary>
        public bool IsBuildingIndex
        {
            // Reads the volatile flag, so a value seen here may already be stale when the caller
            // acts on it.
            get { return m_buildingIndex; }
        }

        /// <summary>
        /// Set a cancel search flag which cancels searches that are underway and prevents
        /// future searches from executing
        /// </summary>
        public void CancelSearch()
        {
            // Takes effect only for a search already running, since FindMatches resets the flag
            // when it starts.
            m_cancelSearch = true;
        }



        /// <summary>
        /// Returns <code>true</code> when the init() procedure finished its execution,
        /// regardless of whether the init() procedure was successful or not
        /// </summary>
        public bool Initialized
        {
            get { return m_initialized; }
        }

        public void InitBackground(bool rebuild)
        {
            try
            {
                // Waits for any earlier init to finish, which blocks the caller; when called from
                // a watcher handler during a long rebuild, that watcher thread waits too.
                if (m_buildThread != null)
                {
                    try
                    {
                        if (m_buildThread.IsAlive)
                        {
                            m_buildThread.Join();
                        }
                    }
                    catch
                    {
                    }
                }
                // The rebuild flag is boxed and handed to init as its object parameter; the thread
                // is a background thread so it does not keep the process alive.
                m_buildThread = new Thread(init);
                m_buildThread.IsBackground = true;
                m_buildThread.Start(rebuild);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Runs on the build thread: validates or rebuilds the index, then replaces the watcher.
        /// Every exception is swallowed, which leaves m_initialized false.
        /// </summary>
        private void init(object bRebuild)
        {
            try
            {
                if (!Directory.Exists(m_pathToTemplatesFolder)) {
                    return;
                }

                // Stops events from the old watcher before the index may be rebuilt, so no
                // single-record update races the rebuild from that watcher.
                if (m_fileSystemWatcher != null)
                {
                    try
                    {
                        m_fileSystemWatcher.Dispose();
                    }
                    catch
                    {
                    }
                }

                // A requested rebuild skips the integrity check; otherwise any mismatch between
                // folder and index, or an unreadable index, triggers RebuildIndex, which itself
                // does nothing if a build is already running.
                if ((bool) bRebuild || !testIndexFileIntegrity())
                {
                    RebuildIndex();
                }

                // The new watcher starts only after the rebuild, so file changes made while the
                // rebuild runs raise no events here.
                m_fileSystemWatcher = new FileSystemWatcher();
                m_fileSystemWatcher.Path = m_pathToTemplatesFolder;
                // Subfolders are watched to match the recursive scan done by processTemplateFolder
                // and verifyTemplateFolder.
                m_fileSystemWatcher.IncludeSubdirectories = true;

                // LastWrite drives the Changed handler, while FileName and DirectoryName drive
                // Created, Deleted and Renamed for files and folders.
                m_fileSystemWatcher.NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.FileName | NotifyFilters.DirectoryName;
                m_fileSystemWatcher.Filter = "*.*";

                m_fileSystemWatcher.Created += new FileSystemEventHandler(fileSystemWatcher_Created);
                m_fileSystemWatcher.Deleted += new FileSystemEventHandler(fileSystemWatcher_Deleted);
                m_fileSystemWatcher.Renamed += new RenamedEventHandler(fileSystemWatcher_Renamed);
                m_fileSystemWatcher.Changed += new FileSystemEventHandler(m_fileSystemWatcher_Changed);

                m_fileSystemWatcher.EnableRaisingEvents = true;

                // Reached only when every step above succeeded.
                m_initialized = true;

            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// EndsWith here is case-sensitive, so a name ending in upper-case ".DPD" is not treated as
        /// a template. Index building and verification scan only *.dpd, while these handlers also
        /// act on .dto names.
        /// </summary>
        private static bool isTemplateFile(string fileName)
        {
            return (fileName.EndsWith(".dto") || fileName.EndsWith(".dpd"));
        }

        private void fileSystemWatcher_Deleted(object sender, FileSystemEventArgs e)
        {
            try
            {
                // The directory branch runs only if a directory exists at the event path when the
                // handler runs; it restarts init with a full rebuild and blocks this watcher
                // thread until any running init has ended.
                if (System.IO.Directory.Exists(e.FullPath))
                {
                    if ( (e.ChangeType == WatcherChangeTypes.Deleted) ||
                        (e.ChangeType == WatcherChangeTypes.Renamed) ||
                        (e.ChangeType == WatcherChangeTypes.Created))
                    {
                        Trace.WriteLine("Directory changed");
                        InitBackground(true);
                        return;
                    }
                }

                // Records are keyed by full path, which is what the watcher reports, so the
                // deleted file's record can be matched directly.
                if (isTemplateFile(e.FullPath))
                {
                    Trace.WriteLine("File deleted, building index: " + m_buildingIndex);
                    // During a build the update is skipped because the build reads the folder
                    // itself.
                    if (!m_buildingIndex)
                    {
                        DeleteFromIndex(e.FullPath);
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        private void fileSystemWatcher_Renamed(object sender, RenamedEventArgs e)
        {
            try
            {
                // A renamed folder changes the full path of every template below it, so the whole
                // index is rebuilt rather than patched.
                if (System.IO.Directory.Exists(e.FullPath))
                {
                    Trace.WriteLine("Directory renamed");
                    InitBackground(true);
                    return;
                }

                if (isTemplateFile(e.FullPath))
                {
                    Trace.WriteLine("File renamed, building index: " + m_buildingIndex);
                    if (!m_buildingIndex)
                    {
                        // Replaces the record stored under the old path with one built from the
                        // renamed file; if no record had the old path, _updateIndex appends the
                        // new one. Only the new name is tested for a template extension.
                        this.UpdateIndex(e.OldFullPath, new TemplatePDFInfo(new FileInfo(e.FullPath)));
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        private void fileSystemWatcher_Created(object sender, FileSystemEventArgs e)
        {
            try
            {
                // Same folder handling as the other handlers: a created directory restarts init
                // with a rebuild.
                if (System.IO.Directory.Exists(e.FullPath))
                {
                    if ((e.ChangeType == WatcherChangeTypes.Deleted) ||
                        (e.ChangeType == WatcherChangeTypes.Renamed) ||
                        (e.ChangeType == WatcherChangeTypes.Created))
                    {
                        InitBackground(true);
                        return;
                    }
                }

                if (isTemplateFile(e.FullPath))
                {
                    if (!m_buildingIndex)
                    {
                        DateTime lastWriteTime;
                        // Polls every 500 ms until the file has not been written for 2 seconds, so
                        // a file still being copied is not read half-written. Example: last write
                        // at t=0 and a check at t=1.5 s keeps looping; a check at t=2.5 s ends it.
                        // This blocks the watcher thread for the whole wait.
                        do
                        {
                            Thread.Sleep(500);
                            lastWriteTime = System.IO.File.GetLastWriteTime(e.FullPath);
                        } while (lastWriteTime.AddSeconds(2) > DateTime.Now);
                         
                        // Goes through _updateIndex, so an existing record with the same path is
                        // replaced rather than duplicated.
                        AddToIndex(new TemplatePDFInfo(new FileInfo(e.FullPath)));
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        void m_fileSystemWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            try
            {
                // Only plain content or timestamp changes are handled here; create, delete and
                // rename have their own handlers.
                if ((e.ChangeType == WatcherChangeTypes.Changed))
                {
                    if (isTemplateFile(e.FullPath))
                    {
                        if (!m_buildingIndex)
                        {
                            DateTime lastWriteTime;
                            // Waits in 1-second steps until the file has been quiet for 3 seconds
                            // before reading it; several Changed events for one save each run
                            // their own wait and rewrite.
                            do
                            {
                                Thread.Sleep(1000);
                                lastWriteTime = System.IO.File.GetLastWriteTime(e.FullPath);
                            } while (lastWriteTime.AddSeconds(3) > DateTime.Now);

                            // Replaces the record with the same full path, or appends one if the
                            // file was not indexed yet.
                            this.UpdateIndex(e.FullPath, new TemplatePDFInfo(new FileInfo(e.FullPath)));
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        #endregion

        #region Index File Operations

        /// <summary>
        /// Returns <code>true</code> if index is ready to be used. This method will return false
        /// upon template additition/modification/ removal so the client can wait till it will 
        /// be rebuilt before performing any actions based on the index content
        /// </summary>
        public bool IsIndexBuilt
        {
            // The inverse of IsBuildingIndex; it does not reflect _updateIndex rewrites, which run
            // without setting the flag.
            get { return !m_buildingIndex; }
        }

        /// <summary>
        /// Matches template templatesFolder directory content to index file and checks if index needs to be recreated.
        /// Any difference between the templatesFolder directory content and index file content will result in entire
        /// index file recreation. Additionally all templates index files are checked to see if none of the templates was
        /// modified since the index file was modified.
        /// </summary>
        private bool testIndexFileIntegrity()
        {
            // False makes init call RebuildIndex, so a missing file and a stale file are handled
            // the same way.
            if (!File.Exists(m_indexFilename))
            {
                return false;//index file doesn't exist
            }


            Stream stream = null;

            try
            {
                // Keyed by the full template path stored in each record, which is how
                // verifyTemplateFolder looks files up.
                Dictionary<string, TemplatePDFInfo> infoDictionary = new Dictionary<string, TemplatePDFInfo>();

                stream = new FileStream(m_indexFilename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                if (stream.Length > 0)
                {
                    // Records are read back-to-back until at most one byte is left; an empty file
                    // skips the loop and is then judged by the folder check alone.
                    while (stream.Position < stream.Length - 1)
                    {
                        TemplatePDFInfo info = (TemplatePDFInfo)binaryFormatter.Deserialize(stream);

                        //test for null values, deserialization handiness
                        if (info.PagesInfo != null)
                        {
                            // These reads exist only to throw on records with null or empty nested
                            // arrays: a NullReferenceException or index error is caught below and
                            // reported as a malformed index. A record whose PagesInfo is null
                            // passes untouched.
                            var temp = info.TopWords.Length;
                            int imagesCount = info.PagesInfo[0].ImagesBoundingRectInfo.Length;
                            if (imagesCount > 0)
                            {
                                var temp2 = info.PagesInfo[0].ImagesBoundingRectInfo[0].ImageSize;
                            }
                            var pathsCount = info.PagesInfo[0].PathsBoundingRectInfo.Length;
                        }

                        // Dictionary.Add throws on a second record with the same path, which also
                        // makes the index count as malformed.
                        infoDictionary.Add(info.TemplateFileName, info);
                    }
                }

                // The index file's last write time is the reference: any template written after it
                // makes the index stale.
                FileInfo indexFileInfo = new FileInfo(m_indexFilename);
                if (!verifyTemplateFolder(new DirectoryInfo(this.m_pathToTemplatesFolder), infoDictionary, indexFileInfo.LastWriteTime))
                {
                    return false;//index file content doesn't reflect templatesFolder content
                }

                // The reverse check: every indexed path must still exist on disk, catching
                // templates deleted while no watcher was running.
                foreach (string templateFileName in infoDictionary.Keys)
                {
                    if (!File.Exists(templateFileName))
                    {
                        return false;//index file contains info about missing template
                    }
                }
            }
            catch (System.Exception)
            {
                // Any failure while reading or checking means rebuild, so this method never
                // throws.
                return false;//index file is malformed
            }
            finally
            {
                if (stream != null) { stream.Close(); }
            }

            return true;
        }

        /// <summary>
        /// verifyTemplateFolder
        /// </summary>
        /// <param name="templatesRootDirectoryInfo"></param>
        /// <param name="infoDictionary"></param>
        /// <param name="indexFileDateTime"></param>
        /// <returns></returns>
        private bool verifyTemplateFolder(DirectoryInfo templatesRootDirectoryInfo, Dictionary<string, TemplatePDFInfo> infoDictionary, DateTime indexFileDateTime)
        {
            // Returns false on the first template that is not indexed or is newer than the index,
            // searching this folder and then each subfolder depth-first.
            Trace.WriteLine("Verifying templates in folder: " + templatesRootDirectoryInfo.FullName);

            // Only *.dpd files are checked, matching what processTemplateFolder writes into the
            // index.
            foreach (FileInfo fileInfo in templatesRootDirectoryInfo.GetFiles(string.Format("*{0}", ".dpd")))
            {
                try
                {
                    if (!infoDictionary.ContainsKey(fileInfo.FullName))
                    {
                        return false;//file is missing in index 
                    }

                    // Example: index written at t and a template saved at t+5 s gives a negative
                    // comparison, so the index counts as stale.
                    if (indexFileDateTime.CompareTo(new FileInfo(fileInfo.FullName).LastWriteTime) < 0)
                    {
                        return false;//template modified
                    }
                }
                catch (System.Exception)
                {
                    //silencing all errors - display nothing
                }
            }

            // recursive call to verify the subfolders
            foreach (DirectoryInfo subFolder in templatesRootDirectoryInfo.GetDirectories())
            {
                // Errors on a single file are swallowed above, so a file whose attributes cannot
                // be read is treated as matching; each subfolder's result short-circuits the whole
                // check.
                if (!subFolder.Equals(templatesRootDirectoryInfo))
                {
                    if (!verifyTemplateFolder(subFolder, infoDictionary, indexFileDateTime))
                    {
                        return false; //a template within this folder does not match. report error
                    }
                }
            }
            return true;
        }
        #endregion



        #region Matching Templates Operations
        /// <summary>
        /// Appends ratings to the caller's list for every indexed template and every PDF start page
        /// that reaches minimumRating. Every exception is traced and swallowed, so the caller
        /// learns of failure only through an unchanged list.
        /// </summary>
        public void FindMatches(byte[] pdfBytes, uint minimumRating, uint identifyingPageIndex, List<string> identifyingWords, List<TemplateRating> templateRatings)
        {
            try
            {
                PDFDoc pdfDoc = null;
                // Clearing the flag here means CancelSearch called before this search starts has
                // no effect on it.
                m_cancelSearch = false;

                if (pdfBytes == null)
                {
                    return;
                }
                if (pdfBytes.Length == 0)
                {
                    return;
                }
                if (!Directory.Exists(m_pathToTemplatesFolder)) {
                    return;
                }

                // Builds synchronously on the calling thread when no index file exists; if another
                // build is running BuildIndex returns at once and the file open below may fail
                // into the outer catch.
                if (!File.Exists(m_indexFilename)) {
                    BuildIndex();
                }

                bool shouldRebuildIndex = false;

                // With no identifying words, identifyingWordsMatch always fails, so every template
                // is scored by CalculateMatch.
                if (identifyingWords == null)
                {
                    identifyingWords = new List<string>();
                }

                // A null list is replaced by a local one, so results gathered into it are not
                // visible to the caller.
                if (templateRatings == null)
                {
                    templateRatings = new List<TemplateRating>();
                }

                // The document is opened from the byte array and its security handler initialised
                // before any page content is read.
                pdfDoc = new PDFDoc(pdfBytes, pdfBytes.Length);
                pdfDoc.InitSecurityHandler();
                // Built once without match boxes; MatchTemplateToPDF builds a box-augmented
                // version per template when that template defines page-one boxes.
                TemplatePDFInfo pdfInfo = new TemplatePDFInfo(pdfDoc, !m_pageLevelMatching, null);

                // Opened for reading with FileShare.ReadWrite, without taking m_syncObject, so a
                // concurrent rewrite of the index is not blocked.
                Stream stream = new FileStream(m_indexFilename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                try
                {

                    while (stream.Position < stream.Length - 1)
                    {
                        // Cancellation is checked once per record, so the current template's
                        // matching always finishes before the loop stops.
                        if (m_cancelSearch) { break; } //leave the while loop

                        TemplatePDFInfo templatePDFInfo = (TemplatePDFInfo)binaryFormatter.Deserialize(stream);
                        try
                        {
                            // A NullReferenceException while rating one template skips just that
                            // template; other failures fall to the catch below and end the loop.
                            List<TemplateRating> matches = MatchTemplateToPDF(templatePDFInfo, pdfInfo, pdfDoc, m_pageLevelMatching, minimumRating, identifyingPageIndex, identifyingWords);

                            foreach (TemplateRating match in matches)
                            {
                                // A rating whose template file no longer exists is dropped and
                                // marks the index for a background rebuild after the loop.
                                if (File.Exists(match.Filename))
                                {
                                    templateRatings.Add(match);
                                }
                                else
                                {
                                    shouldRebuildIndex = true;
                                }
                            }
                        }
                        catch (System.NullReferenceException)
                        {
                        }
                    }
                }
                catch (SerializationException)
                {
                    // An unreadable record means the index format no longer matches; the file is
                    // rebuilt synchronously and the method returns, keeping any ratings already
                    // appended.
                    stream.Close();
                    RebuildIndex();
                    return;
                }
                catch (System.Exception exc)
                {
                    Trace.WriteLine(exc.ToString());
                }
                finally
                {
                    if(pdfDoc != null)
                        pdfDoc.Close();

                    if (stream != null)
                        stream.Close();
                }

                Trace.WriteLine("Found " + templateRatings.Count.ToString() + " ratings.");

                // Rebuilds through InitBackground so the watcher is recreated too; the call blocks
                // while a previous init is still running.
                if (shouldRebuildIndex)
                {
                    try
                    {
                        InitBackground(true);
                    }
                    catch (Exception exc)
                    {
                        Trace.WriteLine(exc.ToString());
                    }
                }
            }
            catch (Exception exc)
            {
                Trace.WriteLine(exc.ToString());
            }
        }




        /// <summary>
        /// Returns zero or more ratings for one template: with page-level matching each PDF page
        /// whose score reaches minimumRating becomes a candidate start page; without it only page
        /// index 0 is tried.
        /// </summary>
        public static List<TemplateRating> MatchTemplateToPDF(TemplatePDFInfo templatePDFInfo, TemplatePDFInfo pdfInfoWithoutMatchBoxes, PDFDoc pdfDoc, bool pageLevelMatching, uint minimumRating, uint identifyingPageIndex, List<String> identifyingWords)
        {
            bool evaluateFirstPageOnly = !pageLevelMatching;
            List<TemplateRating> matches = new List<TemplateRating>();

            // A template with more pages than the PDF can never fit, so it yields no ratings.
            if (templatePDFInfo.PageCount > pdfInfoWithoutMatchBoxes.PageCount)//template bigger than PDF
            {
                return matches;
            }

            TemplatePDFInfo pdfInfoAugmented = null;

            // Match boxes mark regions whose content is extracted from the PDF for comparison;
            // only page-one boxes decide whether an augmented PDF info is needed.
            Document.MatchBoxesCollection templateIdrBoxes = templatePDFInfo.GetMatchBoxes();

            if (templateIdrBoxes.GetMatchBoxesForPage(1).Length > 0)
            {
                Document.MatchBoxesCollection boxes = new Document.MatchBoxesCollection();

                Document.MatchBox[] pageOneBoxes = templateIdrBoxes.GetMatchBoxesForPage(1);
                // Page-one boxes are copied onto every PDF page (1-based numbers) so that any page
                // can be compared as the template's first page.
                for (int iExtractedIdrPage = 1; iExtractedIdrPage <= pdfDoc.GetPageCount(); iExtractedIdrPage++)
                {
                    foreach (Document.MatchBox box in pageOneBoxes)
                    {
                        Document.MatchBox newBox = box.Copy();
                        newBox.PageNumber = iExtractedIdrPage;
                        boxes.Add(newBox);
                    }
                }
                // Re-extracts the PDF info with those boxes; the console output only records the
                // extracted regions.
                pdfInfoAugmented = new TemplatePDFInfo(pdfDoc, evaluateFirstPageOnly, boxes);
                Console.WriteLine("\r\n\r\n-----Extracted IDR regions info from the PDF being recognized: \r\n" + pdfInfoAugmented.ToString() + "\r\n------\r\n");

            }
            else
            {
                pdfInfoAugmented = pdfInfoWithoutMatchBoxes;

            }

            uint lastPdfPageIndex = 0;
            if (pageLevelMatching)
            {
                // PDF page indexes run from 0 to PageCount - 1; without page-level matching the
                // loop below runs once for index 0.
                lastPdfPageIndex = pdfInfoAugmented.PageCount - 1;//-1 as pages are indexed starting with 0
            }

            for (uint pdfPageIndex = 0; pdfPageIndex <= lastPdfPageIndex; pdfPageIndex++)
            {
                uint currentRating = 0;

                // Identifying words short-circuit scoring: if the caller's page index equals the
                // template's identifying page and both word lists match exactly, the rating is 100
                // regardless of pdfPageIndex.
                if (identifyingPageIndex == templatePDFInfo.IdentifyingWordsPageIndex
                    && identifyingWordsMatch(identifyingWords, templatePDFInfo.IdentifyingWords))
                {
                    currentRating = 100;
                }
                else
                {
                    currentRating = CalculateMatch(pdfInfoAugmented, pdfPageIndex, templatePDFInfo, 0);
                }

                // Only candidates at or above the minimum are extended and reported.
                if (currentRating >= minimumRating)
                {
                    uint pagesMatched = 1;
                    if (pageLevelMatching)
                    {
                        // Boxes from each template page n are placed on PDF page pdfPageIndex + n
                        // (1-based), so template page 1 sits on the candidate start page. Example:
                        // start index 2 puts template page 1 boxes on PDF page 3.
                        Document.MatchBoxesCollection boxes = new Document.MatchBoxesCollection();
                        for (int pageNumber = 1; pageNumber <= templatePDFInfo.PageCount; pageNumber++)
                        {
                            foreach (Document.MatchBox box in templateIdrBoxes.GetMatchBoxesForPage(pageNumber))
                            {
                                Document.MatchBox newBox = box.Copy();
                                newBox.PageNumber = Convert.ToInt32(pdfPageIndex) + pageNumber;
                                boxes.Add(newBox);
                            }
                        }
                        // This replaces pdfInfoAugmented for the rest of the outer loop, so later
                        // start pages are scored with the boxes placed for this start page.
                        pdfInfoAugmented = new TemplatePDFInfo(pdfDoc, evaluateFirstPageOnly, boxes);

                        // Extends the match page by page, starting from the template's second
                        // page, until the PDF runs out or a page scores too low.
                        for (uint templatePageIndex = 1; templatePageIndex < templatePDFInfo.PageCount; templatePageIndex++)
                        {
                            uint actualPageIndex = pdfPageIndex + templatePageIndex;
                            if (actualPageIndex > lastPdfPageIndex)
                            {
                                break;
                            }
                            uint rating = CalculateMatch(pdfInfoAugmented, actualPageIndex, templatePDFInfo, templatePageIndex);

                            // A following page must score at least two thirds of the first page's
                            // rating. Example: currentRating 90 gives a threshold of 60, so
                            // follow-up ratings 75 then 58 stop with pagesMatched = 2.
                            if (rating < currentRating / 1.5)
                            {
                                break;
                            }
                            pagesMatched++;
                        }
                    }
                    else
                    {
                        // Without page-level matching the whole template is assumed to cover the
                        // PDF from its first page.
                        pagesMatched = templatePDFInfo.PageCount;
                    }

                    // The 0-based start index and the matched page count are what ValidateTemplate
                    // and createPartialTemplateAndChangeTabPageNumbers use to map tab pages onto
                    // the PDF.
                    matches.Add(new TemplateRating(templatePDFInfo.TemplateName, templatePDFInfo.TemplateFileName, currentRating, pdfPageIndex, pagesMatched));
                }
            }
            return matches;
        }



        /// <summary>
        /// True only when both lists are non-null, non-empty, of equal length and equal element by
        /// element in the same order, compared case-sensitively.
        /// </summary>
        private static bool identifyingWordsMatch(List<string> searchList, List<string> pageList)
        {
            if (searchList == null) { return false; }
            if (pageList == null) { return false; }
            if (searchList.Count == 0) { return false; }
            if (searchList.Count != pageList.Count) { return false; }

            for (int i = 0; i < searchList.Count; i++)
            {
                if (!searchList[i].Equals(pageList[i]))
                {
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// Weighted score of one PDF page against one template page; each part score is 0 to 100
        /// and the weights shift when the PDF page lacks a feature. Out-of-range page indexes or
        /// null inputs give 0.
        /// </summary>
        public static uint CalculateMatch(TemplatePDFInfo pdfInfo, uint pdfPageIndex,
            TemplatePDFInfo templateInfo, uint templatePageIndex)
        {
            if (pdfInfo == null || templateInfo == null)
            {
                return 0;
            }

            // Indexes are 0-based, so an index equal to PageCount is already out of range.
            if (pdfPageIndex > (pdfInfo.PageCount - 1))
            {
                return 0;
            }

            if (templatePageIndex > (templateInfo.PageCount - 1))
            {
                return 0;
            }

            uint rating = 0;

            uint titleRating = 0;
            long pageCountRating = 0;
            uint topWordsRating = 0;
            uint imagesInfoRating = 0;
            uint shapesInfoRating = 0;

            // Default weights add up to 1.0; the blocks below move weight from absent features to
            // present ones.
            double titleRatingWeight = 0.05,    // 5% weight
                pageCountRatingWeight = 0.1,  // 10% weight
                topWordsRatingWeight = 0.5,   // 50% weight
                imagesInfoRatingWeight = 0.2, // 20% weight
                shapesInfoRatingWeight = 0.15;// 15% weight

            // The title counts as all or nothing: case-insensitive equality gives 100, anything
            // else 0.
            if (pdfInfo.PdfTitle.Equals(templateInfo.PdfTitle, StringComparison.InvariantCultureIgnoreCase))
            {
                titleRating = 100;
            }

            // Each page the template has beyond the PDF costs 25; the long cast lets the
            // difference go negative. Example: template 3 pages, PDF 1 page gives 50; template 1
            // page, PDF 5 pages gives 200, clamped to 100.
            pageCountRating = 100 - 25 * ((long)templateInfo.PageCount - pdfInfo.PageCount);
            if (pageCountRating < 0)
            {
                pageCountRating = 0;
            }
            if (pageCountRating > 100)
            {
                pageCountRating = 100;
            }


            // A template without page info cannot be compared page by page and scores 0.
            if (templateInfo.PagesInfo == null)
            {
                return 0;
            }

            // Features of the PDF page drive the comparison; the template page's arrays are only
            // searched for matches.
            TemplatePDFPageInfo pdfPageInfo = pdfInfo.PagesInfo[pdfPageIndex];
            TemplatePDFPageInfo templatePageInfo = templateInfo.PagesInfo[templatePageIndex];

            // Word matching is relative to the PDF page's top words, so a PDF page without text
            // cannot earn a word score.
            if (pdfPageInfo.TopWords.Length > 0)
            {
                topWordsRating = CalculateWordsMatch(pdfPageInfo.TopWords, templatePageInfo.TopWords);
            }
            else
            {
                // An absent feature gives half its weight to each of the other two. Example: no
                // top words makes images 0.2 + 0.25 = 0.45 and shapes 0.15 + 0.25 = 0.4.
                imagesInfoRatingWeight = imagesInfoRatingWeight + topWordsRatingWeight / 2.0;
                shapesInfoRatingWeight = shapesInfoRatingWeight + topWordsRatingWeight / 2.0;
                topWordsRatingWeight = 0;
            }

            if (pdfPageInfo.ImagesBoundingRectInfo.Length > 0)
            {
                imagesInfoRating = CalculateImagesInfoMatch(pdfPageInfo.ImagesBoundingRectInfo, templatePageInfo.ImagesBoundingRectInfo);
            }
            else
            {
                // Half of the image weight goes to words even if words were already zeroed above,
                // which can leave weight on a feature whose score stays 0.
                topWordsRatingWeight = topWordsRatingWeight + imagesInfoRatingWeight / 2.0;
                shapesInfoRatingWeight = shapesInfoRatingWeight + imagesInfoRatingWeight / 2.0;
                imagesInfoRatingWeight = 0;
            }

            if (pdfPageInfo.PathsBoundingRectInfo.Length > 0)
            {
                shapesInfoRating = CalculateBoundingBoxesMatch(pdfPageInfo.PathsBoundingRectInfo, templatePageInfo.PathsBoundingRectInfo);
            }
            else
            {
                // Same redistribution for drawn shapes; the shifted weights depend on the order of
                // these three blocks.
                topWordsRatingWeight = topWordsRatingWeight + shapesInfoRatingWeight / 2.0;
                imagesInfoRatingWeight = imagesInfoRatingWeight + shapesInfoRatingWeight / 2.0;
                shapesInfoRatingWeight = 0;
            }

            // With only words present the redistribution gives words 0.725; setting 0.85 makes
            // title, page count and words add up to 1.0.
            if ((pdfPageInfo.ImagesBoundingRectInfo.Length == 0) && (pdfPageInfo.PathsBoundingRectInfo.Length == 0))
            {
                // The same idea for a page with images only: images get 0.85 so the total for the
                // present features reaches 1.0.
                topWordsRatingWeight = 0.85;
            }
            if ((pdfPageInfo.TopWords.Length == 0) && (pdfPageInfo.PathsBoundingRectInfo.Length == 0))
            {
                imagesInfoRatingWeight = 0.85;
            }

            // Example with every feature present: title match 5, equal page counts 10, words 80
            // gives 40, images 50 gives 10, shapes 60 gives 9, so the rating is 74.
            // Convert.ToUInt32 rounds to the nearest integer.
            rating = Convert.ToUInt32(
                titleRatingWeight * titleRating +
                pageCountRatingWeight * pageCountRating +
                topWordsRatingWeight * topWordsRating +
                imagesInfoRatingWeight * imagesInfoRating +
                shapesInfoRatingWeight * shapesInfoRating);

            return rating;
        }

        /// <summary>
        /// Returns one weight per word, heavier for earlier words, scaled so the weights sum to
        /// numberOfWords; zero words gives an empty array.
        /// </summary>
        private static double[] getWordsWeightCoefficients(int numberOfWords)
        {
            double[] result = new double[numberOfWords];
            double rawWeightSum = 0;
            int rawWeight;
            int i;

            for (i = 0; i < numberOfWords; i++)
            {
                // Raw weights 200, 150, 100, 50, then 20 for the fifth word and every later one.
                rawWeight = 20;

                switch (i)
                {
                    case 0:
                        {
                            rawWeight = 200;
                            break;
                        }
                    case 1:
                        {
                            rawWeight = 150;
                            break;
                        }
                    case 2:
                        {
                            rawWeight = 100;
                            break;
                        }
                    case 3:
                        {
                            rawWeight = 50;
                            break;
                        }
                    case 4:
                        {
                            rawWeight = 20;
                            break;
                        }
                }

                result[i] = rawWeight;
                rawWeightSum += rawWeight;
            }

            for (i = 0; i < numberOfWords; i++)
            {
                // Normalises to an average of 1. Example: three words give raw 200, 150, 100 (sum
                // 450), scaled to about 1.333, 1.0 and 0.667.
                result[i] = numberOfWords * result[i] / rawWeightSum;
            }
            return result;
        }

        /// <summary>
        /// Scores how many of the first list's words appear in the second and how close their
        /// positions are, as a percentage where every word at its own position gives 100. Either
        /// list empty gives 0.
        /// </summary>
        public static uint CalculateWordsMatch(PDFSearch.WordPosition[] searchList, PDFSearch.WordPosition[] pageList)
        {
            if (searchList.Length == 0)
            {
                return 0;
            }
            if (pageList.Length == 0)
            {
                return 0;
            }

            int numberOfWords = searchList.Length;

            // Earlier words in the first list count more, per getWordsWeightCoefficients.
            double[] weight = getWordsWeightCoefficients(numberOfWords);

            double result = 0;

            for (int searchWordIndex = 0; searchWordIndex < numberOfWords; searchWordIndex++)
            {
                PDFSearch.WordPosition searchWordPosition = searchList[searchWordIndex];

                int pageWordMatched = -1;

                for (int pageWordIndex = 0; pageWordIndex < pageList.Length; pageWordIndex++)
                {
                    PDFSearch.WordPosition pageWordPosition = pageList[pageWordIndex];

                    // Words are compared case-insensitively; among several equal words the one
                    // nearest the search word's own index wins, and ties keep the earliest.
                    if (searchWordPosition.Word.Equals(pageWordPosition.Word, StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (pageWordMatched == -1)
                        {
                            pageWordMatched = pageWordIndex;
                        }
                        else if (Math.Abs(searchWordIndex - pageWordIndex) < Math.Abs(pageWordMatched - searchWordIndex))//the closest to desired position match is important - position deviation makes rating fall up to 50% initially for each word
                        {
                            pageWordMatched = pageWordIndex;
                        }
                    }
                }

                if (pageWordMatched != -1)
                {
                    // A matched word earns its weight reduced by half per 25 positions of offset.
                    // Example: offset 10 gives 1 - 0.5 * 10 / 25 = 0.8 of its weight; offset 25
                    // gives half.
                    result += weight[searchWordIndex] * (1.0 - 0.5 * Math.Abs(pageWordMatched - searchWordIndex) / 25);
                }
            }

            // Dividing by the word count turns the weighted sum back into a 0 to 100 scale, since
            // the weights average 1.
            return Convert.ToUInt32(100 * result / (numberOfWords * 1.0));
        }



        /// <summary>
        /// Averages, over the first list's rectangles, the best score each reaches against any
        /// rectangle of the second list; an empty second list gives 0.
        /// </summary>
        private static uint CalculateBoundingBoxesMatch(Rectangle[] rects1, Rectangle[] rects2)
        {
            if (rects1.Length == 0)
            {
                return 0;
            }


            uint rectsScored = 0;
            foreach (Rectangle rect1 in rects1)
            {
                uint maxScore = 0;
                // Each rectangle is paired with its best partner independently, so one rectangle
                // in the second list can be the partner of many.
                foreach (Rectangle rect2 in rects2)
                {
                    uint rating = CalculateBoundingBoxMatch(rect1, rect2);
                    if (rating > maxScore)
                    {
                        maxScore = rating;
                    }
                }
                rectsScored += maxScore;
            }

            // The division is on integers and truncates before conversion. Example: best scores 90
            // and 85 give 175 / 2 = 87.
            float result = rectsScored / rects1.Length;

            return Convert.ToUInt32(result);
        }

        public static uint CalculateBoundingBoxMatch(Rectangle rect1, Rectangle rect2)
        {
            // Subtracts the distance between top-left corners and the distance between the (width,
            // height) pairs, in the rectangles' own units. Example: corners (3, 4) apart and sizes
            // (6, 8) apart give 100 - 5 - 10 = 85; results below 0 become 0.
            double result = 100 - distance(rect1.Location, rect2.Location)
                                - distance(rect1.Width, rect1.Height, rect2.Width, rect2.Height);
            if (result < 0)
            {
                return 0;
            }
            return Convert.ToUInt32(result);
        }


        /// <summary>
        /// Same best-partner averaging as CalculateBoundingBoxesMatch, with image size also taken
        /// into account per pair.
        /// </summary>
        private static uint CalculateImagesInfoMatch(ImageInfo[] imagesInfo1, ImageInfo[] imagesInfo2)
        {
            if (imagesInfo1.Length == 0)
            {
                return 0;
            }


            uint rectsScored = 0;
            foreach (ImageInfo info1 in imagesInfo1)
            {
                uint maxScore = 0;
                foreach (ImageInfo info2 in imagesInfo2)
                {
                    uint rating = CalculateImageInfoMatch(info1, info2);
                    if (rating > maxScore)
                    {
                        maxScore = rating;
                    }
                }
                rectsScored += maxScore;
            }

            float result = rectsScored / imagesInfo1.Length;

            return Convert.ToUInt32(result);
        }

        public static uint CalculateImageInfoMatch(ImageInfo imageInfo1, ImageInfo imageInfo2)
        {
            double result = 100 
                            - distance(imageInfo1.ImageBoundingRect.Location, imageInfo2.ImageBoundingRect.Location) 
                            - distance(imageInfo1.ImageBoundingRect.Width, imageInfo1.ImageBoundingRect.Height, imageInfo2.ImageBoundingRect.Width, imageInfo2.ImageBoundingRect.Height);

            if ((imageInfo1.ImageSize !=0) && (imageInfo2.ImageSize !=0))
            {
                // Size is penalised relative to the second image's size when both are non-zero: a
                // difference equal to that size costs 50 points.
                result -= 50 * Math.Abs(imageInfo1.ImageSize - imageInfo2.ImageSize) / imageInfo2.ImageSize;
            }

            if (result < 0)
            {
                return 0;
            }

            return Convert.ToUInt32(result);
        }

        /// <summary>
        /// Euclidean distance between two points; the overload below applies the same formula to a
        /// width/height pair.
        /// </summary>
        private static double distance(Point p1, Point p2)
        {
            return Math.Sqrt(Math.Pow(p1.X - p2.X, 2) + Math.Pow(p1.Y - p2.Y, 2));
        }

        private static double distance(int x1, int y1, int x2, int y2)
        {
            return Math.Sqrt(Math.Pow(x1 - x2, 2) + Math.Pow(y1 - y2, 2));
        }


        /// <summary>
        /// Removes from <code>ratings</code> all the ratings that do not match templates
        /// </summary>
        /// <param name="document"></param>
        /// <param name="ratings"></param>
        public void RemoveInvalidTemplateRatings(Document document, List<TemplateRating> ratings)
        {
            // Invalid ratings are collected first and removed afterwards, because removing from
            // the list inside its foreach would invalidate the enumerator.
            if (ratings.Count > 0)
            {
                List<TemplateRating> invalidTemplateRatings = new List<TemplateRating>();
                foreach (TemplateRating rating in ratings)
                {
                    // Cancelling stops the scan; only ratings already found invalid are removed.
                    if (m_cancelSearch) { break; }                 
                    if (!ValidateTemplate(rating, document))
                    {
                        invalidTemplateRatings.Add(rating);
                    }
                }

                foreach (TemplateRating rating in invalidTemplateRatings)
                {
                    ratings.Remove(rating);
                }
            }
        }

        /// <summary>
        /// A rating is valid only if every tab of every recipient lies on a matched template page,
        /// maps to an existing PDF page and has X and Y within that page's size. Any exception,
        /// such as an unreadable template or PDF, makes it invalid.
        /// </summary>
        public static bool ValidateTemplate(TemplateRating templateRating, Document document)
        {
            try
            {
                // The template is loaded again from its file; the document's PDF bytes are opened
                // separately to read page sizes.
                Template template = new Template(new FileInfo(templateRating.Filename));
                using (MemoryStream stream = new MemoryStream(document.PdfBytes))
                {
                    TallComponents.PDF.Rasterizer.Document pdfDocumentToBeSigned = new TallComponents.PDF.Rasterizer.Document(stream);

                    foreach (Recipient recipient in template.Recipients)
                    {
                        foreach (Tab tab in recipient.Tabs)
                        {
                            // Tabs on template pages beyond the matched count make the template
                            // invalid here, whereas createPartialTemplateAndChangeTabPageNumbers
                            // drops such tabs.
                            if (tab.PageNumber <= templateRating.MatchingTemplatePagesCount)
                            {
                                // Maps a tab's 1-based template page onto the PDF by adding the
                                // 0-based start index. Example: start index 2 and tab page 2 gives
                                // PDF page 4.
                                if (tab.PageNumber + templateRating.MatchingPdfPageIndex > pdfDocumentToBeSigned.Pages.Count)
                                {
                                    return false;
                                }

                                // Pages is 0-based, hence the - 1. Example: PDF page 4 is
                                // Pages[3].
                                if ((tab.X > pdfDocumentToBeSigned.Pages[tab.PageNumber + Convert.ToInt32(templateRating.MatchingPdfPageIndex) - 1].Width)
                                    || (tab.Y > pdfDocumentToBeSigned.Pages[tab.PageNumber + Convert.ToInt32(templateRating.MatchingPdfPageIndex) - 1].Height))
                                {
                                    //tab out of the document size range - invalid template
                                    return false;
                                }
                            }
                            else
                            {
                                //tab is outside the range of matched Template pages - invalid template
                                return false;
                            }
                        }
                    }
                }

                return true;
            }
            catch (System.Exception)
            {
            }

            // Reached only through the catch above.
            return false;
        }

        /// <summary>
        /// Creates a megatemplate from all templates found in <code>selectedRatings</code>
        /// </summary>
        /// <param name="selectedRatings"></param>
        /// <returns></returns>
        public static Template CreateMegaTemplate(List<TemplateRating> selectedRatings, bool limitAnchoredTabsPageRange)
        {
            // Returns null for an empty list; otherwise the first rating's template is the base
            // and the rest are merged into it in list order.
            if (selectedRatings.Count == 0)
            {
                return null;
            }

            // Signer recipients without tabs are kept in every partial template.
            Template megaTemplate = createPartialTemplateAndChangeTabPageNumbers(selectedRatings[0], false, limitAnchoredTabsPageRange);

            if (selectedRatings.Count > 1)
            {
                // Only a combined template gets the resource name; a single rating keeps its own
                // template name.
                megaTemplate.Name = Resources.TemplateIndex_MultipleTemplates;
            }

            for (int i = 1; i < selectedRatings.Count; i++)
            {
                megaTemplate.Merge(createPartialTemplateAndChangeTabPageNumbers(selectedRatings[i], false, limitAnchoredTabsPageRange));
            }

            return megaTemplate;
        }

        /// <summary>
        /// Loads a template file and adapts it to one rating: tabs are shifted onto the matched PDF
        /// pages, tabs beyond the matched pages are removed, and optionally signers left without
        /// tabs are removed.
        /// </summary>
        private static Template createPartialTemplateAndChangeTabPageNumbers(TemplateRating rating, bool removeSignerRecipientsWithoutTabs, bool limitAnchoredTabsPageRange)
        {
            Template template = new Template(new FileInfo(rating.Filename));
            // A fresh Id keeps this copy distinct from the template file's own Id.
            template.Id = System.Guid.NewGuid();

            //mark recipients that do not have tabs to be removed
            List<Guid> recipientsToRemove = new List<Guid>();

            foreach (Recipient recipient in template.Recipients)
            {
                //mark tabs on pages that do not match template to be removed
                List<Guid> tabsToRemove = new List<Guid>();

                foreach (Tab tab in recipient.Tabs)
                {
                    if (tab.PageNumber <= rating.MatchingTemplatePagesCount)
                    {
                        // Template page n becomes PDF page n + start index. Example: start index 2
                        // moves a tab on template page 1 to page 3.
                        tab.PageNumber += Convert.ToInt32(rating.MatchingPdfPageIndex);
                    }
                    else
                    {
                        tabsToRemove.Add(tab.Id);
                    }
                }

                // Removal happens after the enumeration of the recipient's tabs ends, for the same
                // reason as in RemoveInvalidTemplateRatings.
                foreach (Guid guid in tabsToRemove)
                {
                    recipient.Tabs.Remove(guid);
                }

                // Only signer and in-person signer recipients are considered for removal; other
                // recipient types stay even without tabs.
                if ((recipient.RecipientType == DocuSignApi.RecipientTypeCode.Signer)
                    || (recipient.RecipientType == DocuSignApi.RecipientTypeCode.InPersonSigner))
                {
                    if (recipient.Tabs.Count == 0)
                    {
                        recipientsToRemove.Add(recipient.Id);
                    }
                }
            }

            if (removeSignerRecipientsWithoutTabs)
            {
                foreach (Guid guid in recipientsToRemove)
                {
                    template.Recipients.Remove(guid);
                }
            }

            if (limitAnchoredTabsPageRange)
            {
                // Restricts anchored tabs to the 1-based PDF pages covered by this match. Example:
                // start index 2 with 3 matched pages gives pages 3 to 5.
                template.LimitAnchoredTabsPageRange(Convert.ToInt32(rating.MatchingPdfPageIndex + 1),
                    Convert.ToInt32(rating.MatchingPdfPageIndex + rating.MatchingTemplatePagesCount));
            }

            return template;
        }

        #endregion Matching Templates Operations
        
        
        #region Index File Operations

        /// <summary>
        /// Calls the callback once per indexed template, in file order, with its path, identifying
        /// page, identifying words and top words as strings; a false return stops the walk. A null
        /// callback reads the whole file without calling anything.
        /// </summary>
        public void Enumerate(TemplateIndexCallback callback)
        {
            //make sure the index exists
            if (!File.Exists(m_indexFilename))
            {
                BuildIndex();
            }

            Stream stream = new FileStream(m_indexFilename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

            try
            {

                // The index is read without m_syncObject, sharing the file with any concurrent
                // writer.
                while (stream.Position < stream.Length - 1) {
                    TemplatePDFInfo info = (TemplatePDFInfo)binaryFormatter.Deserialize(stream);

                    if (callback != null)
                    {
                        bool shouldContinue = callback(info.TemplateFileName, info.IdentifyingWordsPageIndex, info.IdentifyingWords, TemplatePDFInfo.GetWordsAsStringList(info.TopWords));
                        if (!shouldContinue)
                        {
                            //premature termination
                            break;
                        }
                    }
                }


            }
            catch (SerializationException)
            {
                // On a record that cannot be deserialized the file is rebuilt synchronously and
                // the remaining records are never reported.
                stream.Close();
                //index may be corrupt (serialization game: the type of the object restored may specific that of one 
                //of the older libraries and the binaryFormatter.Deserialize(stream) fails with SerializationException)
                RebuildIndex();
                return;
            }
            catch (Exception exc)
            {
                Trace.WriteLine(exc.ToString());
            }
            finally
            {
                if (stream != null) stream.Close();
            }
        }


        /// <summary>
        /// Writes a fresh index from every *.dpd file under the templates folder. Returns at once
        /// if the folder is missing or another build is running.
        /// </summary>
        public void BuildIndex()
        {
            if (!Directory.Exists(m_pathToTemplatesFolder))
            {
                return; //templates directory doesn't exist
            }

            if (m_buildingIndex)
            {
                return;  //building index is in process - do nothing
            }

            // Set before waiting for the lock, so watcher handlers already skip their updates
            // while this call waits for an _updateIndex rewrite to finish.
            m_buildingIndex = true;


            // Serialises the full write against _updateIndex's read-and-rewrite.
            lock (m_syncObject)
            {
                Stream fileStream = null;

                try
                {
                    // write index
                    if (!Directory.Exists(Path.GetDirectoryName(m_indexFilename)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(m_indexFilename));
                    }

                    //open output stream
                    fileStream = new FileStream(m_indexFilename, FileMode.Create, FileAccess.Write, FileShare.Read);

                    // The FileMode.Create stream above truncates the old index before any record
                    // is written; FileShare.Read lets readers open it meanwhile.
                    Trace.WriteLine("Building index file: " + m_indexFilename);

                    DirectoryInfo templatesDirectoryInfo = new DirectoryInfo(m_pathToTemplatesFolder);

                    if (templatesDirectoryInfo.Exists)
                    {
                        processTemplateFolder(templatesDirectoryInfo, fileStream);
                    }
                }
                catch (Exception exc)
                {
                    Trace.WriteLine(exc.ToString());
                }
                finally
                {
                    //close output stream
                    try
                    {
                        if (fileStream != null)
                        {
                            fileStream.Close();
                        }
                    }
                    catch
                    {
                    }

                    // Cleared only after the file is closed, so the next build or update sees a
                    // complete file.
                    m_buildingIndex = false;
                }
            }

        }

        /// <summary>
        /// Depth-first: this folder's templates are written before those of its subfolders, one
        /// serialized record per template.
        /// </summary>
        private void processTemplateFolder(DirectoryInfo templatesRootDirectoryInfo, Stream indexFileOutputStream)
        {
            Trace.WriteLine("Looking for templates in folder: " + templatesRootDirectoryInfo.FullName);

            //write template info to index
            foreach (FileInfo fileInfo in templatesRootDirectoryInfo.GetFiles(string.Format("*{0}", ".dpd"))) {
                try
                {
                    // A template that fails is traced and skipped, so one bad file does not stop
                    // the rest of the build.
                    writeTemplateInfoToIndex(fileInfo, indexFileOutputStream);
                }
                catch (System.Exception exc)
                {
                    Trace.WriteLine(exc.ToString());
                }
            }

            foreach (DirectoryInfo subFolder in templatesRootDirectoryInfo.GetDirectories())
            {
                // Recurses into each subfolder with the same output stream, so every record lands
                // in one file.
                if (!subFolder.Equals(templatesRootDirectoryInfo))
                {
                    processTemplateFolder(subFolder, indexFileOutputStream);
                }
            }

        }


        private void writeTemplateInfoToIndex(FileInfo templateFile, Stream indexFileStream)
        {
            try
            {
                // Extraction and serialization failures are swallowed, leaving that template out
                // of the index; verifyTemplateFolder then finds it missing at the next init and
                // asks for another rebuild.
                this.binaryFormatter.Serialize(indexFileStream, new TemplatePDFInfo(templateFile));
            } 
            catch (System.Exception)
            {
            }
        }


        public void RebuildIndex()
        {
            // Returns without deleting anything while a build is running, so a rebuild request
            // during a build is dropped.
            if (m_buildingIndex)
            {
                return;
            }

            try
            {
                //first remove an existing index
                if (File.Exists(m_indexFilename))
                {
                    // A failed delete is only traced; BuildIndex truncates the file anyway when it
                    // opens it.
                    File.Delete(m_indexFilename);
                }
            }
            catch (System.Exception exc)
            {
                Trace.WriteLine(exc.ToString());
            }

            BuildIndex();
        }

        public void AddToIndex(TemplatePDFInfo newTemplatePDFInfo)
        {
            Trace.WriteLine("Adding to index: " + newTemplatePDFInfo.TemplateFileName);
            // Uses the record's own path as the key, so adding an already indexed template
            // replaces its record.
            this._updateIndex(newTemplatePDFInfo.TemplateFileName, newTemplatePDFInfo, false);
        }

        public void DeleteFromIndex(string templateFilename)
        {
            // Passes no new record; _updateIndex just drops every record with this path.
            this._updateIndex(templateFilename, null, true);
        }

        public void UpdateIndex(string templateFilename, TemplatePDFInfo newTemplatePDFInfo)
        {
            // Records stored under templateFilename are replaced by the new one; if none exist it
            // is appended, which is how a rename to an unindexed path still adds the file.
            this._updateIndex(templateFilename, newTemplatePDFInfo, false);
        }

        /// <summary>
        /// Reads every record into memory, replaces, drops or appends the one for templateFilename,
        /// then rewrites the whole file, all under m_syncObject.
        /// </summary>
        private void _updateIndex(string templateFilename, TemplatePDFInfo newTemplatePDFInfo, bool delete)
        {
            try
            {
                // A missing index is built first so there is a file to read.
                if (!File.Exists(m_indexFilename))
                {
                    BuildIndex();
                }

                if (!string.IsNullOrEmpty(templateFilename))
                {
                    // A bare file name is resolved against the templates folder so it compares
                    // equal to the full paths stored in records.
                    if (string.IsNullOrEmpty(Path.GetDirectoryName(templateFilename)))
                    {
                        //treat templateFileName as an actual file name without its path
                        //add default template folder to form full template file path
                        templateFilename = Path.Combine(m_pathToTemplatesFolder, templateFilename);
                    }
                }

                lock (m_syncObject)
                {
                    bool updateDone = false;
                    List<TemplatePDFInfo> infoList = new List<TemplatePDFInfo>();

                    Stream stream = new FileStream(m_indexFilename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                    try
                    {
                        Trace.WriteLine("Reading templates...");
                        while (stream.Position < stream.Length - 1)
                        {
                            TemplatePDFInfo templatePDFInfo = (TemplatePDFInfo)binaryFormatter.Deserialize(stream);

                            // Object.Equals compares the paths as exact, case-sensitive strings;
                            // every record with that path is replaced or dropped, and the
                            // replacement is added once per such record.
                            if (Object.Equals(templatePDFInfo.TemplateFileName, templateFilename))
                            {
                                if (!delete)
                                {
                                    Trace.WriteLine("Replace");
                                    infoList.Add(newTemplatePDFInfo);
                                    updateDone = true;
                                }
                            }
                            else
                            {
                                infoList.Add(templatePDFInfo);
                            }
                        }

                        // Appends only when nothing was replaced and this is not a delete.
                        if (!updateDone && !delete)
                        {
                            Trace.WriteLine("Append");
                            infoList.Add(newTemplatePDFInfo);
                        }

                    }
                    catch (SerializationException)
                    {
                        // An unreadable index is rebuilt synchronously; the requested change is
                        // not applied separately because the rebuild rescans the folder.
                        stream.Close();
                        //index may be corrupt (serialization game: the type of the object restored may specific that of one 
                        //of the older libraries and the binaryFormatter.Deserialize(stream) fails with SerializationException)
                        RebuildIndex();
                        return;
                    }
                    catch (Exception exc)
                    {
                        Trace.WriteLine(exc.ToString());
                    }
                    finally
                    {
                        stream.Close();
                    }

                    // FileMode.Create truncates the file and every kept record is written back in
                    // its original order.
                    stream = new FileStream(m_indexFilename, FileMode.Create, FileAccess.Write, FileShare.Read);
                    try
                    {
                        foreach (TemplatePDFInfo templatePDFInfo in infoList)
                        {
                            binaryFormatter.Serialize(stream, templatePDFInfo);
                        }
                    }
                    catch (Exception exc)
                    {
                        Trace.WriteLine(exc.ToString());
                    }
                    finally
                    {
                        stream.Close();
                    }
                }
            }
            catch (Exception exc)
            {
                Trace.WriteLine(exc.ToString());
            }
        }

        #endregion


        #region Retrieving Index Contents

        /// <summary>
        /// Retrieves all templates info cached in the index file
        /// </summary>
        /// <returns></returns>
        public List<TemplatePDFInfo> GetAllTemplatesIndexedInfo()
        {
            // Unlike Enumerate, this does not build a missing index, so opening the file throws
            // when it is absent.
            List<TemplatePDFInfo> templatesInfoList = new List<TemplatePDFInfo>();
            Stream stream = new FileStream(m_indexFilename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

            try
            {
                while (stream.Position < stream.Length - 1) {
                    templatesInfoList.Add((TemplatePDFInfo)binaryFormatter.Deserialize(stream));
                }
            }
            catch (SerializationException)
            {
                // On a record that cannot be deserialized the file is rebuilt synchronously and
                // the records read before the failure are returned.
                stream.Close();
                //index may be corrupt (serialization game: the type of the object restored may specific that of one 
                //of the older libraries and the binaryFormatter.Deserialize(stream) fails with SerializationException)
                RebuildIndex();
                return templatesInfoList;
            }
            finally
            {
                if(stream!=null) { stream.Close(); }
            }

            return templatesInfoList;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Standard dispose pattern; SuppressFinalize is called although this class defines no
        /// finalizer.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposing the watcher first stops new events from starting updates.
                if (m_fileSystemWatcher != null)
                {
                    m_fileSystemWatcher.Dispose();
                }
                // Waits for a running init, which may be in the middle of a rebuild, so Dispose
                // can block for the length of that build.
                if ( (m_buildThread != null) && m_buildThread.IsAlive )
                {
                    m_buildThread.Join();
                }
            }
        }

        #endregion


 
    }

}
