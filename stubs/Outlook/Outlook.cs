// Stand-in for Microsoft.Office.Interop.Outlook (the Outlook object model), the members that
// ImportOutlookContactsDialog calls. Outlook is a host program these machines lack: the contacts folder is
// an XML file named by the environment variable BRARORIA_OUTLOOK_CONTACTS, one element per contact with
// the ContactItem property names as attributes, e.g.
//     <Contacts><Contact FirstName="Ann" LastName="Lee" Email1Address="ann@example.com" CompanyName="Lee Ltd" /></Contacts>
// Without that variable Outlook counts as not installed: creating the Application fails as COM does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultFolders
    {
        olFolderContacts = 10
    }

    public class Application
    {
        internal const string ContactsFileVariable = "BRARORIA_OUTLOOK_CONTACTS";
        private readonly string m_contactsFile;

        public Application()
        {
            m_contactsFile = Environment.GetEnvironmentVariable(ContactsFileVariable);
            if (string.IsNullOrEmpty(m_contactsFile))
                throw new COMException("Retrieving the COM class factory for the Outlook application failed: class not registered.", unchecked((int)0x80040154));
        }

        public NameSpace GetNamespace(string type)
        {
            return new NameSpace(m_contactsFile);
        }
    }

    public class NameSpace
    {
        private readonly string m_contactsFile;

        internal NameSpace(string contactsFile)
        {
            m_contactsFile = contactsFile;
        }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders folderType)
        {
            return new MAPIFolder(m_contactsFile);
        }
    }

    public class MAPIFolder
    {
        private readonly string m_file;

        internal MAPIFolder(string file)
        {
            m_file = file;
        }

        /// <summary>The folder's contacts, read from the file; a file that cannot be read fails as COM does.</summary>
        public Items Items
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                try
                {
                    doc.Load(m_file);
                }
                catch (Exception ex)
                {
                    throw new COMException("The contacts folder could not be read: " + ex.Message, unchecked((int)0x80070005));
                }
                List<ContactItem> items = new List<ContactItem>();
                foreach (XmlElement e in doc.DocumentElement.SelectNodes("Contact"))
                {
                    items.Add(new ContactItem
                    {
                        FirstName = e.GetAttribute("FirstName"),
                        MiddleName = e.GetAttribute("MiddleName"),
                        LastName = e.GetAttribute("LastName"),
                        Title = e.GetAttribute("Title"),
                        Suffix = e.GetAttribute("Suffix"),
                        JobTitle = e.GetAttribute("JobTitle"),
                        CompanyName = e.GetAttribute("CompanyName"),
                        Email1Address = e.GetAttribute("Email1Address"),
                        Body = e.GetAttribute("Body")
                    });
                }
                return new Items(items);
            }
        }
    }

    public class Items : IEnumerable
    {
        private readonly List<ContactItem> m_items;

        internal Items(List<ContactItem> items)
        {
            m_items = items;
        }

        public int Count
        {
            get { return m_items.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return m_items.GetEnumerator();
        }
    }

    public class ContactItem
    {
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string Title { get; set; }
        public string Suffix { get; set; }
        public string JobTitle { get; set; }
        public string CompanyName { get; set; }
        public string Email1Address { get; set; }
        public string Body { get; set; }
    }
}
