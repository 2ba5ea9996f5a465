using System;
using System.Collections.Generic;
using System.Collections;
using DocuSign.BraroRia.Common.DocuSignApi;
using DocuSign.BraroRia.Common.Properties;
using DocuSign.BraroRia.Common.FormFields;

namespace DocuSign.BraroRia.Common
{
	/// <summary>
	/// Represents a collection of tabs for a recipient or an envelope.
	/// If a recipient is the parent, the new tabs should be assigned that Recipient 
	/// No promises here...but adding tabs w/o a recipient seems like it might be supported at some point.
	/// </summary>
	public class TabCollection : IEnumerable<Tab>
	{
		#region Private member variables...

		private object m_parent;
		private List<Tab> m_items = new List<Tab>();
		private bool m_generatesDirtyEvents = true;

		#endregion

		#region Constructor...

		/// <summary>
		/// Environment is also acceptable as the parent as tabs might, in the future, be overlaid on the envelope, not on the recipients
		/// </summary>
		/// <param name="parent"></param>
		public TabCollection(object parent)
		{
			m_parent = parent;
		}

		#endregion

		#region Public properties and methods of the tab collection...

		public object Parent
		{
			get { return m_parent; }
		}

		#region IEnumerable<Tab> Members

		public IEnumerator<Tab> GetEnumerator()
		{
            if (m_items != null && m_items.Count > 0)
            {
                foreach (Tab tab in m_items)
                {
                    yield return tab;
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

		public Tab this[int index]
		{
			get { return m_items[index]; }
		}

		/// <summary>
		/// Just a helper function.
		/// </summary>
		/// <param name="recipientId"></param>
		/// <returns>A new collection with no level of parentage that is not tied in anyway to the original collection</returns>
		public TabCollection SelectTabsForRecipient(Guid recipientId)
		{
			// The result keeps this collection's parent. Add therefore still reassigns RecipientId
			// and Parent when that parent is a recipient.
			TabCollection result = new TabCollection(this.Parent);
			// Dirty events are suppressed while the copy is filled, so building a selection never
			// marks the owning file as changed.
			result.SuppressDirtyEvents = true;
			foreach (Tab tab in m_items)
			{
				if (tab.RecipientId == recipientId)
				{
					result.Add(tab);
				}
			}
			result.SuppressDirtyEvents = false;
			return result;
		}

		/// <summary>
		/// Just a helper function.
		/// </summary>
		/// <param name="documentId"></param>
		/// <returns>A new collection with no level of parentage that is not tied in anyway to the original collection</returns>
		public TabCollection SelectTabsForDocument(Guid documentId)
		{
			TabCollection result = new TabCollection(this.Parent);
            result.SuppressDirtyEvents = true;
            foreach (Tab tab in m_items)
            {
                if (tab.Document != null)
                {
                    if (tab.Document.Id == documentId)
                    {
                        result.Add(tab);
                    }
                }
            }
            result.SuppressDirtyEvents = false;
            return result;
        }

        /// <summary>
        /// Just a helper function.
        /// </summary>
        /// <param name="documentId"></param>
        /// <returns>True if the specified DocumentId is used by any Tab in this TabCollection, otherwise false.</returns>
        public bool ContainsTabsForDocument(Guid documentId)
        {
            foreach (Tab tab in m_items)
            {
                if (tab.Document != null)
                {
                    if (tab.Document.Id == documentId)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

		/// <summary>
		/// Item.RecipientId should be assigned before calling.
		/// </summary>
		/// <param name="item"></param>
		public void Add(Tab item)
		{
			// The tab takes the collection's suppression flag only while its recipient fields are
			// set, and then always generates dirty events again.
			item.SuppressDirtyEvents = this.SuppressDirtyEvents;
			//If the parent is a recipient, assign the recipientId for each item
			if (this.Parent != null && this.Parent is Recipient)
			{
				Recipient r = this.Parent as Recipient;
				item.RecipientId = r.Id;
                item.Parent = r;
			}
			item.SuppressDirtyEvents = false;
			m_items.Add(item);
			SetDirty();
		}

		public void AddRange(TabCollection items)
		{
			foreach (Tab tab in items)
			{
				Add(tab);
			}
			SetDirty();
		}

		public void Remove(Tab item)
		{
			m_items.Remove(item);
			SetDirty();
		}
        
        public void Remove(Guid tabId)
        {
            for (int i=0; i < m_items.Count;i++)
            {
                if (m_items[i].Id == tabId)
                {
                    // Only the first tab with a matching Id is removed. SetDirty runs even when
                    // nothing matched.
                    this.m_items.Remove(this.m_items[i]);
                    break;
                }
            }
            SetDirty();
        }

		public void RemoveAt(int index)
		{
			// Remove already calls SetDirty, so a second event is raised. An index out of range
			// throws before anything changes.
			Remove(m_items[index]);
			SetDirty();
		}

        /// <summary>
        /// Will remove all the tabs that are grouped along with this tab expect this tab. It will return the collection of tabs that are removed.
        /// </summary>
        public List<Tab> RemoveOtherAnchoredTabsFromGroup(Tab rootTab)
        {
            List<Tab> otherGroupedTabs = new List<Tab>();
            foreach (Tab tab in m_items)
            {
                // A group is limited to one recipient. Tabs of other recipients that share the
                // group Id are left alone.
                if (tab.Anchored && tab.AnchorTabGroupId == rootTab.AnchorTabGroupId && tab.Id != rootTab.Id && tab.RecipientId == rootTab.RecipientId)
                {
                    otherGroupedTabs.Add(tab);
                }
            }

            // Tabs are removed in a second pass because m_items cannot change while it is being
            // enumerated.
            foreach (Tab tab in otherGroupedTabs)
            {
                m_items.Remove(tab);
            }

            SetDirty();
            return otherGroupedTabs;
        }

        public void FlattenAnchoredTabsToNormal(Tab rootTab)
        {
            foreach (Tab tab in m_items)
            {
                if (tab.Anchored && tab.AnchorTabGroupId == rootTab.AnchorTabGroupId && tab.Id != rootTab.Id && tab.RecipientId == rootTab.RecipientId)
                {
                    tab.Anchored = false;
                }
            }
        }

        /// <summary>
        /// Unlike the group methods above, this count ignores the recipient and includes the root
        /// tab itself.
        /// </summary>
        public int CountGroupedTabs(Guid anchoredGroupId)
        {
            int count = 0;
            foreach (Tab tab in m_items)
            {
                if (tab.Anchored && tab.AnchorTabGroupId == anchoredGroupId)
                {
                    count++;
                }
            }
            return count;
        }

		public void Clear()
		{
			m_items.Clear();
			SetDirty();
		}

		public void RemoveTabsOnDeletedDocumentPage(Document document, int deletedPageNumber)
		{
			List<Tab> itemsToRemove = new List<Tab>();
			foreach (Tab tab in m_items)
			{
				// Every tab must have a Document here; a tab with a null Document throws. No dirty
				// event is raised.
				if (tab.Document.Id == document.Id)
				{
					if (tab.PageNumber == deletedPageNumber)
					{
						itemsToRemove.Add(tab);
					}
					//Adjust the page numbers for all tabs on following pages.
					else if (tab.PageNumber > deletedPageNumber)
					{
						// Later pages shift down by one. For example, when page 2 is deleted, tabs
						// on page 5 move to page 4.
						tab.PageNumber = tab.PageNumber - 1;
					}
				}
			}
			foreach (Tab tab in itemsToRemove)
			{
				m_items.Remove(tab);
			}
		}

        public void AutoPopulateFormFieldsWithSameLabelAndType(Tab formFieldRootTab)
        {
            foreach (Tab tab in m_items)
            {
                //Make sure the tab is of the same type and has the same label, but is not the same tab we are updating from.
                if (tab.IsFormFieldTab 
                    && formFieldRootTab.CustomTabType == tab.CustomTabType
                    && formFieldRootTab.Label.Equals(tab.Label)
                    && formFieldRootTab.Id != tab.Id)
                {

                    //If we actually expanded the tab to fit user's data, do the same to the rest of those type/label pairings.
                    tab.Value = formFieldRootTab.Value;

                    //We want to update the length of the field before AdjustToFitInsideDocument() so we don't have to adjust
                    //the data in AdjustToFitInsideDocument() as well and can adjust the length of the box as desired.
                    //Also make sure to check for Label and Optional tab type -- we don't expand those automatically so to the same
                    //here.
                    if (!tab.Locked 
                        && !tab.FormFieldProperties.DisableAutoSize
                        && tab.FormFieldProperties.Length < tab.Value.Length)
                    {
                        // The field only ever grows to the data's character count. A longer field
                        // is never shrunk.
                        tab.FormFieldProperties.Length = tab.Value.Length;
                        tab.FormFieldProperties.AdjustToFitInsideDocument();
                    }

                    // The auto-size setting is copied after the resize, so a copy that was already
                    // disabled is not grown.
                    tab.FormFieldProperties.DisableAutoSize = formFieldRootTab.FormFieldProperties.DisableAutoSize;
                }
            }
        }
		#region For presentation only...

		/// <summary>
		/// How many Tab objects have been placed in this collection?
		/// </summary>
		public int Count
		{
			get { return m_items.Count; }
		}

		#endregion

		#region For testing only...

		public bool Contains(Tab tab)
		{
			return m_items.Contains(tab);
		}

		#endregion

		public bool ContainsDuplicateAnchoredTab(Tab tab)
		{
			foreach (Tab t in this)
			{
				if (t.IsDuplicateAnchoredTab(tab))
				{
					return true;
				}
			}
			return false;
		}

		public bool ContainsSigningTab
		{
			get
			{
				bool result = false;

				foreach(Tab tab in this)
				{
					if(tab.IsSigningTab)
					{
						result = true;
						break;
					}
				}

				return result;
			}
		}

		public bool ContainsNonSigningTab
		{
			get
			{
				bool result = false;

				foreach(Tab tab in this)
				{
					if(!tab.IsSigningTab)
					{
						result = true;
						break;
					}
				}

				return result;
			}
		}

		public List<Tab> GetTabsByName(string tabName)
		{
			List<Tab> result = new List<Tab>();

			foreach (Tab tab in this)
			{
				if (string.Equals(tab.Name, tabName))
				{
					result.Add(tab);
				}
			}

            return result;
        }
        #endregion

        #region Private methods...

        private void SetDirty()
		{
            // A dirty event reaches a file parent directly, or a recipient's parent. Any other
            // parent, including null, gets nothing.
            if (m_generatesDirtyEvents)
			{
                if (this.Parent is DocuSignFile)
                {
                    (this.Parent as DocuSignFile).SetDirty(this);
                }
                else if (this.Parent is Recipient)
                {
                    (this.Parent as Recipient).Parent.SetDirty(this);
                }
            }
		}

		/// <summary>
		/// For CC Attachments in Send Form only.
		/// </summary>
		public bool SuppressDirtyEvents
		{
			get
			{
                return !m_generatesDirtyEvents;
			}
			set
			{
                m_generatesDirtyEvents = !value;
			}
		}

		private class TabAnchoredComparer : IComparer<Tab>
		{
			public int Compare(Tab x, Tab y)
			{
				// Tab is anchored.
				if (!x.Anchored && y.Anchored)
				{
					return 1;
				}

				// Tab is not anchored.
				return x.Anchored && !y.Anchored ? - 1 : 0;
			}
		}

		public void SortByAnchoredForTemplate()
		{
			m_items.Sort(new TabAnchoredComparer());
		}

		#endregion
	}

	/// <summary>
	/// For Tab Overlay
	/// </summary>
	public class TabOverlayCollection : IEnumerable<Template>
	{
		#region Private member variables...

		private Envelope m_parent;
		private Dictionary<Guid, Template> m_items = new Dictionary<Guid, Template>();

		#endregion

		#region Constructor...

		/// <summary>
		/// Environment is also acceptable as the parent as tabs might, in the future, be overlaid on the envelope, not on the recipients
		/// </summary>
		/// <param name="parent"></param>
		public TabOverlayCollection(Envelope parent)
		{
			m_parent = parent;
		}

		#endregion

		#region Public properties and methods of the tab collection...

		public Envelope Parent
		{
			get { return m_parent; }
		}

		/// <summary>
		/// Will return the template linked to that document or null if none exist
		/// </summary>
		public Template this[Document document]
		{
			get
			{
				foreach (Template template in m_items.Values)
				{
					// Matches by reference only, while Remove(Document) also matches by Id, so a
					// copy of the document finds nothing here.
					if(ReferenceEquals(template.Document, document))
					{
						return template;
					}
				}
				return null;
			}
		}

		#region IEnumerable<Template> Members

		public IEnumerator<Template> GetEnumerator()
		{
            if (m_items != null && m_items.Count > 0)
            {
                foreach (Template template in m_items.Values)
                {
                    yield return template;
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
		/// <summary>
		/// Links the template to the document, replacing any template already linked to it.
		/// </summary>
		/// <param name="item"></param>
		public void Add(Template item, Document document, bool autoSequence)
		{
            // Any template already linked to this document is dropped first, so the Add into the
            // dictionary below can only fail on a template Id already linked to another document.
            Remove(document);
		    
            //Shift the sequenceID of all other documents to make room for this template if it contains attachments (i.e., outside pages)
		    if (autoSequence)
		    {
		        int attachmentsToIncludeCount = item.Documents.SignerAttachmentsCount;
		        if (attachmentsToIncludeCount > 0)
		        {
		            //Shift the front end documents first
		            foreach (Document d in Parent.GetAllEnvelopeAndTemplateDocuments())
		            {
		                // Every document after the target moves up by the number of attachments.
		                // For example, with 3 attachments, document 4 becomes 7 when the target is
		                // 2.
		                if (d.SequentialId > document.SequentialId)
		                {
		                    d.SequentialId += attachmentsToIncludeCount;
		                }
		            }
		            //Now, by the same count, shift the attachments in the template
                    int lastDocId = document.SequentialId;
		            
                    // The template's documents then take the freed numbers in sorted order,
                    // starting at the target's own number.
                    foreach (Document d in item.GetDocumentsSorted())
		            {
		                d.SequentialId = lastDocId;
		                ++lastDocId;
		            }
		            //The front end document shifted to the attachments, so we need to fill that void in the front end list
		            document.SequentialId = item.Document.SequentialId;
		        }
		    }

			item.ParentEnvelope = Parent;
			item.Document = document;
            foreach (Recipient recipient in item.Recipients)
            {
                foreach (Tab tab in recipient.Tabs)
                {
                    // This must run before item.Document is replaced. That check compares against
                    // item.Document after the reassignment above, so only tabs whose document Id
                    // already equals the new document's Id are moved.
                    if(tab.Document.Id == item.Document.Id)
                    {
                        tab.Document = document;
                    }
                }
            }
			m_items.Add(item.Id, item);
			Parent.SetDirty(this);
		}

		public void Remove(Template item)
		{
			m_items.Remove(item.Id);
			Parent.SetDirty(this);
		}

		public void Remove(Document document)
		{
			List<Template> templatesToRemove = new List<Template>();

			foreach (Template template in m_items.Values)
			{
				// This must run before item.Document is replaced. Templates are compared by
				// reference or Id, and a template with a null Document throws.
				if (ReferenceEquals(template.Document, document) || template.Document.Id == document.Id)
				{
					templatesToRemove.Add(template);
				}
			}
			foreach (Template template in templatesToRemove)
			{
				m_items.Remove(template.Id);
			}
			Parent.SetDirty(this);
		}

		public void Clear()
		{
			// Unlike Remove, Clear does not mark the envelope dirty.
			m_items.Clear();
		}

		public void DumpContents()
		{
			foreach (Template template in m_items.Values)
			{
				template.DumpRecipientsAndTabs();
			}
		}
        #region For testing only...

        /// <summary>
		/// How many Tab objects have been placed in this collection?
		/// </summary>
		public int Count
		{
			get { return m_items.Count; }
		}

		#endregion
		#endregion
	}
}
