using System;
using System.Collections;
using System.Collections.Generic;
using DocuSign.BraroRia.Common.DocuSignApi;

namespace DocuSign.BraroRia.Common
{
    /// <summary>
    /// Orders recipients as the recipient list shows them: by routing order (unless switched off), then in
    /// the order they were saved (unsaved ones last), then by name.
    /// </summary>
    public class RecipientComparer : IComparer<Recipient>
    {
        private bool m_compareRoutingOrder;

        public RecipientComparer()
            : this(true)
        {
        }

        public RecipientComparer(bool compareRoutingOrder)
        {
            m_compareRoutingOrder = compareRoutingOrder;
        }

        public int Compare(Recipient x, Recipient y)
        {
            if (x == null || y == null)
            {
                return NullComparer<Recipient>(x, y);
            }
            int result = m_compareRoutingOrder ? x.RoutingOrder.CompareTo(y.RoutingOrder) : 0;
            if (result == 0)
            {
                // SequentialId is -1 until the recipient is saved.
                result = ((uint)x.SequentialId).CompareTo((uint)y.SequentialId);
            }
            if (result == 0)
            {
                result = Recipient.CompareName(x.DisplayName, y.DisplayName);
            }
            return result;
        }

        /// <summary>
        /// Null sorts before any value; two nulls are equal.
        /// </summary>
        public static int NullComparer<T>(T x, T y)
        {
            if (x == null)
            {
                return y == null ? 0 : -1;
            }
            if (y == null)
            {
                return 1;
            }
            return Comparer<T>.Default.Compare(x, y);
        }
    }

    /// <summary>
    /// The recipients of an envelope or template file, in the order they were added.
    /// Adding a recipient does not change its parent.
    /// </summary>
    public class RecipientCollection : IEnumerable<Recipient>
    {
        private DocuSignFile m_parent;
        private List<Recipient> m_items = new List<Recipient>();
        private bool m_generatesDirtyEvents = true;

        public RecipientCollection(DocuSignFile parent)
        {
            m_parent = parent;
        }

        public DocuSignFile Parent
        {
            get { return m_parent; }
        }

