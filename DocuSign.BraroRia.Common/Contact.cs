/*
 * Represents an address-book contact that lives both as a vCard 2.1 file on disk and as an
 * AddressBookItem on the DocuSign server. Each instance wraps one AddressBookItem. Company, Email,
 * AddressBookId and the owner and shared flags read and write that item directly, while the name
 * parts, title, note and verified flag are kept in fields. Every name setter rebuilds the item's
 * UserName, so the server copy tracks edits. LoadSummaryInfoFromDisk and SaveToDisk move these
 * values to and from a .vcf file. The static methods call the web API through ApiProxy with
 * explicit credentials or with those from Preferences.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web.UI.WebControls;
using System.Web;
using System.Web.Security;
using System.Security.Cryptography;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using DocuSign.BraroRia.Common.DocuSignApi;

namespace DocuSign.BraroRia.Common
{
    /// <summary>
    /// Equality is defined over the four name parts and the email, so two contacts that differ only
    /// in company, title or note are treated as the same contact.
    /// </summary>
    public class Contact : DocuSignFile
    {
        /// <summary>
        /// Set to true when the contact comes from the server, and on load when the file carries a
        /// non-empty X-ADDRESSBOOKID.
        /// </summary>
        private bool m_verified = false;
        private string m_nameTitle = string.Empty;
        private string m_nameFirst = string.Empty;
        private string m_nameMiddle = string.Empty;
        private string m_nameLast = string.Empty;
        private string m_nameSuffix = string.Empty;
        private string m_title = string.Empty;
        private string m_note = string.Empty;

        /// <summary>
        /// Backing item for the server-side properties. Building a Contact from an AddressBookItem
        /// replaces it with that item.
        /// </summary>
        private AddressBookItem m_contact = new AddressBookItem();

        /// <summary>
        /// Creates a blank local contact placed in the contacts folder, with no address-book id
        /// yet.
        /// </summary>
        public Contact()
        {
            // DS Express Sender
            Directory = Preferences.ContactsFolder;
            m_contact.AddressBookID = string.Empty;
            m_contact.Owner = true;
            // OwnerSpecified follows the XmlSerializer pattern, so Owner is sent in the request
            // rather than left out.
            m_contact.OwnerSpecified = true;
        }

        /// <summary>
        /// This dictionary holds the contact entries present in DS.
        /// Never saved to disk; it only serves as a cache.
        /// </summary>
        private static ItemCollection<Contact> m_globalContactList = new ItemCollection<Contact>();

        /// <summary>
        /// Builds a contact from a .vcf file. The defaults are set before loading so that a file
        /// with no X-ADDRESSBOOK lines still leaves a blank id and Owner true.
        /// </summary>
        public Contact(FileInfo fi)
        {
            m_contact.AddressBookID = string.Empty;
            m_contact.Owner = true;
            m_contact.OwnerSpecified = true;
            LoadSummaryInfoFromDisk(fi);
        }

        // DS Express Sender & Builder
        public Contact(AddressBookItem webContact)
        {
            // Keeps the given item as the backing item, so later setter calls write into it.
            m_contact = webContact;
            m_contact.OwnerSpecified = true;
            // Items that come from the server count as verified.
            m_verified = true;

            // UserName: [NameFirst] [NameMiddle] [NameLast]
            ParseUserName(m_contact.UserName);
        }

        // DS Express Sender & Builder
        public AddressBookItem WebContact
        {
            // The item sent to the server by UpdateAddressBookItems. It reflects the latest name,
            // company and email set through this contact.
            get
            {
                return m_contact;
            }
        }

        public string NameTitle
        {
            get { return m_nameTitle; }
            set
            {
                m_nameTitle = value;
                // Rebuilding UserName on every name-part change keeps WebContact in step with the
                // fields. NameTitle is stored but is not one of the parts GenerateUserName joins.
                m_contact.UserName = GenerateUserName();
            }
        }

        public string NameFirst
        {
            get { return m_nameFirst; }
            set
            {
                m_nameFirst = value;
                m_contact.UserName = GenerateUserName();
            }
        }

        public string NameMiddle
        {
            get { return m_nameMiddle; }
            set 
            {
                m_nameMiddle = value;
                m_contact.UserName = GenerateUserName();
            }
        }

        public string NameLast
        {
            get { return m_nameLast; }
            set
            {
                m_nameLast = value;
                m_contact.UserName = GenerateUserName();
            }
        }

        public string NameSuffix
        {
            get { return m_nameSuffix; }
            set
            {
                m_nameSuffix = value;
                m_contact.UserName = GenerateUserName();
            }
        }

        public string Company
        {
            get { return m_contact.AccountName; }
            // Company has no field of its own; it is stored in AccountName on the wrapped item.
            set { m_contact.AccountName = value; }
        }

        public string Title
        {
            get { return m_title; }
            set
            {
                m_title = value;
                // Title is not part of the generated name, yet setting it still rewrites UserName
                // from the current name parts.
                m_contact.UserName = GenerateUserName();
            }
        }

        /// <summary>
        /// Note is kept only locally and in the vCard; it is not copied to the wrapped item.
        /// </summary>
        public string Note
        {
            get { return m_note; }
            set { m_note = value; }
        }

        /// <summary>
        /// Stored straight on the wrapped item, so it is also what the server sees.
        /// </summary>
        public string Email
        {
            get { return m_contact.Email; }
            set { m_contact.Email = value; }
        }

        public bool Verified
        {
            get { return m_verified; }
            set { m_verified = value; }
        }

        // DS Express Sender
        public bool Owner
        {
            get { return m_contact.Owner; }
            set { m_contact.Owner = value; }
        }

        // DS Express Sender & Builder
        public string AddressBookId
        {
            get { return m_contact.AddressBookID; }
            set { m_contact.AddressBookID = value; }
        }

        /// <summary>
        /// The getter rebuilds the name from its parts each time. The setter splits the value into
        /// parts and stores the text exactly as given as UserName.
        /// </summary>
        public override string Name
        {
            get
            {
                return GenerateUserName();
            }
            set
            {
                // ParseUserName sets the fields directly, bypassing the setters. The next line is
                // what writes UserName.
                ParseUserName(value);
                m_contact.UserName = value;
            }
        }

        public override string ReadableType
        {
            get { return Properties.Resources.Contact; }
        }

        /// <summary>
        /// Compares first, middle, last, suffix and email. For each field, null and empty count as
        /// equal, and non-empty values must match exactly, case-sensitive. Example: NameMiddle null
        /// on one side and "" on the other counts as a match, but "Q" against "q" does not.
        /// </summary>
        public override bool Equals(object obj)
        {
            Contact c = obj as Contact;
            if (c == null)
                return false;

            // One flag per name part, in the order first, middle, last, suffix.
            bool[] namebits = new bool[4];
            bool emailbit = false;

            if (string.IsNullOrEmpty(this.NameFirst) && string.IsNullOrEmpty(c.NameFirst))
               namebits[0] = true;
            else if (!string.IsNullOrEmpty(this.NameFirst) && this.NameFirst.Equals(c.NameFirst))
                namebits[0] = true;

            if (string.IsNullOrEmpty(this.NameMiddle) && string.IsNullOrEmpty(c.NameMiddle))
                namebits[1] = true;
            else if (!string.IsNullOrEmpty(this.NameMiddle) && this.NameMiddle.Equals(c.NameMiddle))
                namebits[1] = true;

            if (string.IsNullOrEmpty(this.NameLast) && string.IsNullOrEmpty(c.NameLast))
                namebits[2] = true;
            else if (!string.IsNullOrEmpty(this.NameLast) && this.NameLast.Equals(c.NameLast))
                namebits[2] = true;

            if (string.IsNullOrEmpty(this.NameSuffix) && string.IsNullOrEmpty(c.NameSuffix))
                namebits[3] = true;
            else if (!string.IsNullOrEmpty(this.NameSuffix) && this.NameSuffix.Equals(c.NameSuffix))
                namebits[3] = true;

            if (string.IsNullOrEmpty(this.Email) && string.IsNullOrEmpty(c.Email))
                emailbit = true;
            else if (!string.IsNullOrEmpty(this.Email) && this.Email.Equals(c.Email))
                emailbit = true;

            return (namebits[0] && namebits[1] && namebits[2] && namebits[3] && emailbit);
        }

        /// <summary>
        /// Built from the generated name plus the email, the same values Equals compares. Null
        /// email hashes as empty, matching how Equals treats null and empty as the same.
        /// </summary>
        public override int GetHashCode()
        {
            return Name.GetHashCode() + (Email ?? string.Empty).GetHashCode();
        }

        /// <summary>
        /// Used by ContactCreator to create new contacts while ensuring no dup contacts are created.
        /// </summary>
        /// <param name="contact"></param>
        /// <param name="directory"></param>
        /// <returns></returns>
        public static Contact GetFirstMatchingContact(Contact contact, DirectoryInfo directory)
        {
            // The trailing wildcard also picks up files whose names extend the suggested name,
            // such as numbered copies. Each candidate is then fully loaded and compared with
            // Equals.
            string filter = FileHandlers.GetSuggestedFileNameNoExtension(contact.GenerateUserName()) + "*.vcf";

            FileInfo[] fis = directory.GetFiles(filter, SearchOption.TopDirectoryOnly);
            // Only the top directory is searched. The first file whose contents equal the given
            // contact wins; null means none matched.
            foreach (FileInfo fi in fis)
            {
                Contact fileContact = new Contact(fi);
                if (fileContact.Equals(contact))
                {
                    return fileContact;
                }
            }
            return null;
        }

        public override void SetLoadingErrorText(string description)
        {
            // Writes the formatted error text into both first and last name so the error shows up
            // in name columns. As a side effect it rewrites UserName.
            NameFirst = string.Format(Properties.Resources.ErrorLoading_GridView, description); // "(Error Loading)";
            NameLast = string.Format(Properties.Resources.ErrorLoading_GridView, description); // "(Error Loading)";
        }

        /// <summary>
        /// Title NameFirst NameMiddle NameLast NameSuffix <email>
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Placeholders in order: title, first, middle, last, suffix, then the email in angle
            // brackets with no space before it.
            string result = "{0} {1} {2} {3} {4}<{5}>";
            result = string.Format(result, m_title, m_nameFirst, m_nameMiddle, m_nameLast, m_nameSuffix, m_contact.Email);
            // Empty parts leave pairs of spaces behind. Trim removes the outer ones and one pass
            // of Replace collapses each pair. Example: "", "John", "", "Public", "" and "j@x" give
            // "John  Public <j@x>" before Replace and "John Public <j@x>" after.
            return result.Trim().Replace("  ", " ") ;
        }

        #region Static Properties
        /* DS Express Sender */
        public static ItemCollection<Contact> GlobalContactList
        {
            // Shared, process-wide cache of contacts. This class only exposes it and never saves
            // it.
            get { return m_globalContactList; }
        }
        #endregion

        #region Instance Methods

        /// <summary>
        /// Reads a vCard line by line and fills the properties from the lines it recognises.
        /// Unknown keys, including FN, are ignored, and so are lines with no colon. The file's
        /// time, folder and name are recorded first so the contact can later be saved back to the
        /// same file.
        /// </summary>
        public override void LoadSummaryInfoFromDisk(FileInfo fi)
        {
            char[] semiColonDelimiter = { ';' };

            LastModified = fi.LastWriteTime;
            Directory = fi.DirectoryName;
            FileName = fi.Name;

            StreamReader sr = fi.OpenText();
            try
            {
                string lineRead = null;
                while ((lineRead = sr.ReadLine()) != null)
                {
                    // Only the first colon splits key from value, so notes and other values may
                    // contain colons.
                    int colonIndex = lineRead.IndexOf(":");
                    if (colonIndex != -1)
                    {
                        // The key keeps its colon, which lets "N:" be told apart from keys such as
                        // "NOTE".
                        string propertyKey = lineRead.Substring(0, colonIndex + 1);
                        string propertyValue = lineRead.Substring(colonIndex + 1);

                        // "N;" covers N lines that carry parameters. "NOTE..." does not match
                        // either prefix because its second character is "O".
                        if (propertyKey.StartsWith("N:") || propertyKey.StartsWith("N;"))
                        {
                            // NameLast;NameFirst;NameMiddle;NameTitle;NameSuffix
                            string[] parts = propertyValue.Split( semiColonDelimiter);
                            // Assigning through the setters means each part also rebuilds UserName
                            // on the wrapped item.
                            NameLast = parts[0];
                            if (parts.Length > 1)
                            {
                                NameFirst = parts[1];
                                if (parts.Length > 2)
                                {
                                    NameMiddle = parts[2];
                                    if (parts.Length > 3)
                                    {
                                        NameTitle = parts[3];
                                        if (parts.Length > 4)
                                        {
                                            NameSuffix = parts[4];
                                        }
                                    }
                                }
                            }
                        }
                        else if (propertyKey.StartsWith("ORG:"))
                        {
                            Company = propertyValue;
                        }
                        else if (propertyKey.StartsWith("TITLE:"))
                        {
                            Title = propertyValue;
                        }
                        else if (propertyKey.StartsWith("NOTE"))
                        {
                            // Decode quoted-printable CRLF
                            Note = propertyValue.Replace("=0D=0A", "\r\n");
                        }
                        else if (propertyKey.StartsWith("EMAIL"))
                        {
                            Email = propertyValue;
                        }
                        else if (propertyKey.StartsWith("VERIFIEDATDOCUSIGN"))
                        {
                            Boolean verified = false;
                            // A value that doesn't parse as a boolean leaves Verified unchanged.
                            if (Boolean.TryParse(propertyValue, out verified))
                            {
                                Verified = verified;
                            }
                        }
                        else if (propertyKey.StartsWith("X-ADDRESSBOOKID"))
                        {
                            AddressBookId = propertyValue;
                            // A non-empty server id marks the contact verified. Files written by
                            // SaveToDisk put VERIFIEDATDOCUSIGN before this line, so the id has
                            // the last word.
                            Verified |= propertyValue.Length > 0;
                        }
                        else if (propertyKey.StartsWith("X-ADDRESSBOOKSHARED"))
                        {
                            Boolean shared = false;
                            if (Boolean.TryParse(propertyValue, out shared))
                            {
                                // Written straight to the wrapped item, because Contact has no
                                // Shared property.
                                WebContact.Shared = shared;
                            }
                        }
                        else if (propertyKey.StartsWith("X-ADDRESSBOOKOWNER"))
                        {
                            Boolean owner = false;
                            if (Boolean.TryParse(propertyValue, out owner))
                            {
                                WebContact.Owner = owner;
                            }
                        }
                    }
                }
                sr.Close();
            }
            finally
            {
                if (sr != null)
                    sr.Dispose();
            }
        }

        /// <summary>
        /// Checks only for the exact suggested name with a .vcf extension in this contact's folder.
        /// </summary>
        public bool FileExists()
        {
            string fileName = FileHandlers.GetSuggestedFileNameNoExtension(GenerateUserName()) + ".vcf";
            return File.Exists(Path.Combine(Directory, fileName));
        }

        /// <summary>
        /// Looks for suffixed variants of the suggested name. It returns false when the folder is
        /// unset or does not exist.
        /// </summary>
        public bool FileExistsAlt()
        {
            string filter = FileHandlers.GetSuggestedFileNameNoExtension(GenerateUserName()) + "_*.vcf";
            // Guards the GetFiles call, which needs an existing folder.
            if (string.IsNullOrEmpty(Directory) || !System.IO.Directory.Exists(Directory))
                return false;
            return new DirectoryInfo(Directory).GetFiles(filter).Length > 0;
        }

        public override void SaveToDisk()
        {
            // The parameterless save also renames the file to match the current name.
            SaveToDisk(true);
        }
        /// <summary>
        /// Writes the contact as vCard 2.1. If its file is missing, it creates a new file under a
        /// free name. Otherwise it rewrites the known lines in place and keeps any others. When
        /// rename is true, an existing file whose name no longer matches the contact's name is
        /// moved to a free matching name.
        /// </summary>
        public void SaveToDisk(bool rename)
        {
            // Same semicolon order that LoadSummaryInfoFromDisk reads back: last, first, middle,
            // title, suffix.
            string nName = NameLast + ";" + NameFirst + ";" + NameMiddle + ";" + NameTitle + ";" + NameSuffix;
            string fName = GenerateUserName();
            // We have to use carriage return line feed, otherwise vCard can't decode it
            string note = Note.Replace("\r\n", "=0D=0A");

            // Create a new one
            if (!File.Exists(Path.Combine(Directory, FileName)))
            {
                // A contact made without a folder is saved into the configured contacts folder,
                // stored as a full path.
                if (string.IsNullOrEmpty(Directory))
                {
                    DirectoryInfo di = new DirectoryInfo(Preferences.ContactsFolder);
                    Directory = di.FullName;
                }

                FileName = FileHandlers.GetSuggestedFileNameNoExtension(GenerateUserName()) + ".vcf";
                // Ensures a new contact never overwrites another contact's file that has the same
                // suggested name.
                FileName = GetNextAvailableFileName(FileName, Directory);

                string filepath = Path.Combine(Directory, FileName);
                TextWriter tw = new StreamWriter(filepath);
                try
                {
                    tw.WriteLine("BEGIN:VCARD");
                    // Keys and parameter forms written here are the ones LoadSummaryInfoFromDisk
                    // and UpdateVcfLine match on, so changing one means changing the others.
                    tw.WriteLine("VERSION:2.1");

                    // Name = last name, first name
                    tw.WriteLine("N:" + nName);

                    // Actual name is first name, last name (FullName)
                    tw.WriteLine("FN:" + fName);

                    // Company (ORG)
                    tw.WriteLine("ORG:" + Company);

                    // Title
                    tw.WriteLine("TITLE:" + Title);

                    // VerifiedAtDocuSign flag
                    tw.WriteLine("VERIFIEDATDOCUSIGN:" + Verified.ToString());

                    // Notes
                    tw.WriteLine("NOTE;ENCODING=QUOTED-PRINTABLE:" + note);

                    // Email
                    tw.WriteLine("EMAIL;PREF;INTERNET:" + Email);

                    // Add additional lines for revision data to denote vers. 2.1
                    tw.WriteLine("REV:20060824T212635Z");

                    // Web info
                    tw.WriteLine("X-ADDRESSBOOKID:" + AddressBookId);
                    // These X- lines persist the server id and flags so that reloading restores
                    // them onto the wrapped item.
                    tw.WriteLine("X-ADDRESSBOOKSHARED:" + WebContact.Shared.ToString());
                    tw.WriteLine("X-ADDRESSBOOKOWNER:" + WebContact.Owner.ToString());

                    // End of vCard
                    tw.WriteLine("END:VCARD");

                    tw.Close();
                }
                finally
                {
                    if (tw != null)
                        tw.Dispose();
                }
            }
            else
            {
                string filepath = Path.Combine(Directory, FileName);
                // Editing the existing lines keeps any properties this class does not know about.
                string[] lines = File.ReadAllLines(filepath);

                // Name = last name, first name
                UpdateVcfLine(ref lines, "N", nName);

                // Actual name is first name, last name (FullName)
                UpdateVcfLine(ref lines, "FN", fName);

                // Company (ORG)
                UpdateVcfLine(ref lines, "ORG", Company);

                // Title
                UpdateVcfLine(ref lines, "TITLE", Title);

                // Notes
                UpdateVcfLine(ref lines, "NOTE", note);

                // Email
                UpdateVcfLine(ref lines, "EMAIL", Email);

                // VerifiedAtDocuSign flag
                UpdateVcfLine(ref lines, "VERIFIEDATDOCUSIGN", Verified.ToString());

                // Web info
                UpdateVcfLine(ref lines, "X-ADDRESSBOOKID", AddressBookId);
                // If a key is absent, UpdateVcfLine adds it before the trailing frame lines.
                UpdateVcfLine(ref lines, "X-ADDRESSBOOKSHARED", WebContact.Shared.ToString());
                UpdateVcfLine(ref lines, "X-ADDRESSBOOKOWNER", WebContact.Owner.ToString());

                EnsureVcfStructure(ref lines);

                File.WriteAllLines(Path.Combine(Directory, FileName), lines);

                // Rename, if necessary
                string newName = FileHandlers.GetSuggestedFileNameNoExtension(GenerateUserName()) + ".vcf";
                // The rename only happens when an existing file is updated; a newly created file
                // already has the suggested name or a free variant of it.
                if (rename && newName != FileName)
                {
                    newName = GetNextAvailableFileName(newName, Directory);
                    // The move targets a name just checked to be free, and FileName is updated
                    // after the move so later saves find the file.
                    File.Move(Path.Combine(Directory, FileName), Path.Combine(Directory, newName));
                    FileName = newName;
                }
            }

            SetDirty(this, false);
        }

        /// <summary>
        /// Replaces the value of the first line whose key is followed by ":" or ";". Everything up
        /// to and including the first colon is kept, so "EMAIL;PREF;INTERNET:old" becomes
        /// "EMAIL;PREF;INTERNET:new". If no line matches, a new line is inserted, and since that
        /// grows the array it is passed by ref.
        /// </summary>
        private void UpdateVcfLine(ref string[] lines, string key, string value)
        {
            bool found = false;
            for (int n = 0; n < lines.Length; n++)
            {
                string line = lines[n];
                // Checking for the separator keeps a short key from matching a longer one, so "N"
                // does not match a "NOTE" line.
                if (line.StartsWith(key + ":") || line.StartsWith(key + ";"))
                {
                    lines[n] = line.Substring(0, line.IndexOf(':') + 1) + value;
                    found = true;
                    break;
                }
            }

            // key wasn't found; need to add to vCard...
            if (!found)
            {
                // Find the last line that is not part of the vCard frame
                int n = lines.Length - 1;
                // Walks back past BEGIN, VERSION, REV and END lines to find where the body ends.
                for (; n > -1; n--)
                {
                    if (!lines[n].StartsWith("END") &&
                        !lines[n].StartsWith("REV") &&
                        !lines[n].StartsWith("BEGIN") &&
                        !lines[n].StartsWith("VERSION"))
                    {
                        // Puts the new line after the last body line when at least two frame lines
                        // follow it. With only END after it, the new line goes in front of it.
                        // Example: BEGIN, VERSION, N, REV, END gives n=3, so the new line lands
                        // between N and REV.
                        if (n < lines.Length - 2)
                        {
                            n++;
                        }
                        break;
                    }
                }

                // The whole array is copied first, then entries from n onward are shifted one slot
                // up, freeing index n for the new line.
                string[] tempStrings = (string[])lines.Clone();
                lines = new string[tempStrings.Length + 1];
                tempStrings.CopyTo(lines, 0);

                for (int x = n; x < tempStrings.Length; x++)
                {
                    lines[x + 1] = tempStrings[x];
                }

                if (key == "NOTE")
                {
                    // NOTE and EMAIL get the same parameter forms that SaveToDisk writes, so the
                    // loader and later updates treat them the same way.
                    lines[n] = "NOTE;ENCODING=QUOTED-PRINTABLE:" + value;
                }
                else if (key == "EMAIL")
                {
                    lines[n] = "EMAIL;PREF;INTERNET:" + value;
                }
                else
                {
                    lines[n] = key + ":" + value;
                }
            }
        }

        private void EnsureVcfStructure(ref string[] lines)
        {
        }
        #endregion

        #region Static Methods

        /// <summary>
        /// Create new contact from first, middle, last, and suffix name parts
        /// </summary>
        /// <returns></returns>
        public string GenerateUserName()
        {
            // Title is not included; only first, middle, last and suffix form the name.
            string[] parts = { m_nameFirst, m_nameMiddle, m_nameLast, m_nameSuffix };
            return GenerateUserName(parts);
        }

        /// <summary>
        /// Create new contact from a collection of name parts
        /// </summary>
        /// <returns></returns>
        private static string GenerateUserName(string[] parts)
        {
            // Trims each part, skips null and blank ones, and joins the rest with single spaces.
            // Example: "John", "", " Public ", null gives "John Public", and all blank parts give
            // "".
            string result = "";
            foreach (string part in parts)
            {
                if (part != null)
                {
                    string trimmedPart = part.Trim();
                    if (trimmedPart.Length > 0)
                    {
                        if (result.Length > 0)
                            result += " ";
                        result += trimmedPart;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Static version of GenerateUserName
        /// </summary>
        /// <param name="first"></param>
        /// <param name="middle"></param>
        /// <param name="last"></param>
        /// <param name="suffix"></param>
        /// <returns></returns>
        public static string GenerateUserName(string first, string middle, string last, string suffix)
        {
            // Lets callers build the same display name without a Contact instance.
            string[] parts = { first, middle, last, suffix };
            return GenerateUserName(parts);
        }

        /// <summary>
        /// Parse a name (such as John Q. Public) into constituent parts.
        /// </summary>
        /// <param name="userName"></param>
        public void ParseUserName(string userName)
        {
            // Splits on single spaces only. The number of pieces decides how they are assigned;
            // title and suffix are never set here.
            string[] names = userName.Split(' ');
            if (names.Length == 2)
            {
                // first last
                m_nameFirst = names[0];
                m_nameMiddle = "";
                m_nameLast = names[1];
            }
            else if (names.Length == 3)
            {
                // first middle last
                m_nameFirst = names[0];
                m_nameMiddle = names[1];
                m_nameLast = names[2];
            }
            else if (names.Length > 3)
            {
                // must be > 2: first middle [middle] last, save the first name
                int lastSpace = userName.LastIndexOf(' ');
                // With four or more words, everything before the last two is the first name.
                // Example: "Mary Ann Q Public" gives first "Mary Ann", middle "Q", last "Public".
                int secondtolastSpace = userName.LastIndexOf(' ', lastSpace - 1);
                m_nameFirst = userName.Substring(0, secondtolastSpace).Trim();
                m_nameMiddle = names[names.Length - 2];
                m_nameLast = names[names.Length - 1];
            }
            else
            {
                // No idea
                m_nameFirst = userName;
            }
        }


        /// <summary>
        /// Static version of GetServerContacts
        /// </summary>
        /// <returns></returns>
        public static AddressBookItem[] GetServerContacts(string userId, string password, string accountId)
        {
            AddressBookItem[] items = null;
            // A new proxy is made for each call and disposed when the call returns.
            using (APIServiceWse api = ApiProxy.CreateApiProxy(userId, password, accountId))
            {
                // May return null, which callers of this method have to handle.
                items = api.GetAddressBookItems(accountId);
            }
            return items;
        }

        /// <summary>
        /// Uses the API credentials stored in Preferences.
        /// </summary>
        public static Contact[] GetServerContactsAsBraroRiaContacts()
        {
            return GetServerContactsAsBraroRiaContacts(Preferences.ApiUserId, Preferences.ApiPassword, Preferences.ApiAccountId);
        }

        public static Contact[] GetServerContactsAsBraroRiaContacts(string userId, string password, string accountId)
        {
            List<Contact> contacts = new List<Contact>();
            
            AddressBookItem[] items = GetServerContacts(userId, password, accountId);
            // A null result from the server becomes an empty array instead of null.
            if (items != null)
            {
                foreach (AddressBookItem item in items)
                {
                    // Each item becomes a verified Contact whose name parts are parsed from its
                    // UserName.
                    contacts.Add(new Contact(item));
                }
            }

            return contacts.ToArray();
        }

        public static bool DeleteServerAddressBookItems(string[] addressBookIDs, string userId, string password, string accountId)
        {
            bool deleteSuccess;
            using (APIServiceWse api = ApiProxy.CreateApiProxy(userId, password, accountId))
            {
                List<AddressBookRemoveItem> removeItems = new List<AddressBookRemoveItem>();
                // One remove request per id, all sent together in a single call.
                foreach (string entry in addressBookIDs)
                {
                    AddressBookRemoveItem removeItem = new AddressBookRemoveItem();
                    removeItem.AddressBookID = entry;
                    removeItems.Add(removeItem);
                }

                // The result is the service's single Success flag for the whole batch.
                deleteSuccess = api.RemoveAddressBookItems(removeItems.ToArray(), false).Success;
            }
            return deleteSuccess;
        }

        public static bool DeleteServerAddressBookItems(string[] addressBookIDs)
        {
            return DeleteServerAddressBookItems(addressBookIDs,
                Preferences.ApiUserId, Preferences.ApiPassword, Preferences.ApiAccountId);
        }

        // Adds or Updates contacts on the DocuSign server
        public static bool UpdateAddressBookItems(AddressBookItem[] AddressBookItems, string userId, string password, string accountId)
        {
            UpdateAddressBookResult updateAddressBookResult;
            using (DocuSignApi.APIServiceWse api = ApiProxy.CreateApiProxy(userId, password, accountId))
            {
                // The items are sent in one batch, and the method returns only the Success flag of
                // the result.
                updateAddressBookResult = api.UpdateAddressBookItems(AddressBookItems, false);
            }
            return updateAddressBookResult.Success;
        }

        public static bool UpdateAddressBookItems(Contact[] contacts)
        {
            // Sends each contact's wrapped item, so the server gets whatever the setters last
            // wrote into it.
            List<AddressBookItem> items = new List<AddressBookItem>();
            foreach (Contact contact in contacts)
            {
                items.Add(contact.WebContact);
            }

            return UpdateAddressBookItems(items.ToArray(),
                Preferences.ApiUserId, Preferences.ApiPassword, Preferences.ApiAccountId);
        }

        #endregion
    }
}
