/*
 * Holds an envelope's tag-only templates keyed by each template's Id Guid. Add attaches a template
 * to the owning envelope and can number its documents after the envelope's highest document id.
 * Add, Clear and a successful Remove report the change through the envelope's SetDirty. Lookup
 * goes by template Id or by scanning all documents for a document Id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DocuSign.BraroRia.Common
{
    // A collection of Templates/Pre-Tagged Documents i.e. tag-only documents
    // Use a particular ID to index them
    public class PreTaggedDocumentCollection : IEnumerable<Template>
    {
        /// <summary>
        /// Owning envelope, used for numbering and change notification; Add and Clear dereference
        /// it, so a null parent makes them throw.
        /// </summary>
        private Envelope m_parent;
        private Dictionary<Guid, Template> m_items = new Dictionary<Guid,Template>();

        #region Property And Constructor
        public PreTaggedDocumentCollection(Envelope parent)
        {
            m_parent = parent;
        }

        public Envelope Parent
        {
            get
            {
                return m_parent;
            }
        }
        #endregion

        #region IEnumerable<Template> Members

        public IEnumerator<Template> GetEnumerator()
        {
            if (m_items != null && m_items.Count > 0)
            {
                foreach (Template item in m_items.Values)
                {
                    yield return item;
                }
            }
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region Modifications
        public void Add(Template item, bool autoSequence)
        {
            item.ParentEnvelope = Parent;

            if (autoSequence == true)
            {
                // Auto sequencing
                int seqId = m_parent.GetMaxDocumentId() + 1;
                // Numbering continues in list order: if GetMaxDocumentId returns 4 and the
                // template has three documents, they get 5, 6 and 7.
                foreach (Document doc in item.Documents)
                {
                    doc.SequentialId = seqId;
                    seqId++;
                }
            }
            // A duplicate template Id makes Dictionary.Add throw here, after the parent and ids
            // were set and before SetDirty runs.
            m_items.Add(item.Id, item);
            m_parent.SetDirty(this);
        }

        public Template this[Guid key]
        {
            get
            {
                // A missing key throws KeyNotFoundException; ContainsKey can check first.
                return m_items[key];
            }
        }

        /// <summary>
        /// Search for a template given one of its document IDs.
        /// If not found, return null.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public Template GetByDocumentId(Guid key)
        {
            Template item = null;
            foreach (Template t in m_items.Values)
            {
                foreach (Document d in t.Documents)
                {
                    if (d != null)
                    {
                        if (d.Id == key)
                        {
                            item = t;
                            // The break leaves only the document loop, so the scan continues
                            // through later templates and the last match found is returned.
                            break;
                        }
                    }
                }
            }

            return item;
        }

        public bool ContainsKey(Guid key)
        {
            return m_items.ContainsKey(key);
        }

        public bool Remove(Guid key)
        {
            // Like Add, Remove and Clear mark the parent dirty.
            bool removed = m_items.Remove(key);
            if (removed)
            {
                m_parent.SetDirty(this);
            }
            return removed;

        }

        public void Clear()
        {

            m_items.Clear();
            // Marks the parent dirty even when the collection was already empty.
            m_parent.SetDirty(this);
        }

        public int Count
        {
            get
            {
                return m_items.Count;
            }
        }
        #endregion
    }
}
