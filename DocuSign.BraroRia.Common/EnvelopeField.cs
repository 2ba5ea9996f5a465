using System;
using System.Collections;
using System.Collections.Generic;
using DocuSign.BraroRia.Common.DocuSignApi;

namespace DocuSign.BraroRia.Common
{
    /// <summary>
    /// An envelope field (custom field of the envelope), kept in the service's CustomField form.
    /// </summary>
    public class EnvelopeField
    {
        private EnvelopeFieldsCollection m_parent;
        private CustomField m_customField = new CustomField();

        public EnvelopeField(EnvelopeFieldsCollection parent)
        {
            m_parent = parent;
            m_customField.Name = string.Empty;
            m_customField.Value = string.Empty;
            m_customField.ListItems = string.Empty;
            m_customField.Required = false.ToString();
            m_customField.Show = false.ToString();
        }

        /// <summary>
        /// A new field with the preferences' settings for the next field number of the collection whose
        /// name the collection does not hold yet.
        /// </summary>
        public static EnvelopeField EnvelopeFieldWithDefaults(EnvelopeFieldsCollection parent)
        {
            int number = parent.Count + 1;
            while (parent.Find(Preferences.GetEnvelopeFieldName(number)) != null)
            {
                number++;
            }
            EnvelopeField field = new EnvelopeField(parent);
            field.Name = Preferences.GetEnvelopeFieldName(number);
            field.Show = Preferences.GetEnvelopeFieldShow(number);
            field.Required = Preferences.GetEnvelopeFieldRequired(number);
            field.CustomFieldType = Preferences.GetEnvelopeFieldType(number);
            field.ListItems = Preferences.GetEnvelopeFieldListItems(number);
            return field;
        }

        public CustomField ApiCustomField
        {
            get { return m_customField; }
            set { m_customField = value; SetDirty(); }
        }

        public string Name
        {
            get { return m_customField.Name; }
            set { m_customField.Name = value; SetDirty(); }
        }

        public string Value
        {
            get { return m_customField.Value; }
            set { m_customField.Value = value; SetDirty(); }
        }

        public CustomFieldType CustomFieldType
        {
            get { return m_customField.CustomFieldType; }
            set { m_customField.CustomFieldType = value; SetDirty(); }
        }

        public string ListItems
        {
            get { return m_customField.ListItems; }
            set { m_customField.ListItems = value; SetDirty(); }
        }

        /// <summary>
        /// Kept as "true"/"false" text; anything else reads as false.
        /// </summary>
        public bool Required
        {
            get { bool b; return bool.TryParse(m_customField.Required, out b) && b; }
            set { m_customField.Required = value.ToString(); SetDirty(); }
        }

        public bool Show
        {
            get { bool b; return bool.TryParse(m_customField.Show, out b) && b; }
            set { m_customField.Show = value.ToString(); SetDirty(); }
        }

        internal EnvelopeFieldsCollection Parent
        {
            get { return m_parent; }
            set { m_parent = value; }
        }

        private void SetDirty()
        {
            if (m_parent != null)
            {
                m_parent.SetDirty(this);
            }
        }
    }

    /// <summary>
    /// The envelope fields of an envelope or template; fields are told apart by name (ignoring case).
    /// </summary>
    public class EnvelopeFieldsCollection : IEnumerable<EnvelopeField>
    {
        private DocuSignFile m_parent;
        private List<EnvelopeField> m_items = new List<EnvelopeField>();

        public EnvelopeFieldsCollection(DocuSignFile parent)
        {
            m_parent = parent;
        }

        public IEnumerator<EnvelopeField> GetEnumerator()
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

        public EnvelopeField this[int index]
        {
            get { return m_items[index]; }
        }

        /// <summary>
        /// Adds the field, or when a field of the same name exists merges it into that one: an empty value
        /// takes the other's value, list items likewise, and Required and Show are set when either has them.
        /// </summary>
        public void AddOrMerge(EnvelopeField field)
        {
            EnvelopeField existing = Find(field.Name);
            if (existing == null)
            {
                field.Parent = this;
                m_items.Add(field);
                SetDirty(this);
                return;
            }
            if (string.IsNullOrEmpty(existing.Value))
            {
                existing.Value = field.Value;
            }
            if (string.IsNullOrEmpty(existing.ListItems))
            {
                existing.ListItems = field.ListItems;
            }
            existing.Required = existing.Required || field.Required;
            existing.Show = existing.Show || field.Show;
        }

        /// <summary>
        /// Adds or merges copies of the other collection's fields; the other collection is not changed.
        /// </summary>
        public void Merge(EnvelopeFieldsCollection other)
        {
            foreach (EnvelopeField field in other)
            {
                EnvelopeField copy = new EnvelopeField(this);
                copy.Name = field.Name;
                copy.Value = field.Value;
                copy.CustomFieldType = field.CustomFieldType;
                copy.ListItems = field.ListItems;
                copy.Required = field.Required;
                copy.Show = field.Show;
                AddOrMerge(copy);
            }
        }

        internal EnvelopeField Find(string name)
        {
            return m_items.Find(delegate(EnvelopeField f) { return string.Equals(f.Name, name, StringComparison.InvariantCultureIgnoreCase); });
        }

        internal void SetDirty(object sender)
        {
            if (m_parent != null)
            {
                m_parent.SetDirty(sender);
            }
        }
    }
}
