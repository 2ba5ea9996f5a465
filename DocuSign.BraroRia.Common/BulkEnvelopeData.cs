using System;
using System.Collections;
using System.Collections.Generic;
using DocuSign.BraroRia.Common.Properties;

namespace DocuSign.BraroRia.Common
{
    /// <summary>
    /// The bulk recipients of one envelope of a bulk CSV file, by bulk recipient number. One number can
    /// hold several recipients at different routing orders (recursive bulk recipients).
    /// </summary>
    public class BulkEnvelopeData
    {
        private int m_envelopeNumber;
        private SortedList<int, List<Recipient.OneNameEmailBulk>> m_recipients = new SortedList<int, List<Recipient.OneNameEmailBulk>>();

        public BulkEnvelopeData(int envelopeNumber)
        {
            m_envelopeNumber = envelopeNumber;
        }

        public int EnvelopeNumber
        {
            get { return m_envelopeNumber; }
        }

        /// <summary>
        /// Adds a recipient of the envelope under its bulk recipient number. A number repeated at the same
        /// routing order, and a subject, message or envelope field that differs from the envelope's other
        /// rows, are errors of the file.
        /// </summary>
        public void Add(Recipient.OneNameEmailBulk recipient, ushort bulkRecipientNumber)
        {
            foreach (Recipient.OneNameEmailBulk other in AllBulkRecipients)
            {
                if (!string.Equals(other.BulkSubject ?? "", recipient.BulkSubject ?? "") || !string.Equals(other.BulkMessage ?? "", recipient.BulkMessage ?? ""))
                {
                    throw new BulkRecipientFileException(Resources.BulkFile_SubjectMessageMustBeSame);
                }
                int fields = Math.Max(Length(other.BulkEnvelopeFields), Length(recipient.BulkEnvelopeFields));
                for (int i = 0; i < fields; i++)
                {
                    if (!string.Equals(Field(other.BulkEnvelopeFields, i), Field(recipient.BulkEnvelopeFields, i)))
                    {
                        throw new BulkRecipientFileException(string.Format(Resources.BulkFile_EnvelopeFieldsMustBeSame,
                            BulkRecipientFile.ColumnNames[(int)BulkRecipientFile.ColumnTypes.EnvelopeField] + (i + 1)));
                    }
                }
            }

            List<Recipient.OneNameEmailBulk> list;
            if (!m_recipients.TryGetValue(bulkRecipientNumber, out list))
            {
                list = new List<Recipient.OneNameEmailBulk>();
                m_recipients.Add(bulkRecipientNumber, list);
            }
            foreach (Recipient.OneNameEmailBulk other in list)
            {
                if (other.RoutingOrder == recipient.RoutingOrder)
                {
                    throw new BulkRecipientFileException(string.Format(Resources.BulkFile_DuplicateBulkRecipientInEnvelope,
                        Recipient.GetBulkRecipientRoleName(bulkRecipientNumber), m_envelopeNumber));
                }
            }
            list.Add(recipient);
        }

        /// <summary>
        /// The recipient for this number at this routing order, or the one listed for any routing order; null
        /// when the envelope has none.
        /// </summary>
        public Recipient.OneNameEmailBulk GetBulkRecipient(ushort bulkRecipientNumber, ushort routingOrder)
        {
            foreach (Recipient.OneNameEmailBulk recipient in GetBulkRecipients(bulkRecipientNumber))
            {
                if (recipient.RoutingOrder == routingOrder || recipient.RoutingOrder == Recipient.OneNameEmailSignerNameRoutingOrder.ANY_ROUTING_ORDER)
                {
                    return recipient;
                }
            }
            return null;
        }

        public List<Recipient.OneNameEmailBulk> GetBulkRecipients(int bulkRecipientNumber)
        {
            List<Recipient.OneNameEmailBulk> list;
            return m_recipients.TryGetValue(bulkRecipientNumber, out list) ? list : new List<Recipient.OneNameEmailBulk>();
        }

        public IList<int> BulkRecipientNumbers
        {
            get { return m_recipients.Keys; }
        }

        public List<Recipient.OneNameEmailBulk> AllBulkRecipients
        {
            get
            {
                List<Recipient.OneNameEmailBulk> all = new List<Recipient.OneNameEmailBulk>();
                foreach (List<Recipient.OneNameEmailBulk> list in m_recipients.Values)
                {
                    all.AddRange(list);
                }
                return all;
            }
        }

