/*
 * Stores the documents of one DocuSignFile in a dictionary keyed by each Document's Guid Id, and
 * marks the file dirty when documents are added, removed or cleared. Add with autoSequence gives a
 * new document the highest document ID of the parent Template or Envelope plus one; callers that
 * load stored documents pass false to keep their IDs. Removing a document from an envelope also
 * drops the tab overlays and tabs tied to it. Most members lock one static object, which is shared
 * by every collection instance.
 */
using System;
using System.Collections.Generic;
using DocuSign.BraroRia.Common.DocuSignApi;
using System.IO;
using DocuSign.BraroRia.Common.Properties;

namespace DocuSign.BraroRia.Common
{
    /// <summary>
    /// Allows enumeration (ForEach) of the Documents contained in a DocuSign file.
    /// </summary>
    public class DocumentCollection : IEnumerable<Document>
    {
        private DocuSignFile m_parent;
        /// <summary>
        /// Each document is keyed by the Id it had when it was added.
        /// </summary>
        private Dictionary<Guid, Document> m_items = new Dictionary<Guid, Document>();

        public DocumentCollection(DocuSignFile parent)
        {
            m_parent = parent;
        }

        public DocuSignFile Parent
        {
            get { return m_parent; }
        }

        
        #region IEnumerable<Document> Members

        public IEnumerator<Document> GetEnumerator()
        {
            // The lock is held for the whole enumeration, until it finishes or the enumerator is
            // disposed. Other threads wait on it, and changing the dictionary from inside the loop
            // throws on the next step.
            lock (m_syncObject)
            {
                if (m_items != null)
                {
                    if (m_items.Count > 0)
                    {
                        foreach (Document item in m_items.Values)
                        {
                            yield return item;
                        }
                    }
                }
            }

        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Allows setting and getting of Documents by the primary key.
        /// </summary>
        /// <param name="key">The ID of the document.  Either a Guid or the sequenctial ID, depending on the caller.</param>
        /// <returns></returns>
        public Document this[Guid key]
        {
            get {
                lock (m_syncObject)
                {
                    // Returns null for an unknown key instead of throwing.
                    return m_items.ContainsKey(key) ? m_items[key] : null;
                }
            }

            set
            {
                lock (m_syncObject)
                {
                    // Replacing an existing entry does not renumber the document or mark anything
                    // dirty. An unknown key goes to Add, which stores the value under value.Id
                    // rather than under key.
                    if (m_items.ContainsKey(key))
                        m_items[key] = value;
                    else
                        this.Add(value, true);
                }
            }
        }

        // autoSequence = false needs to be set when adding documents while loading a packge. 
        public void Add(Document item, bool autoSequence)
        {
            lock (m_syncObject)
            {
                if (autoSequence)
                {
                    // Any parent that is not a Template is treated as an Envelope. If the highest
                    // ID is 3, the new document gets 4. The SequentialId setter needs item.Parent
                    // to be set.
                    item.SequentialId = (m_parent is Template)
                        ? (m_parent as Template).GetMaxDocumentId() + 1
                        : (m_parent as Envelope).GetMaxDocumentId() + 1;
                }
                
                // Dictionary.Add throws on a duplicate Id, and in that case nothing is stored.
                m_items.Add(item.Id, item);
                m_parent.SetDirty(this);
            }
        }

        public Document Add(string name, byte[] pdfBytes, int pages)
        {
            // Returns the added document so callers have access to its Id
            // rather than finding the document and iterating to get the ID.
            Guid id = Guid.NewGuid();
            Document doc = new Document(Parent, id, name);
            // The PdfBytes and Pages setters mark Parent dirty, so Parent must be non-null.
            // Nesting the lock is allowed because a thread can re-enter a lock it already holds.
            doc.PdfBytes = pdfBytes;
            doc.Pages = pages;
            lock (m_syncObject)
            {
                Add(doc, true);
            }

            return doc;
        }
        
        public Document Add(System.IO.FileInfo file, bool usePDFTitle)
        {
            // The constructor reads the file and counts pages before the document is numbered and
            // stored.
            Document doc = new Document(Parent, Guid.NewGuid(), file, usePDFTitle);
            lock (m_syncObject)
            {
                Add(doc, true);
            }

            return doc;
        }
       
        public void Remove(Guid key)
        {
            lock (m_syncObject)
            {
                // An unknown key throws KeyNotFoundException from the dictionary indexer before
                // any removal happens.
                Remove(m_items[key]);
            }
        }
        
        public void Remove(Document item)
        {
            lock (m_syncObject)
            {
                if (Parent is Envelope)
                {
                    Envelope envelope = Parent as Envelope;

                    // remove associated tabs from envelope
                    List<Template> removeTabTemplates = new List<Template>();
                    // Matching overlays are collected first and removed afterwards, so TabOverlays
                    // is not changed while it is being enumerated.
                    foreach (Template tabTemplate in envelope.TabOverlays)
                    {
                        if (tabTemplate.Document == item)
                        {
                            removeTabTemplates.Add(tabTemplate);
                        }
                    }
                    foreach (Template tabTemplate in removeTabTemplates)
                    {
                        envelope.TabOverlays.Remove(tabTemplate);
                    }                    

                    // iterate backward to preserve order
                    for (int i = envelope.Tabs.Count - 1; i > -1; i--)
                    {
                        if (envelope.Tabs[i].Document == item)
                            envelope.Tabs.RemoveAt(i);
                    }
                }

                // Removal uses the document's current Id, which must still equal the key it was
                // added under.
                m_items.Remove(item.Id);                
            }

            m_parent.SetDirty(this);
        }
        
        public bool ContainsKey(Guid key)
        {
            lock (m_syncObject)
            {
                return m_items.ContainsKey(key);
            }
        }

        public void Clear()
        {
            lock (m_syncObject)
            {
                // Unlike Remove, Clear leaves the envelope's tabs and overlays untouched.
                m_items.Clear();
            }
            m_parent.SetDirty(this);
        }

        public int Count
        {
            get
            {
                lock (m_syncObject)
                {
                    return m_items.Count;
                }
            }
        }

        public Document GetDocumentBySequentialId(int sequentialId)
        {
            // This does not take the lock and returns the first match. Documents with non-numeric
            // IDs report -1, so asking for -1 can find them.
            foreach (Document doc in m_items.Values)
            {
                if (doc.SequentialId == sequentialId)
                {
                    return doc;
                }
            }

            // Throws ArgumentException, with the resource message formatted around the number,
            // when no document has that ID.
            throw new ArgumentException(String.Format(Resources.Exception_NoSuchDocumentSeqNo, sequentialId));
        }

        public int TotalPages
        {
            get
            {
                int retval = 0;
                foreach (Document doc in m_items.Values)
                {
                    // Sums the stored page counts without reading any PDF bytes, so
                    // signer-supplied documents add the 1 page they were given.
                    retval += doc.Pages;
                }

                return retval;
            }
        }

        public int SignerAttachmentsCount
        {
            get
            {
                int retval = 0;
                foreach (Document doc in m_items.Values)
                {
                    // Counts only documents whose SuppliedBySigner flag is set.
                    retval += doc.SuppliedBySigner ? 1 : 0;
                }

                return retval;
            }
            
        }

        #region Member Data

        /// <summary>
        /// Static, so every collection instance shares this one lock, and an enumeration in one
        /// collection blocks adds and removes in any other on other threads.
        /// </summary>
        private static Object m_syncObject = new Object();

        #endregion

    }
}