        public IEnumerator<Recipient> GetEnumerator()
        {
            return m_items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public int Count
        {
            get { return m_items.Count; }
        }

        /// <summary>
        /// The recipient with this Id, or null.
        /// </summary>
        public Recipient this[Guid id]
        {
            get { return m_items.Find(delegate(Recipient r) { return r.Id == id; }); }
        }

        public bool ContainsKey(Guid id)
        {
            return this[id] != null;
        }

        public void Add(Recipient item)
        {
            m_items.Add(item);
            SetDirty();
        }

        public void AddRange(IEnumerable<Recipient> items)
        {
            m_items.AddRange(items);
            SetDirty();
        }

        public void Remove(Recipient item)
        {
            m_items.Remove(item);
            SetDirty();
        }

        public void Remove(Guid id)
        {
            m_items.RemoveAll(delegate(Recipient r) { return r.Id == id; });
            SetDirty();
        }

        public void Clear()
        {
            m_items.Clear();
            SetDirty();
        }

        public bool SuppressDirtyEvents
        {
            get { return !m_generatesDirtyEvents; }
            set { m_generatesDirtyEvents = !value; }
        }

        /// <summary>
        /// A new collection with the same parent and recipients, sorted with RecipientComparer.
        /// </summary>
        public RecipientCollection GetRecipientsSorted()
        {
            List<Recipient> sorted = new List<Recipient>(m_items);
            sorted.Sort(new RecipientComparer());
            RecipientCollection result = new RecipientCollection(m_parent);
            result.SuppressDirtyEvents = true;
            result.AddRange(sorted);
            result.SuppressDirtyEvents = false;
            return result;
        }

        public List<Recipient> GetRecipientsByRoleName(string roleName)
        {
            return m_items.FindAll(delegate(Recipient r) { return string.Equals(r.RoleName, roleName); });
        }

        /// <summary>
        /// True when two recipients of this role both have a name (or both an email) and these differ.
        /// </summary>
        public bool ContainsRecipientsWithSameRoleAndDifferentNameEmails(string roleName)
        {
            List<Recipient> sameRole = GetRecipientsByRoleName(roleName);
            for (int i = 0; i < sameRole.Count; i++)
            {
                for (int j = i + 1; j < sameRole.Count; j++)
                {
                    if (!IsEqualOrNull(sameRole[i].Name, sameRole[j].Name) || !IsEqualOrNull(sameRole[i].Email, sameRole[j].Email))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The highest bulk recipient number, 0 when there is no bulk recipient.
        /// </summary>
        public int GetMaxBulkRecipientId()
        {
            int max = 0;
            foreach (Recipient r in m_items)
            {
                if (r.BulkRecipient && r.BulkRecipientNumber > max)
                {
                    max = r.BulkRecipientNumber;
                }
            }
            return max;
        }

        public bool ContainsBulkRecipientWithNumber(int bulkRecipientNumber)
        {
            return GetBulkRecipientWithNumber(bulkRecipientNumber) != null;
        }

        public Recipient GetBulkRecipientWithNumber(int bulkRecipientNumber)
        {
            return m_items.Find(delegate(Recipient r) { return r.BulkRecipient && r.BulkRecipientNumber == bulkRecipientNumber; });
        }

        public bool ContainsRecipientToMerge(string roleName, RecipientTypeCode recipientType, string email, string name, string signerName, string note, string accessCode)
        {
            return GetRecipientToMerge(roleName, recipientType, email, name, signerName, note, accessCode) != null;
        }

        /// <summary>
        /// The first non-bulk recipient of the same role and type whose other details agree wherever both have them.
        /// </summary>
        public Recipient GetRecipientToMerge(string roleName, RecipientTypeCode recipientType, string email, string name, string signerName, string note, string accessCode)
        {
            return m_items.Find(delegate(Recipient r)
            {
                return !r.BulkRecipient && string.Equals(r.RoleName, roleName, StringComparison.InvariantCultureIgnoreCase)
                    && r.RecipientType == recipientType && IsEqualOrNull(r.Email, email) && IsEqualOrNull(r.Name, name)
                    && IsEqualOrNull(r.SignerName, signerName) && IsEqualOrNull(r.Note, note) && IsEqualOrNull(r.AccessCode, accessCode);
            });
        }

        /// <summary>
        /// Merges recipients that stand for the same person (as Template.Merge does when it adds them; bulk
        /// recipients only at the same routing order): the later one's type, lower routing order, details and
        /// tabs go to the first, and the later one is removed.
        /// </summary>
        public void Collapse()
        {
            for (int i = 0; i < m_items.Count; i++)
            {
                Recipient found = m_items[i];
                for (int j = m_items.Count - 1; j > i; j--)
                {
                    Recipient r = m_items[j];
                    bool same = found.BulkRecipient
                        ? r.BulkRecipient && r.BulkRecipientNumber == found.BulkRecipientNumber && r.RoutingOrder == found.RoutingOrder
                        : !r.BulkRecipient && string.Equals(r.RoleName, found.RoleName, StringComparison.InvariantCultureIgnoreCase)
                            && r.RecipientType == found.RecipientType && IsEqualOrNull(r.Email, found.Email) && IsEqualOrNull(r.Name, found.Name)
                            && IsEqualOrNull(r.SignerName, found.SignerName) && IsEqualOrNull(r.Note, found.Note) && IsEqualOrNull(r.AccessCode, found.AccessCode);
                    if (same)
                    {
                        found.PromoteTypeTo(r);
                        if (found.RoutingOrder > r.RoutingOrder)
                        {
                            found.RoutingOrder = r.RoutingOrder;
                        }
                        found.MergeProperties(r);
                        found.Tabs.AddRange(r.Tabs);
                        m_items.RemoveAt(j);
                    }
                }
            }
            SetDirty();
        }

        /// <summary>
        /// True when the two values are equal (ignoring case) or either one is empty.
        /// </summary>
        public static bool IsEqualOrNull(string s1, string s2)
        {
            return string.IsNullOrEmpty(s1) || string.IsNullOrEmpty(s2) || string.Equals(s1, s2, StringComparison.InvariantCultureIgnoreCase);
        }

        private void SetDirty()
        {
            if (m_generatesDirtyEvents && m_parent != null)
            {
                m_parent.SetDirty(this);
            }
        }
    }
}