        internal bool ContainsRecursiveBulkRecipients
        {
            get
            {
                foreach (List<Recipient.OneNameEmailBulk> list in m_recipients.Values)
                {
                    if (list.Count > 1)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        private static int Length(string[] fields)
        {
            return fields == null ? 0 : fields.Length;
        }

        private static string Field(string[] fields, int index)
        {
            return fields == null || index >= fields.Length ? "" : (fields[index] ?? "");
        }
    }

    /// <summary>
    /// The envelopes of a bulk CSV file, in the order of their first row.
    /// </summary>
    public class BulkEnvelopesDataCollection : IEnumerable<BulkEnvelopeData>
    {
        private List<BulkEnvelopeData> m_items = new List<BulkEnvelopeData>();

        public IEnumerator<BulkEnvelopeData> GetEnumerator()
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

        public BulkEnvelopeData this[int index]
        {
            get { return m_items[index]; }
        }

        public void Add(BulkEnvelopeData item)
        {
            m_items.Add(item);
        }

        public void Clear()
        {
            m_items.Clear();
        }

        public bool ContainsEnvelopeWithNumber(int envelopeNumber)
        {
            return GetEnvelopeWithNumber(envelopeNumber) != null;
        }

        public BulkEnvelopeData GetEnvelopeWithNumber(int envelopeNumber)
        {
            return m_items.Find(delegate(BulkEnvelopeData d) { return d.EnvelopeNumber == envelopeNumber; });
        }

        /// <summary>
        /// Number of recipients in an envelope -> number of envelopes with that many recipients.
        /// </summary>
        public Dictionary<int, int> GetEnvelopeSummary()
        {
            Dictionary<int, int> summary = new Dictionary<int, int>();
            foreach (BulkEnvelopeData data in m_items)
            {
                int recipients = data.AllBulkRecipients.Count;
                int envelopes;
                summary.TryGetValue(recipients, out envelopes);
                summary[recipients] = envelopes + 1;
            }
            return summary;
        }

        /// <summary>
        /// The bulk recipient numbers used in any envelope, in ascending order.
        /// </summary>
        public List<int> BulkRecipientNumbers
        {
            get
            {
                List<int> numbers = new List<int>();
                foreach (BulkEnvelopeData data in m_items)
                {
                    foreach (int number in data.BulkRecipientNumbers)
                    {
                        if (!numbers.Contains(number))
                        {
                            numbers.Add(number);
                        }
                    }
                }
                numbers.Sort();
                return numbers;
            }
        }

        public List<Recipient.OneNameEmailBulk> AllBulkRecipients
        {
            get
            {
                List<Recipient.OneNameEmailBulk> all = new List<Recipient.OneNameEmailBulk>();
                foreach (BulkEnvelopeData data in m_items)
                {
                    all.AddRange(data.AllBulkRecipients);
                }
                return all;
            }
        }

        /// <summary>
        /// True when some envelope lists one bulk recipient number at several routing orders.
        /// </summary>
        public bool ContainsRecursiveBulkRecipients
        {
            get { return m_items.Exists(delegate(BulkEnvelopeData d) { return d.ContainsRecursiveBulkRecipients; }); }
        }

        /// <summary>
        /// Gives the bulk recipients the corrected names (keyed by name and email). Two recipients of one
        /// envelope that end up with the same name, email and routing order are an error.
        /// </summary>
        public void CorrectBulkRecipients(IDictionary<Recipient.OneNameEmail, string> corrections)
        {
            foreach (BulkEnvelopeData data in m_items)
            {
                List<Recipient.OneNameEmailBulk> recipients = data.AllBulkRecipients;
                foreach (Recipient.OneNameEmailBulk recipient in recipients)
                {
                    Recipient.OneNameEmail key = new Recipient.OneNameEmail(recipient.Name, recipient.Email);
                    if (corrections.ContainsKey(key))
                    {
                        recipient.Name = corrections[key];
                    }
                }
                for (int i = 0; i < recipients.Count; i++)
                {
                    for (int j = i + 1; j < recipients.Count; j++)
                    {
                        if (recipients[i].Equals(recipients[j]))
                        {
                            throw new BulkRecipientFileException(Resources.BulkEnvelopesDataCollection_DuplicateBulkRecipientsNotAllowed);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The number of envelopes that have a recipient for this bulk recipient (its number and routing order).
        /// </summary>
        public int GetNumberBulkRecipientEnvelopes(Recipient recipient)
        {
            int count = 0;
            foreach (BulkEnvelopeData data in m_items)
            {
                if (data.GetBulkRecipient((ushort)recipient.BulkRecipientNumber, recipient.RoutingOrder) != null)
                {
                    count++;
                }
            }
            return count;
        }
    }
}
