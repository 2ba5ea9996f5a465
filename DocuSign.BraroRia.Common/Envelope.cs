using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using System.Web.Services.Protocols;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.IO;
using System.Diagnostics;

using DocuSign.BraroRia.Common.Properties;
using DocuSign.BraroRia.Common.DocuSignApi;


namespace DocuSign.BraroRia.Common
{
    public class Envelope : DocuSignFile
    {
        //
        // C O N S T R U C T O R S
        //
        #region Constructors

        // 
        // Create an empty envelope and initialized to send mode
        //

        public Envelope()
        {
            Directory = Preferences.DraftsFolder; // envelopes get created in the Drafts folder

            m_documents = new DocumentCollection(this);
            m_tabs      = new TabCollection     (this);

            m_recipients    = new RecipientCollection   (this);
            m_preTaggedDocs = new PreTaggedDocumentCollection(this);
            m_tabOverlays   = new TabOverlayCollection  (this);

            m_envelopeFields = new EnvelopeFieldsCollection(this);
            // New envelopes always carry at least two envelope fields. Existing ones are kept and
            // defaults fill the missing places.
            while (m_envelopeFields.Count < 2)
            {
               m_envelopeFields.AddOrMerge(EnvelopeField.EnvelopeFieldWithDefaults(m_envelopeFields));
            }

            m_bulkRecipientEnvelopesList = new BulkEnvelopesDataCollection();//docusign v3.5 feature

            m_vaulting = Preferences.E_VaultingDefaultForNewEnvelopesAndTemplates;

            m_subject = Preferences.DefaultSubject;
            m_body = Preferences.DefaultMessage;

            InitNotificationDefaults();
        }

        // 
        // Create an envelope from a file
        // 
        public Envelope(FileInfo fi)
        {
            // create the sub objects first, so they can be manipulated if object is put in safe mode
            m_documents = new DocumentCollection(this);
            m_tabs = new TabCollection(this);

            m_recipients = new RecipientCollection(this);
            m_preTaggedDocs = new PreTaggedDocumentCollection(this);
            m_tabOverlays = new TabOverlayCollection(this);

            m_envelopeFields = new EnvelopeFieldsCollection(this);

            m_bulkRecipientEnvelopesList = new BulkEnvelopesDataCollection();

            InitNotificationDefaults();

            LoadSummaryInfoFromDisk(fi);
            // Files with fewer than two envelope fields are padded with defaults after loading.
            while (m_envelopeFields.Count < 2)
            {
                m_envelopeFields.AddOrMerge(EnvelopeField.EnvelopeFieldWithDefaults(m_envelopeFields));
            }
        }

        /// <summary>
        /// Assigns the preferences' notification object as it stands.
        /// </summary>
        void InitNotificationDefaults()
        {
            m_notification = Preferences.NotificationDefaults;
        }

        #endregion

        //
        // P U B L I C    M E T H O D S
        //
        #region Public Methods

        // ── Salesforce helpers ────────────────────────────────────────────────────

        public bool SFEnabled => SFFieldsWithDataCount > 0;
        /// <summary>
        /// Counts the SF ids that are not null or empty. ProduceWebEnvelope sizes its custom field
        /// array by this number.
        /// </summary>
        public int SFFieldsWithDataCount
        {
            get
            {
                int count = 0;
                if (!string.IsNullOrEmpty(m_SFAccountId))     count++;
                if (!string.IsNullOrEmpty(m_SFOpportunityId)) count++;
                if (!string.IsNullOrEmpty(m_SFContractId))    count++;
                if (!string.IsNullOrEmpty(m_SFCaseId))        count++;
                return count;
            }
        }
        // ─────────────────────────────────────────────────────────────────────────


        // DocuSign v3.5 feature
        /// <summary>
        /// Gets the subject
        /// </summary>
        public string Subject
        {
            get
            {
                return m_subject;
            }

            set
            {
                //Trim() gets rid of leading and/or trailing whitespace characters
                string val = value == null ? string.Empty : value.Trim();

                if (m_subject != val)
                {
                    m_subject = val;

                    this.SetDirty(this);
                }
            }
        }

        /// <summary>
        /// Name and Subject are the same value, so renaming the file item changes the subject and
        /// the suggested file name.
        /// </summary>
        public override string Name { get { return Subject; } set{ Subject = value; } }  // used by DocuSignFile


        public override string ReadableType { get { return Resources.Envelope; } }

        public string SuggestedFileName
        {
            get
            {
                // The saved file name is derived from the subject plus ".dsx".
                return FileHandlers.GetSuggestedFileNameNoExtension(Subject) + ".dsx";
            }
        }

        //DocuSign v3.5 feature
        /// <summary>
        /// Get or Set the body of the message sent to all recipients
        /// </summary>
        public string Body
        {
            get
            {
                return m_body;
            }

            set
            {
                //Trim() gets rid of leading and/or trailing whitespace characters
                string val = value == null ? string.Empty : value.Trim();

                if (m_body != val)
                {
                    m_body = val;

                    this.SetDirty(this);
                }
            }
        }

        /// <summary>
        /// the list of documents in the envelope
        /// </summary>
        public DocumentCollection Documents
        {
            get { return m_documents; }

            set
            {
                m_documents = value;

                this.SetDirty(this);
            }
        }

        /// <summary>
        /// the list of recipients in the envelope
        /// </summary>
        public RecipientCollection Recipients
        {
            get { return m_recipients; }

            set
            {
                m_recipients = value;

                this.SetDirty(this);
            }
        }

        /// <summary>
        /// the list of tabs in the envelope
        /// </summary>
        public TabCollection Tabs
        {
            get { return m_tabs; }

            // The setter does not mark the envelope dirty.
            set
            {
                m_tabs = value;
                //no need for this.SetDirty(this); as this property gets set only after the file has been loaded from disk
            }
        }

        /// <summary>
        /// A list of pre-tagged documents  
        /// </summary>
        public PreTaggedDocumentCollection PreTaggedDocuments
        {
            get { return m_preTaggedDocs; }
        }

        /// <summary>
        /// A list of tab overlays 
        /// </summary>
        public TabOverlayCollection TabOverlays
        {
            get { return m_tabOverlays; }

            set
            {
                m_tabOverlays = value;

                this.SetDirty(this);
            }
        }

        /// <summary>
        /// A list of envelope custom fields
        /// </summary>
        public EnvelopeFieldsCollection EnvelopeFields
        {
            get { return m_envelopeFields; }

            set
            {
                m_envelopeFields = value;

                this.SetDirty(this);
            }
        }


        /// <summary>
        /// Whether to use a handwritten signature on a Tablet PC signing pad
        /// </summary>
        public bool EnableWetSign
        {
            get { return m_enableWetSign; }

            set
            {
                m_enableWetSign = value;
                this.SetDirty(this);
            }
        }

        public string SFAccountId
        {
            get {return m_SFAccountId;}
            set
            {
                if (m_SFAccountId != value)
                {
                    m_SFAccountId = value;
                    this.SetDirty(this);
                }
            }
        }

        public string SFContractId
        {
            get {return m_SFContractId; }
            set
            {
                if (m_SFContractId != value)
                {
                    m_SFContractId = value;
                    this.SetDirty(this);
                }
            }
        }

        public string SFOpportunityId
        {
            get { return m_SFOpportunityId; }
            set
            {
                if (m_SFOpportunityId  != value)
                    {
                    m_SFOpportunityId = value;
                    this.SetDirty(this);
                }
            }
        }

        public string SFCaseId
        {
            get { return m_SFCaseId; }
            set
            {
                if (m_SFCaseId != value)
                {
                    m_SFCaseId = value;
                    this.SetDirty(this);
                }
            }
        }



        /// <summary>
        /// Get the full path to the envelope on disk
        /// </summary>
        public string FullPath
        {
            get
            {
                return Path.Combine(Directory, FileName);
            }
        }

        /// <summary>
        /// Get the list of recipients separated by commas
        /// </summary>
        public string AllRecipients
        {
            get
            {
                string names = string.Empty;



                List<Recipient> list = Recipient.RecipientsMergedByRole(this);
                Dictionary<string, string> dic = new Dictionary<string, string>();

                foreach (Recipient r in list)
                {
                    if (!dic.ContainsKey(r.DisplayName))
                    {
                        dic.Add(r.DisplayName, null);
                    }
                }

                foreach (string s in dic.Keys)
                {
                    names += s + ", ";
                }


                // Removes the trailing ", " left by the loop.
                return names.TrimEnd(' ', ',');
            }
        }
        /// <summary>
        /// Builds the list of recipients actually sent for one bulk envelope. Recipients sharing
        /// name, email, signer name and routing order are merged into one. Bulk recipients that
        /// have no row in the CSV entry at this index, or whose row has no email, are left out.
        /// </summary>
        public List<Recipient> GetRecipientsToSend(int bulkEnvelopeIndex)
        {
            IDictionary<Recipient.OneNameEmailSignerNameRoutingOrder, List<Recipient>> groups = this.RecipientNameEmailRoutingOrderGroups(bulkEnvelopeIndex);

            List<Recipient> ret = new List<Recipient>(groups.Count);

            foreach (Recipient.OneNameEmailSignerNameRoutingOrder key in groups.Keys)
            {
                Recipient combinedRecip = Recipient.CombineRecipients(groups[key]);

                // The first test already admits every non-bulk recipient. The second admits a bulk
                // recipient only when the parsed bulk data assigns it for this index.
                if (!combinedRecip.BulkRecipient || (combinedRecip.BulkRecipient && IsBulkRecipientAssigned(combinedRecip, bulkEnvelopeIndex)))
                {
                    ret.Add(combinedRecip);
                }
            }


            return ret;
        }


        /// <summary>
        /// Get a list that groups the recipients by name, then by email, then by the 
        /// signing name, then by the routing order. Any bulk recipients are replaced by 
        /// the appropriate recipients defined in the csv using the bulkEnvelopeIndex.
        /// </summary>
        /// <param name="bulkEnvelopeIndex">0 based index
        private IDictionary<Recipient.OneNameEmailSignerNameRoutingOrder, List<Recipient>> RecipientNameEmailRoutingOrderGroups(int bulkEnvelopeIndex)
        {
            SortedList<Recipient.OneNameEmailSignerNameRoutingOrder, List<Recipient>> ret = new SortedList<Recipient.OneNameEmailSignerNameRoutingOrder, List<Recipient>>();

            foreach (Recipient r in GetAllEnvelopeAndTemplateRecipients())
            {
                // Leaving out unassigned bulk recipients here lets one envelope template serve CSV
                // rows that fill fewer bulk slots than are defined.
                if (!r.BulkRecipient || (r.BulkRecipient && IsBulkRecipientAssigned(r, bulkEnvelopeIndex)))
                {
                    // For bulk recipients the key holds the name, email and signer name read from
                    // the CSV, so two bulk slots filled with the same person end up in one group.
                    Recipient.OneNameEmailSignerNameRoutingOrder recipKey = GetRecipientNameEmailAndRoutingOrder(r, bulkEnvelopeIndex);

                    if (ret.ContainsKey(recipKey))
                        ret[recipKey].Add(r);
                    else
                    {
                        List<Recipient> list = new List<Recipient>();
                        list.Add(r);
                        ret.Add(recipKey, list);
                    }
                }
            }
            return ret;
        }

        
        /// <summary>
        /// Get a list that groups the recipients by name, then by email. 
        /// The recipients withing each name-email group can have different signer names and coutning orders. 
        /// Any bulk recipients are replaced by the appropriate recipients defined in the csv using the bulkEnvelopeIndex.
        /// </summary>
        /// <param name="bulkEnvelopeIndex">0 based index
        private IDictionary<Recipient.OneNameEmail, List<Recipient>> RecipientNameEmailGroups(int bulkEnvelopeIndex)
        {
            IDictionary<Recipient.OneNameEmailSignerNameRoutingOrder, List<Recipient>> rosGroups = this.RecipientNameEmailRoutingOrderGroups(bulkEnvelopeIndex);

            SortedList<Recipient.OneNameEmail, List<Recipient>> ret = new SortedList<Recipient.OneNameEmail, List<Recipient>>();

            foreach (Recipient.OneNameEmailSignerNameRoutingOrder key in rosGroups.Keys)
            {
                Recipient.OneNameEmailSignerNameRoutingOrder onRosKey = new Recipient.OneNameEmailSignerNameRoutingOrder(key.Name, key.Email, key.SignerName, key.RoutingOrder);

                if (ret.ContainsKey(onRosKey))
                    ret[onRosKey].AddRange(rosGroups[key]);
                else
                    ret.Add(onRosKey, rosGroups[key]);

            }
            return ret;
        }
        #endregion

        #region member functions
        /// <summary>
        /// Documentation is not clear on max size, so assume API limit is same as eOSE.1 = 25 MB.
        /// </summary>
        public static uint GetMaxEnvelopeSize(Envelope envelope)
        {
            if (envelope != null)
                return Preferences.MaxBulkEnvelopeSize;

            return 25000000; 

        }

        /// <summary>
        /// Get or Set the value that indicates whether recipients will be directed to the 
        /// first tab or if they are to be automatically navigated from tab to tab. If 
        /// this element is set to "false", the first signable tab will be highlighted and 
        /// recipients will navigate among fields manually as they sign the document. If 
        /// this element is set to "true", the recipient will be directed to the first tab 
        /// and can then automatically navigate among fields by clicking the "Next" and 
        /// "Previous" buttons during the signing ceremony.
        /// The default value is "true".
        /// </summary>
        public bool AutoNavigation
        {
            get
            {
                return m_autoNavigation;
            }

            set
            {
                m_autoNavigation = value;

                this.SetDirty(this);
            }
        }

        /// <summary>
        /// Gets or sets the envelope vaulting mode.
        /// </summary>
        public VaultingModeCode Vaulting
        {
            get
            {
                return m_vaulting;
            }

            set
            {
                if (m_vaulting != value)
                {
                    m_vaulting = value;

                    this.SetDirty(this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the SOAP error message for this envelope (may be null)
        /// </summary>
        public string SoapErrorMessage
        {
            get
            {
                return m_soapErrorMessage;
            }

            set
            {
                m_soapErrorMessage = value;
            }
        }

        /// <summary>
        /// Gets or sets envelope notification info.
        /// If this.Notification.UseAccountDefaults is false,
        /// this.Notification.Reminders and this.Notification.Expirations are used.
        /// </summary>
        public Notification Notification
        {
            get
            {
                return m_notification;
            }

            set
            {
                m_notification = value;

                SetDirty(this);
            }
        }

        public bool EnforceSignerVisibility
        {
            get
            {
                return m_enforceSignerVisibility;
            }

            set
            {
                m_enforceSignerVisibility = value;

                this.SetDirty(this);
            }
        }
        #endregion
        /// <summary>
        /// Load the xml data from file INTO THIS OBJECT.
        /// Because this is an intra-object non-static method, Loading is locked.
        /// </summary>
        public override void LoadSummaryInfoFromDisk(FileInfo fi)
        {
            try
            {
                Loading = true;

                m_documents.Clear();

                m_recipients.Clear();
                m_tabs.Clear();

                m_preTaggedDocs.Clear();
                m_tabOverlays.Clear();

                // Save the last write time, Relative path, and file name as the current source.
                this.LastModified = fi.LastWriteTime;


                Directory = fi.DirectoryName;
                FileName = fi.Name;

                new EnvelopeXmlReader().ReadEnvelopeFromFile(this, fi);

            }
            finally
            {
                Loading = false;
                this.SetDirty(this, false);
            }   
        }

        /// <summary>
        /// Call this after saving the envelope to disk or loading fromd disk.
        /// This will ensure that external code does not change the dirty flag.
        /// 
        /// NOTE: this can only be called by classes that are in the same list as the envelope.
        /// </summary>
        public void ClearDirty()
        {
            this.SetDirty(this, false);
        }

        /// <summary>
        /// Fills PdfBytes from the PDFBytes section of the saved file. Documents are matched by the
        /// file's id attribute against SequentialId. The file's ids are the ones written by the
        /// last save, so this must run before the ids are renumbered in memory.
        /// </summary>
        public void LoadPdfBytes()
        {
            string path = Path.Combine(Directory, FileName);

            if (!File.Exists(path))
            {
                Console.WriteLine("The envelope doesn't exist.");
                return;
            }

            try
            {
                Loading = true;


                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, the XML cannot pull in external entities or DTDs while
                // loading.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(path);

                // SEE http://msdn2.microsoft.com/en-us/library/system.xml.xmlnamespacemanager.aspx

                string version2ItemXPath = @"/dsx2:Envelope/dsx2:PDFBytes/dsx2:Document";
                string version3ItemXPath = @"/dsx3:Envelope/dsx3:PDFBytes/dsx3:Document";

                // The newer namespace is tried first. The older layout is only searched when the
                // newer one finds no documents.
                XmlNodeList nodes = xmlDoc.SelectNodes(version3ItemXPath, GetXmlNamespaceManager(xmlDoc));
                if (nodes.Count == 0)
                    nodes = xmlDoc.SelectNodes(version2ItemXPath, GetXmlNamespaceManager(xmlDoc));

                List<Document> allDocs = GetAllEnvelopeAndTemplateDocuments();

                foreach (XmlElement element in nodes)
                {
                    int seqID = 1;

                    // A missing or unparsable id attribute gives 0, not 1.
                    int.TryParse(element.GetAttribute("id"), out seqID);    //  Defaults to 1 if no Sequential ID is found in the XML.

                    foreach (Document doc in allDocs)
                    {
                        // Existing bytes are never overwritten, and signer-supplied documents
                        // never take bytes from the file.
                        if (doc.SequentialId == seqID && (!doc.SuppliedBySigner) && doc.PdfBytesSize == 0)
                        {
                            doc.PdfBytes = Convert.FromBase64String(element.InnerText);
                        }
                    }
                }

            }
            finally
            {
                Loading = false;
            }
        }

        /// <summary>
        /// Save the envelope to disk as XML
        /// </summary>
        public override void SaveToDisk()
        {
            // This cannot be a READ-ONLY file, because we know that the contents
            // could never be changed externally (e.g. Explorer cannot be used to move the file
            // from the source folder to any other folder)

            if (object.Equals(new DirectoryInfo(Directory).FullName, new DirectoryInfo(Preferences.InvalidItemsFolder).FullName))
            {
                File.Delete(Path.Combine(Preferences.InvalidItemsFolder, this.FileName));
            }

            // envelopes always can be saved back to the drafts folder
            if (!IsParentFolder(new DirectoryInfo(Directory), new DirectoryInfo(Preferences.DraftsFolder)))
            {
                Directory = Preferences.DraftsFolder;
            }

            this.SoapErrorMessage = string.Empty;

            InternalSaveToDisk();
        }

        /// <summary>
        /// Writes the envelope file without changing folders. The order of steps matters. Bulk info
        /// is dropped first if no bulk recipients remain. PDF bytes are pulled from the old file
        /// before it is replaced, because documents may not hold their bytes in memory. Ids are
        /// then renumbered so that the document, recipient and tab ids in the file agree.
        /// </summary>
        public void InternalSaveToDisk()
        {
            RemoveBulkInfoOnLast();

            // This reads the existing file on disk by the ids it was written with, so it must come
            // before the ids are renumbered, the new file is saved and the old one is deleted.
            LoadPdfBytes();

            UpdateSequentialIdsForDisk();

            XmlDocument xmlDoc = new XmlDocument();

            // add declaration
            xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", string.Empty));

            // add namespaces
            XmlNode envelopeNode = xmlDoc.AppendChild(xmlDoc.CreateElement("Envelope", XmlNameSpace));
            XmlAttribute attr = xmlDoc.CreateAttribute("xmlns", "xsi", @"http://www.w3.org/2000/xmlns/");
            attr.InnerText = XsiNamespace;
            envelopeNode.Attributes.Append(attr);



            // The element is only written when there is an error, so an empty value leaves no
            // SOAPError node.
            if (!string.IsNullOrEmpty(SoapErrorMessage))
            {
                XmlNode nodeSOAPError = xmlDoc.CreateElement("SOAPError", XmlNameSpace);
                nodeSOAPError.InnerText = SoapErrorMessage;
                envelopeNode.AppendChild(nodeSOAPError);
            }

            XmlNode notificationNode = xmlDoc.CreateElement("Notification", XmlNameSpace);
            envelopeNode.AppendChild(notificationNode);

            XmlNode UseAccountDefaultsNode = xmlDoc.CreateElement("UseAccountDefaults", XmlNameSpace);
            UseAccountDefaultsNode.InnerText = Notification.UseAccountDefaults.ToString().ToLower();
            notificationNode.AppendChild(UseAccountDefaultsNode);

            // Reminder and expiration details are only written when the envelope does not use
            // account defaults. Delay and frequency, and after and warn, are only written when
            // their feature is enabled.
            if (Notification.UseAccountDefaults == false)
            {
                XmlNode reminderNode = xmlDoc.CreateElement("Reminders", XmlNameSpace);
                notificationNode.AppendChild(reminderNode);

                XmlNode reminderEnabledNode = xmlDoc.CreateElement("ReminderEnabled", XmlNameSpace);
                reminderEnabledNode.InnerText = Notification.Reminders.ReminderEnabled.ToString().ToLower();
                reminderNode.AppendChild(reminderEnabledNode);

                if (Notification.Reminders.ReminderEnabled)
                {
                    XmlNode reminderDelayNode = xmlDoc.CreateElement("ReminderDelay", XmlNameSpace);
                    reminderDelayNode.InnerText = Notification.Reminders.ReminderDelay.ToString();
                    reminderNode.AppendChild(reminderDelayNode);

                    XmlNode reminderFrequencyNode = xmlDoc.CreateElement("ReminderFrequency", XmlNameSpace);
                    reminderFrequencyNode.InnerText = Notification.Reminders.ReminderFrequency.ToString();
                    reminderNode.AppendChild(reminderFrequencyNode);
                }

                XmlNode expirationNode = xmlDoc.CreateElement("Expirations", XmlNameSpace);
                notificationNode.AppendChild(expirationNode);

                XmlNode expireEnabledNode = xmlDoc.CreateElement("ExpireEnabled", XmlNameSpace);
                expireEnabledNode.InnerText = Notification.Expirations.ExpireEnabled.ToString().ToLower();
                expirationNode.AppendChild(expireEnabledNode);

                if (Notification.Expirations.ExpireEnabled)
                {
                    XmlNode expireAfterNode = xmlDoc.CreateElement("ExpireAfter", XmlNameSpace);
                    expireAfterNode.InnerText = Notification.Expirations.ExpireAfter.ToString();
                    expirationNode.AppendChild(expireAfterNode);

                    XmlNode expireWarnNode = xmlDoc.CreateElement("ExpireWarn", XmlNameSpace);
                    expireWarnNode.InnerText = Notification.Expirations.ExpireWarn.ToString();
                    expirationNode.AppendChild(expireWarnNode);
                }
            }
            // ── Salesforce IDs ────────────────────────────────────────────────────
            XmlNode sfNode = xmlDoc.CreateElement("Salesforce", XmlNameSpace);
            envelopeNode.AppendChild(sfNode);

            XmlNode sfAccountIdNode = xmlDoc.CreateElement("SFAccountId", XmlNameSpace);
            // Empty SF ids are still written as empty elements.
            sfAccountIdNode.InnerText = m_SFAccountId;
            sfNode.AppendChild(sfAccountIdNode);

            XmlNode sfOpportunityIdNode = xmlDoc.CreateElement("SFOpportunityId", XmlNameSpace);
            sfOpportunityIdNode.InnerText = m_SFOpportunityId;
            sfNode.AppendChild(sfOpportunityIdNode);

            XmlNode sfContractIdNode = xmlDoc.CreateElement("SFContractId", XmlNameSpace);
            sfContractIdNode.InnerText = m_SFContractId;
            sfNode.AppendChild(sfContractIdNode);

            XmlNode sfCaseIdNode = xmlDoc.CreateElement("SFCaseId", XmlNameSpace);
            sfCaseIdNode.InnerText = m_SFCaseId;
            sfNode.AppendChild(sfCaseIdNode);
            // ──────────────────────────────────────────────────────────────────────

            XmlNode signerVisibilityNode = xmlDoc.CreateElement("EnforceSignerVisibility", XmlNameSpace);
            signerVisibilityNode.InnerText = EnforceSignerVisibility.ToString().ToLower();
            envelopeNode.AppendChild(signerVisibilityNode);

            XmlNode wetSignNode = xmlDoc.CreateElement("EnableWetSign", XmlNameSpace);
            wetSignNode.InnerText = EnableWetSign.ToString().ToLower();
            envelopeNode.AppendChild(wetSignNode);

            // ADD DOCUMENTS.
            XmlNode nodeDocuments = xmlDoc.CreateElement("Documents", XmlNameSpace);
            envelopeNode.AppendChild(nodeDocuments);

            foreach (Document d in this.Documents)
            {
                XmlNode nodeDocument = xmlDoc.CreateElement("Document", XmlNameSpace);
                nodeDocuments.AppendChild(nodeDocument);

                XmlNode newNode = xmlDoc.CreateElement("ID", XmlNameSpace);
                // -1 means no sequential id yet and is written as an empty element.
                newNode.InnerText = (d.SequentialId == -1) ? string.Empty : "" + d.SequentialId;
                nodeDocument.AppendChild(newNode);

                newNode = xmlDoc.CreateElement("Name", XmlNameSpace);
                newNode.InnerText = d.Name;
                nodeDocument.AppendChild(newNode);

                newNode = xmlDoc.CreateElement("NumPages", XmlNameSpace);
                newNode.InnerText = "" + d.Pages;
                nodeDocument.AppendChild(newNode);

                newNode = xmlDoc.CreateElement("TransformPdfFields", XmlNameSpace);
                newNode.InnerText = d.TransformPdfFields.ToString().ToLower();
                nodeDocument.AppendChild(newNode);

                // Append the supplied signer info to the document:
                if (d.SuppliedBySigner)
                {
                    newNode = xmlDoc.CreateElement("SuppliedBySigner", XmlNameSpace);
                    newNode.InnerText = d.SuppliedBySigner.ToString().ToLower();
                    nodeDocument.AppendChild(newNode);

                    newNode = xmlDoc.CreateElement("AttachmentDescription", XmlNameSpace);
                    newNode.InnerText = d.AttachmentDescription;
                    nodeDocument.AppendChild(newNode);

                    newNode = xmlDoc.CreateElement("AttachmentInstructions", XmlNameSpace);
                    newNode.InnerText = d.AttachmentInstructions;
                    nodeDocument.AppendChild(newNode);
                }
            }






            // ADD RECIPIENTS.
            XmlNode nodeRecipients = xmlDoc.CreateElement("Recipients", XmlNameSpace);
            envelopeNode.AppendChild(nodeRecipients);

            foreach (Recipient r in this.Recipients)
            {
                // Envelope recipients must belong to the envelope. A recipient whose parent is a
                // template stops the save with an exception.
                if (r.Parent is Template)
                {
                    throw new Exception(string.Format("Envelope recipients collection contains a Recipient {0} that has Parent property not set to Envelope.", r.DisplayNameWithRoutingOrder));
                }

                XmlNode nodeRecipient = xmlDoc.CreateElement("Recipient", XmlNameSpace);
                nodeRecipients.AppendChild(nodeRecipient);

                XmlNode newNode = xmlDoc.CreateElement("ID", XmlNameSpace);
                newNode.InnerText = (r.SequentialId == -1) ? string.Empty : "" + r.SequentialId;
                nodeRecipient.AppendChild(newNode);

                newNode = xmlDoc.CreateElement("UserName", XmlNameSpace);
                newNode.InnerText = r.Name;
                nodeRecipient.AppendChild(newNode);

                newNode = xmlDoc.CreateElement("Email", XmlNameSpace);
                newNode.InnerText = r.Email;
                nodeRecipient.AppendChild(newNode);

                newNode = xmlDoc.CreateElement("RoleName", XmlNameSpace);
                newNode.InnerText = r.RoleName;
                nodeRecipient.AppendChild(newNode);

                newNode = xmlDoc.CreateElement("SignerName", XmlNameSpace);
                newNode.InnerText = r.SignerName;
                nodeRecipient.AppendChild(newNode);

                newNode = xmlDoc.CreateElement("Type", XmlNameSpace);
                newNode.InnerText = r.RecipientType.ToString();
                nodeRecipient.AppendChild(newNode);

                newNode = xmlDoc.CreateElement("AccessCode", XmlNameSpace);
                newNode.InnerText = r.AccessCode;
                nodeRecipient.AppendChild(newNode);

                newNode = xmlDoc.CreateElement("RequireIDLookup", XmlNameSpace);
                newNode.InnerText = r.RequireIdLookup.ToString().ToLower();
                nodeRecipient.AppendChild(newNode);

                newNode = xmlDoc.CreateElement("RoutingOrder", XmlNameSpace);
                newNode.InnerText = r.RoutingOrder.ToString();
                nodeRecipient.AppendChild(newNode);

                // docusign 3.5 feature
                newNode = xmlDoc.CreateElement("BulkRecipient", XmlNameSpace);
                newNode.InnerText = r.BulkRecipient.ToString().ToLower();
                nodeRecipient.AppendChild(newNode);

                // BulkRecipientNumber is only written for bulk recipients.
                if (r.BulkRecipient)
                {
                    newNode = xmlDoc.CreateElement("BulkRecipientNumber", XmlNameSpace);
                    newNode.InnerText = r.BulkRecipientNumber.ToString();
                    nodeRecipient.AppendChild(newNode);
                }

                // docusign 3.7 feature
                newNode = xmlDoc.CreateElement("Note", XmlNameSpace);
                newNode.InnerText = r.Note;
                nodeRecipient.AppendChild(newNode);


            }

            XmlNode nodeBulk = xmlDoc.CreateElement("BulkRecipientFilename", XmlNameSpace);
            nodeBulk.InnerText = this.BulkRecipientFilename;
            envelopeNode.AppendChild(nodeBulk);

            XmlNode subjectNode = xmlDoc.CreateElement("Subject", XmlNameSpace);
            subjectNode.InnerText = this.Subject;
            envelopeNode.AppendChild(subjectNode);

            XmlNode messageNode = xmlDoc.CreateElement("EmailBlurb", XmlNameSpace);
            messageNode.InnerText = this.Body;
            envelopeNode.AppendChild(messageNode);

            XmlNode navNode = xmlDoc.CreateElement("AutoNavigation", XmlNameSpace);
            navNode.InnerText = this.AutoNavigation.ToString().ToLower();
            envelopeNode.AppendChild(navNode);

            XmlNode vaultingNode = xmlDoc.CreateElement("Vaulting", XmlNameSpace);
            vaultingNode.InnerText = this.Vaulting.ToString();
            envelopeNode.AppendChild(vaultingNode);


            Template.SaveEnvelopeFieldsToXML(m_envelopeFields, xmlDoc, envelopeNode);

            // pre-tagged documents
            XmlNode preTagDocsNode = xmlDoc.CreateElement("PreTaggedDocuments", XmlNameSpace);
            envelopeNode.AppendChild(preTagDocsNode);

            foreach (Template temp in this.PreTaggedDocuments)
            {
                Document d = temp.Document;

                XmlNode nodePreTagDoc = xmlDoc.CreateElement("PreTaggedDocument", XmlNameSpace);
                System.Xml.XmlElement nodePreTagDocElement = nodePreTagDoc as System.Xml.XmlElement;
                // When the pre-tagged template has no single Document, the smallest document id
                // among its documents is used instead.
                nodePreTagDocElement.SetAttribute("DocumentId", (d != null) ? d.SequentialId.ToString() : temp.GetMinDocumentId().ToString());
                preTagDocsNode.AppendChild(nodePreTagDoc);

                temp.SaveToXml(nodePreTagDoc, false);
            }

            // add tab overlays
            {
                XmlNode tabOverlaysNode = xmlDoc.CreateElement("TabOverlays", XmlNameSpace);
                envelopeNode.AppendChild(tabOverlaysNode);

                foreach (Template tabOverlay in this.TabOverlays)
                {
                    XmlNode tabOverlayNode = xmlDoc.CreateElement("TabOverlay", XmlNameSpace);
                    System.Xml.XmlElement tabOverlayElement = tabOverlayNode as System.Xml.XmlElement;
                    tabOverlayElement.SetAttribute("DocumentId", tabOverlay.Document.SequentialId.ToString());
                    tabOverlaysNode.AppendChild(tabOverlayNode);

                    tabOverlay.SaveToXml(tabOverlayNode, false);
                }
            }

            // add tab data for recipients.
            {
                XmlNode nodeTabDatas = xmlDoc.CreateElement("Tabs", XmlNameSpace);
                envelopeNode.AppendChild(nodeTabDatas);

                List<Guid> anchorTabGroupIdsTraversed = new List<Guid>();

                // create a tab data and save to it
                foreach (Tab tab in this.Tabs)
                {
                    if (tab.Document != null)
                    {

                        // make sure we don't save an anchor tab twice
                        if (tab.Anchored)
                        {
                            if (anchorTabGroupIdsTraversed.Contains(tab.AnchorTabGroupId))
                                continue;

                            anchorTabGroupIdsTraversed.Add(tab.AnchorTabGroupId);
                        }
                        string elementName = (tab.Anchored) ? "AnchorTab" : "Tab";
                        XmlNode nodeTab = xmlDoc.CreateElement(elementName, XmlNameSpace);

                        // new webservice locked / required attributes
                        if (tab.Locked)
                            (nodeTab as XmlElement).SetAttribute("locked", "true");

                        if (tab.Required)
                            (nodeTab as XmlElement).SetAttribute("required", "true");


                        nodeTabDatas.AppendChild(nodeTab);

                        XmlNode childTabDataNode = xmlDoc.CreateElement("DocumentID", XmlNameSpace);
                        childTabDataNode.InnerText = (tab.SequentialDocId == -1) ? string.Empty : "" + tab.SequentialDocId;
                        nodeTab.AppendChild(childTabDataNode);

                        childTabDataNode = xmlDoc.CreateElement("RecipientID", XmlNameSpace);
                        childTabDataNode.InnerText = (tab.SequentialRecipientId == -1) ? string.Empty : "" + tab.SequentialRecipientId;
                        nodeTab.AppendChild(childTabDataNode);


                        // Anchored tabs carry no page or coordinates, since their position comes
                        // from the anchor.
                        if (!tab.Anchored)
                        {
                            childTabDataNode = xmlDoc.CreateElement("PageNumber", XmlNameSpace);
                            childTabDataNode.InnerText = "" + tab.PageNumber;
                            nodeTab.AppendChild(childTabDataNode);

                            // save the X and Y coordinates
                            childTabDataNode = xmlDoc.CreateElement("XPosition", XmlNameSpace);
                            childTabDataNode.InnerText = "" + tab.X;
                            nodeTab.AppendChild(childTabDataNode);

                            childTabDataNode = xmlDoc.CreateElement("YPosition", XmlNameSpace);
                            childTabDataNode.InnerText = "" + tab.Y;
                            nodeTab.AppendChild(childTabDataNode);
                        }



                        Template.SaveTabPropertiesToXML(tab, xmlDoc, nodeTab);



                    }

                }

            }


            //update PDFBytes

            {
                XmlElement nodeDocument;

                XmlNode nodePDFBytes = xmlDoc.CreateElement("PDFBytes", XmlNameSpace);
                envelopeNode.AppendChild(nodePDFBytes);

                // add bytes for each envelope documents
                foreach (Document d in this.Documents)
                {

                    // Only documents with loaded bytes are embedded. Signer-supplied documents are
                    // skipped because they have no file content of their own.
                    if (d.PdfBytes != null)
                    {
                        if (!d.SuppliedBySigner)
                        {
                            nodeDocument = xmlDoc.CreateElement("Document", XmlNameSpace);
                            nodeDocument.InnerText = Convert.ToBase64String(d.PdfBytes);
                            nodeDocument.SetAttribute("id", d.SequentialId.ToString());
                            nodePDFBytes.AppendChild(nodeDocument);
                        }
                    }

                }


                // add bytes for each prototype documents
                foreach (Template template in this.PreTaggedDocuments)
                {
                    Document d = template.Document;

                    if (d != null && d.PdfBytes != null)
                    {
                        nodeDocument = xmlDoc.CreateElement("Document", XmlNameSpace);
                        nodeDocument.InnerText = Convert.ToBase64String(d.PdfBytes);
                        nodeDocument.SetAttribute("id", d.SequentialId.ToString());
                        nodePDFBytes.AppendChild(nodeDocument);
                    }
                }


                {
                    string oldFilename = FileName;

                    // The file name follows the current subject and is made unique in the folder.
                    // Example: a subject of "Lease" gives "Lease.dsx", or the next free name when
                    // that one is taken by another file.
                    FileName = FileHandlers.GetSuggestedFileNameNoExtension(this.Subject) + ".dsx";
                    if (FileName != oldFilename)
                        FileName = DocuSignFile.GetNextAvailableFileName(FileName, Directory);

                    string fullPath = Path.Combine(this.Directory, FileName);

                    xmlDoc.Save(fullPath);

                    // if the save succeeded, delete the old file,
                    // if the filename has changed.
                    if (!string.IsNullOrEmpty(oldFilename) && oldFilename != FileName)
                    {
                        File.Delete(Path.Combine(this.Directory, oldFilename));
                    }
                    SetDirty(this, false);
                }

            }
        }

        /// <summary>
        /// Sets the LoadingErrorText property of the envelope for use in the GridView UI.
        /// </summary>
        /// <param name="description">description of the error encounterd</param>
        public override void SetLoadingErrorText(string description)
        {
            // The subject is used as the place to show a load error in the grid view.
            Subject = string.Format(Resources.ErrorLoading_GridView, description);
        }

        /// <summary>
        /// Returns 0 when there are no documents.
        /// </summary>
        public int GetMaxDocumentId()
        {
            int maxId = 0;

            foreach (Document d in GetAllEnvelopeAndTemplateDocuments())
            {
                if (d.SequentialId > maxId)
                    maxId = d.SequentialId;
            }

            return maxId;
        }

        /// <summary>
        /// Looks at envelope recipients plus the recipients of pre-tagged and overlay templates.
        /// </summary>
        public int GetMaxBulkRecipientId()
        {
            int maxId = this.Recipients.GetMaxBulkRecipientId();

            foreach (Template temp in this.PreTaggedDocuments)
            {
                maxId = Math.Max(maxId, temp.GetMaxBulkRecipientId());
            }

            foreach (Template temp in this.TabOverlays)
            {
                maxId = Math.Max(maxId, temp.GetMaxBulkRecipientId());
            }

            return maxId;
        }
        // Sequential IDs are Documents: doc.SequentialId; and Recipients and (tabs: tab.SequentialRecipiengId and tab.SequentialDocId):
        private void UpdateSequentialIdsForDisk()
        {
            // step #1, give the documents new ids in the order they appear on the window list:
            List<Document> allDocs = GetAllEnvelopeAndTemplateDocuments();

            int nextDocId = 1;

            foreach (Document doc in allDocs)
            {
                doc.SequentialId = nextDocId++;
            }

            // step #2, give the recipients new ids in the order they appear on the recipient window list:
            int nextRecipientId = 1;

            List<Recipient> recipients = GetAllEnvelopeAndTemplateRecipients();

            foreach (Recipient r in recipients)
            {
                // The renumbering is internal bookkeeping, so dirty events are suppressed around
                // the assignment.
                r.SuppressDirtyEvents = true;
                r.SequentialId = nextRecipientId;
                r.SuppressDirtyEvents = false;
                ++nextRecipientId;
            }

            // step #3, give the tabs new ids based on the new ids that they have of their recipient and their doc (before including templates)
            TabCollection tabs = GetAllEnvelopeAndTemplateTabs();

            foreach (Tab tab in tabs)
            {
                //there was a rare instance, where a user may have specified a wrong id so we will not make an effort to read it from the file.
                //basically a Tab.DocumentID element file in the .dsx contained xml element value for different tab.
                //this has been fixed for 3.8 and later. So for now we need to recalculate the SequentialDocId before each save.
                tab.SequentialDocId = tab.Document.SequentialId;

                // Linear search by Guid. If no recipient matches, the tab keeps its old
                // SequentialRecipientId.
                foreach (Recipient r in recipients)
                {
                    if (r.Id == tab.RecipientId)
                    {
                        tab.SequentialRecipientId = r.SequentialId;
                        break;
                    }
                }
            }



        }

        // Sequential IDs are Documents: doc.SequentialId; and Recipients and (tabs: tab.SequentialRecipiengId and tab.SequentialDocId):
        public void UpdateSequentialIdsForSending(int bulkIndex)
        {
            // step #1, give the documents new ids in the order they appear on the window list:
            List<Document> allDocs = GetAllEnvelopeAndTemplateDocuments();

            int nextDocId = 1;

            foreach (Document doc in allDocs)
            {
                doc.SequentialId = nextDocId++;
            }

            // step #2, give the recipients new ids in the order they appear on the recipient window list:
            int nextRecipientId = 1;

            IDictionary<Recipient.OneNameEmailSignerNameRoutingOrder, List<Recipient>> recipGroups = this.RecipientNameEmailRoutingOrderGroups(bulkIndex);

            // The groups come from a SortedList, so ids follow key order and not on-screen order.
            foreach (List<Recipient> list in recipGroups.Values)
            {
                foreach (Recipient r in list)
                    r.SequentialId = nextRecipientId;

                ++nextRecipientId;
            }

            // step #3, give the tabs new ids based on the new ids that they have of their recipient and their doc (before including templates)
            TabCollection tabs = GetAllEnvelopeAndTemplateTabsToSend(bulkIndex);

            foreach (Tab tab in tabs)
            {
                //there was a rare instance, where a user may have specified a wrong id so we will not make an effort to read it from the file.
                //basically a Tab.DocumentID element file in the .dsx contained xml element value for different tab.
                //this has been fixed for 3.8 and later. So for now we need to recalculate the SequentialDocId before each save.
                tab.SequentialDocId = tab.Document.SequentialId;

                // GetAllEnvelopeAndTemplateTabsToSend only returns tabs whose recipient was found
                // by id. That lookup is what keeps the recipient from being null here.
                tab.SequentialRecipientId = this.GetRecipientById(tab.RecipientId).SequentialId;
            }
        }

        /// <summary>
        /// Gets name and email for the given recipient for the given index if it is a bulk recipient, otherwise name and email don't change.
        /// 
        /// NOTE: Uses the in-memory parse result.  Ensure that ParseCvsFile() or LoadBulkEnvelopesDataCollection()
        /// gets called at the right time.
        /// </summary>
        /// <param name="recipient">Only bulk recipients change.</param>
        /// <param name="bulkEnvelopeIndex">0 based index</param>
        /// <returns></returns>
        private Recipient.OneNameEmailBulk GetRecipientNameEmailAndRoutingOrder(Recipient recipient, int bulkEnvelopeIndex)
        {
            if (recipient.BulkRecipient)
            {
                if (bulkEnvelopeIndex < 0 || bulkEnvelopeIndex >= this.BulkRecipientEnvelopesList.Count)
                    throw new ArgumentOutOfRangeException("bulkIndex");

                // The cast to ushort assumes bulk recipient numbers fit in 0..65535.
                Recipient.OneNameEmailBulk bulkRecip = this.BulkRecipientEnvelopesList[bulkEnvelopeIndex].GetBulkRecipient((ushort)recipient.BulkRecipientNumber, recipient.RoutingOrder);

                if (bulkRecip == null)
                {
                    // Index + 1 turns the 0-based index into the 1-based envelope number shown to
                    // the user. Index 0 is reported as envelope 1.
                    throw new BulkRecipientFileException(string.Format("Bulk recipient with number {0} and routing order {1} was not found in CSV file for envelope {2}", recipient.BulkRecipientNumber, recipient.RoutingOrder, bulkEnvelopeIndex + 1));
                }

                return new Recipient.OneNameEmailBulk(bulkRecip.Name, bulkRecip.Email, bulkRecip.SignerName, recipient.RoutingOrder, bulkRecip.AccessCode, bulkRecip.IdCheck, bulkRecip.Note, bulkRecip.BulkSubject, bulkRecip.BulkMessage, bulkRecip.BulkEnvelopeFields, bulkRecip.BulkCustomTabsData);
            }
            else
                return new Recipient.OneNameEmailBulk(recipient.Name, recipient.Email, recipient.SignerName, recipient.RoutingOrder);
        }

        /// <summary>
        /// Determines if the given bulk recipient is to be sent in the envelope at the given index.
        /// If the recipient is not a bulk recipient, true is always returned.
        /// 
        /// NOTE: Uses the in-memory parse result.  Ensure that ParseCvsFile() or LoadBulkEnvelopesDataCollection()
        /// gets called at the right time.
        /// </summary>
        /// <param name="recipient">Only bulk recipients result in any combination of name, email, or routing order change in the send envelope.</param>
        /// <param name="bulkEnvelopeIndex">0 based index</param>
        private bool IsBulkRecipientAssigned(Recipient recipient, int bulkEnvelopeIndex)
        {
            try
            {
                Recipient.OneNameEmailBulk bulkRecip = GetRecipientNameEmailAndRoutingOrder(recipient, bulkEnvelopeIndex);

                // A CSV row with an empty email counts as an unused slot for this envelope.
                if (string.IsNullOrEmpty(bulkRecip.Email))
                    throw new ApplicationException("Email is null");

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public Document GetAllEnvelopeAndTemplateDocument(Guid id)
        {
            foreach (Document d in GetAllEnvelopeAndTemplateDocuments())
            {
                if (d.Id == id)
                    return d;
            }

            throw new ArgumentException("Document not found.");
        }

        public Document GetAllEnvelopeAndTemplateDocument(int sequentialId)
        {
            foreach (Document d in GetAllEnvelopeAndTemplateDocuments())
            {
                if (d.SequentialId == sequentialId)
                    return d;
            }

            return null;
        }

        public bool ContainsAllEnvelopeAndTemplateDocument(Guid id)
        {
            foreach (Document d in GetAllEnvelopeAndTemplateDocuments())
            {
                if (d.Id == id)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Documents are ordered by their current SequentialId, and the order of this list becomes
        /// the new numbering in UpdateSequentialIdsForDisk and UpdateSequentialIdsForSending. Equal
        /// ids are kept apart by adding 0.01 to the sort key, so the first of two documents with id
        /// 3 sorts at 3.0 and the next at 3.01. Among equal ids, envelope documents come first,
        /// then pre-tagged documents, then overlay documents.
        /// </summary>
        public List<Document> GetAllEnvelopeAndTemplateDocuments()
        {
            List<Document> all = new List<Document>();
            // The key is a float so that tie-breaking fractions can sit between whole ids. Any id
            // of -1 sorts ahead of every numbered document.
            SortedList<float, Document> byBestIntegerGuess = new SortedList<float, Document>();

            float bestIntegerGuess;

            foreach (Document d in this.Documents)
            {
                bestIntegerGuess = d.SequentialId;

                // A SortedList rejects duplicate keys, so the key is nudged until it is free.
                // Three documents with id 2 get the keys 2.0, 2.01 and 2.02, and they keep the
                // order in which they were added.
                while (byBestIntegerGuess.ContainsKey(bestIntegerGuess))
                    bestIntegerGuess += 0.01f;

                byBestIntegerGuess.Add(bestIntegerGuess, d);
            }

            foreach (Template temp in this.PreTaggedDocuments)
            {
                foreach (Document d in temp.Documents)
                {
                    bestIntegerGuess = d.SequentialId;

                    while (byBestIntegerGuess.ContainsKey(bestIntegerGuess))
                        bestIntegerGuess += 0.01f;

                    byBestIntegerGuess.Add(bestIntegerGuess, d);
                }
            }

            foreach (Template temp in this.TabOverlays)
            {
                foreach (Document d in temp.Documents)
                {
                    // An overlay's own Document is left out here. Only the other documents held by
                    // the overlay template are counted.
                    if (temp.Document == null || (temp.Document != null && d.Id != temp.Document.Id))
                    {
                        bestIntegerGuess = d.SequentialId;

                        while (byBestIntegerGuess.ContainsKey(bestIntegerGuess))
                            bestIntegerGuess += 0.01f;

                        byBestIntegerGuess.Add(bestIntegerGuess, d);
                    }
                }
            }

            foreach (Document d in byBestIntegerGuess.Values)
            {
                all.Add(d);
            }

            return all;
        }

        public IList<Document> GetAllEnvelopeAndTemplateSignerAttachments()
        {
            IList<Document> supplied = new List<Document>();

            foreach (Document d in this.Documents)
            {
                if (d.SuppliedBySigner)
                    supplied.Add(d);
            }

            foreach (Template temp in this.PreTaggedDocuments)
            {
                foreach (Document d in temp.Documents)
                {
                    if (d.SuppliedBySigner)
                        supplied.Add(d);
                }
            }

            foreach (Template temp in this.TabOverlays)
            {
                foreach (Document d in temp.Documents)
                {
                    if (d.SuppliedBySigner)
                        supplied.Add(d);
                }
            }

            return supplied;
        }

        /// <summary>
        /// Counts the recipients, one count for each distinct email address only counted once.
        /// </summary>
        /// <param name="maxSigner">This is the routing order of the recipient
        /// highest in routing order not counting the carbon copies. 
        /// So even if a carbon copy has the highest routing order 
        /// this parameter will bethe highest routing order excluding the carbon copies.</param>
        /// <param name="carbonCopies">The number of distinct carbon copy recipients.</param>
        public uint CountEnvelopeRecipients(out uint carbonCopies, out uint maxSigner)
        {
            return Recipient.CountGroupedRecipients(this, out carbonCopies, out maxSigner);
        }

        /// <summary>
        /// This delegate return a number not including the carbon copies.
        /// The intent is to include the recipients for the envelope choose.
        /// </summary>
        public delegate uint CountRecipients(out uint carbonCopies, out uint maxSigner);

        /// <param name="recipient">null if the user is creating a new recipient.</param>
        public static void RoutingOrderPopUpState(CountRecipients countRecipients, RecipientTypeCode recipientType, Recipient recipient, out uint maxRoutingOrder, out int selectedItem, out bool enabled)
        {
            uint carbonCopies, maxSigner;

            uint recipientCount = countRecipients(out carbonCopies, out maxSigner);
            // This assumes the count includes the carbon copies. Unsigned arithmetic means a count
            // smaller than carbonCopies would wrap.
            uint maxOrder = recipientCount - carbonCopies;

            if (recipientType == RecipientTypeCode.CarbonCopy)
            {
                enabled = false;

                maxRoutingOrder = maxOrder + 1;

                // A signer being changed into a carbon copy is already counted among the signers,
                // so one place is taken off.
                if (recipient != null && recipient.RecipientType != RecipientTypeCode.CarbonCopy)
                    --maxRoutingOrder;

                if (maxSigner + 1 > maxRoutingOrder)
                    selectedItem = (int)maxRoutingOrder;
                else
                    selectedItem = (int)maxSigner + 1;
            }
            else
            {
                enabled = true;

                maxRoutingOrder = maxOrder;


                if (recipient == null)	// no recipient defined, so pretend we have 1 more so combo range is not empty
                {
                    ++maxRoutingOrder;
                    selectedItem = 1;
                }
                else
                {
                    // A carbon copy being changed into a signer adds one signer place.
                    if (recipient.RecipientType == RecipientTypeCode.CarbonCopy)
                        ++maxRoutingOrder;

                    // A stored order above the range is shown as the highest allowed choice.
                    if (recipient.RoutingOrder > maxRoutingOrder)
                        selectedItem = (int)maxRoutingOrder;
                    else
                        selectedItem = (int)recipient.RoutingOrder;


                }
            }




        }
        /// <summary>
        /// Keeps non-carbon-copy routing orders within 1..65535, then puts every carbon copy one
        /// after the highest signer. Example: signers at 1 and 4 move the carbon copies to 5.
        /// </summary>
        public void MakeRoutingOrdersValid()
        {

            uint carbonCopies, maxSigner;

            uint recipientCount = Recipient.CountGroupedRecipients(this, out carbonCopies, out maxSigner);

            if (recipientCount == 0)
                return; // no recipients at all, nothing to verify

            uint maxAllowedSigner = ushort.MaxValue;

            uint biggestSigner;

            ClipRoutingOrders(maxAllowedSigner, out biggestSigner);

            AdjustCarbonCopies(biggestSigner);
        }

        /// <summary>
        /// Clips the Routing Orders to the specified limit for (non-carbon-copy, active (not-signed, not-declined))
        /// Outputs the biggest routing order of remaining signers
        /// </summary>
        /// <param name="maxAllowedSigner"></param>
        /// <param name="biggestSigner"></param>
        private void ClipRoutingOrders(uint maxAllowedSigner, out uint biggestSigner)
        {
            biggestSigner = 0;

            foreach (Recipient r in this.Recipients)
            {
                ClipSigner(r, maxAllowedSigner, ref biggestSigner);
            }


            foreach (Template temp in this.PreTaggedDocuments)
            {
                foreach (Recipient r in temp.Recipients)
                {
                    ClipSigner(r, maxAllowedSigner, ref biggestSigner);
                }
            }

            foreach (Template temp in this.TabOverlays)
            {
                foreach (Recipient r in temp.Recipients)
                {
                    ClipSigner(r, maxAllowedSigner, ref biggestSigner);
                }
            }
        }

        private static void ClipSigner(Recipient r, uint maxAllowedSigner, ref uint biggestSigner)
        {
            if (r.RecipientType != RecipientTypeCode.CarbonCopy)
            {
                // Values above the limit are cut to the limit, and 0 is raised to 1.
                if (r.RoutingOrder > maxAllowedSigner)
                    r.RoutingOrder = (ushort)maxAllowedSigner;
                else if (r.RoutingOrder < 1)
                    r.RoutingOrder = 1;

                if (r.RoutingOrder > biggestSigner)
                    biggestSigner = r.RoutingOrder;
            }
        }

        private void AdjustCarbonCopies(uint biggestSigner)
        {
            foreach (Recipient r in this.Recipients)
            {
                if (r.RecipientType == RecipientTypeCode.CarbonCopy)
                    r.RoutingOrder = (ushort)(biggestSigner + 1);
            }
            // Only envelope and pre-tagged recipients are adjusted.
            foreach (Template temp in this.PreTaggedDocuments)
            {
                foreach (Recipient r in temp.Recipients)
                {
                    if (r.RecipientType == RecipientTypeCode.CarbonCopy)
                        r.RoutingOrder = (ushort)(biggestSigner + 1);
                }
            }
        }

        public IList<string> GetAllEnvelopeAndTemplateRecipientNames()
        {
            List<string> names = new List<string>();

            foreach (Recipient r in GetAllEnvelopeAndTemplateRecipients())
            {
                if (!r.BulkRecipient)
                {
                    // In-person signers are listed by their signer name, and everyone else by
                    // name. Bulk recipients are left out because their names come from the CSV.
                    string name = (r.RecipientType == RecipientTypeCode.InPersonSigner) ? r.SignerName : r.Name;

                    if (!names.Contains(name))
                    {
                        names.Add(name);
                    }
                }
            }
            return names;
        }

        public IList<string> GetInPersonSignerEnvelopeAndTemplateRecipientNames()
        {
            List<string> names = new List<string>();

            foreach (Recipient r in GetAllEnvelopeAndTemplateRecipients())
            {
                if (!r.BulkRecipient && r.RecipientType == RecipientTypeCode.InPersonSigner)
                {
                    if (!names.Contains(r.SignerName))
                    {
                        names.Add(r.SignerName);
                    }
                }
            }
            return names;
        }

        public IList<string> GetNonInPersonSignerEnvelopeAndTemplateRecipientEmails()
        {
            List<string> emails = new List<string>();

            foreach (Recipient r in GetAllEnvelopeAndTemplateRecipients())
            {
                if (!r.BulkRecipient && r.RecipientType != RecipientTypeCode.InPersonSigner)
                {
                    if (!emails.Contains(r.Email))
                    {
                        emails.Add(r.Email);
                    }
                }
            }
            return emails;
        }

        public IList<string> GetAllEnvelopeAndTemplateRecipientEmails()
        {
            List<string> emails = new List<string>();

            foreach (Recipient r in GetAllEnvelopeAndTemplateRecipients())
            {
                if (!r.BulkRecipient && !emails.Contains(r.Email))
                {
                    emails.Add(r.Email);
                }
            }

            return emails;
        }

        /// <summary>
        /// Envelope recipients, then overlay recipients, then pre-tagged recipients, then sorted
        /// with RecipientComparer. Many callers take the sorted order as the on-screen order.
        /// </summary>
        public List<Recipient> GetAllEnvelopeAndTemplateRecipients()
        {
            return GetSortedEnvelopeAndTemplateRecipients();
        }

        public List<Recipient> GetSortedEnvelopeAndTemplateRecipients()
        {
            List<Recipient> recipients = new List<Recipient>();

            recipients.AddRange(this.Recipients);

            foreach (Template temp in this.TabOverlays)
            {
                foreach (Recipient r in temp.Recipients)
                {
                    recipients.Add(r);
                }
            }

            foreach (Template temp in this.PreTaggedDocuments)
            {
                foreach (Recipient r in temp.Recipients)
                {
                    recipients.Add(r);
                }
            }

            recipients.Sort(new RecipientComparer());

            return recipients;
        }

        public TabCollection GetAllEnvelopeAndTemplateTabs()
        {
            TabCollection tabs = new TabCollection(this.Parent);

            foreach (Tab t in this.Tabs)
            {
                tabs.Add(t);
            }

            foreach (Template temp in this.TabOverlays)
            {
                foreach (Recipient r in temp.Recipients)
                {
                    foreach (Tab t in r.Tabs)
                    {
                        tabs.Add(t);
                    }

                }
            }

            foreach (Template temp in this.PreTaggedDocuments)
            {
                foreach (Recipient r in temp.Recipients)
                {
                    foreach (Tab t in r.Tabs)
                    {
                        tabs.Add(t);
                    }


                }
            }

            return tabs;
        }

        /// <summary>
        /// The tab-level counterpart of GetRecipientsToSend. A tab goes out only when its recipient
        /// is non-bulk or is assigned in this bulk entry.
        /// </summary>
        public TabCollection GetAllEnvelopeAndTemplateTabsToSend(int bulkEnvelopeIndex)
        {
            TabCollection tabs = new TabCollection(this.Parent);

            Recipient r;

            foreach (Tab t in this.Tabs)
            {
                // Every envelope tab must point at a recipient that exists. A null result would
                // fail on the next line.
                r = this.GetRecipientById(t.RecipientId);

                if (!r.BulkRecipient || (r.BulkRecipient && IsBulkRecipientAssigned(r, bulkEnvelopeIndex)))
                    tabs.Add(t);
            }

            foreach (Template temp in this.TabOverlays)
            {
                foreach (Recipient tempRecip in temp.Recipients)
                {
                    if (!tempRecip.BulkRecipient || (tempRecip.BulkRecipient && IsBulkRecipientAssigned(tempRecip, bulkEnvelopeIndex)))
                    {
                        foreach (Tab t in tempRecip.Tabs)
                        {
                            tabs.Add(t);
                        }
                    }
                }
            }

            foreach (Template temp in this.PreTaggedDocuments)
            {
                foreach (Recipient tempRecip in temp.Recipients)
                {
                    if (!tempRecip.BulkRecipient || (tempRecip.BulkRecipient && IsBulkRecipientAssigned(tempRecip, bulkEnvelopeIndex)))
                    {
                        foreach (Tab t in tempRecip.Tabs)
                        {
                            tabs.Add(t);
                        }
                    }
                }
            }

            return tabs;
        }

        /// <param name="id">The Id does not corespond to an index in the list.</param>
        public Recipient GetRecipientById(Guid id)
        {
            Recipient recipient = null;

            foreach (Recipient r in GetAllEnvelopeAndTemplateRecipients())
            {
                if (r.Id == id)
                {
                    recipient = r;
                    break;
                }
            }

            return recipient;
        }

        public List<int> GetBulkRecipientInEnvelopeIndices()
        {
            // Collects the distinct BulkRecipientIndex values in recipient order.
            List<int> actualEnvIndices = new List<int>();

            foreach (Recipient recip in GetAllEnvelopeAndTemplateRecipients())
            {
                if (recip.BulkRecipient && (!actualEnvIndices.Contains(recip.BulkRecipientIndex)))
                    actualEnvIndices.Add(recip.BulkRecipientIndex);
            }

            return actualEnvIndices;
        }

        public List<int> GetBulkRecipientInFileIndices()
        {
            List<int> csvRecipNums = new List<int>();

            foreach (int num in this.BulkRecipientEnvelopesList.BulkRecipientNumbers)
            {
                // CSV recipient numbers start at 1, and these indices start at 0, so number 3
                // becomes 2.
                csvRecipNums.Add(num - 1);
            }

            return csvRecipNums;
        }

        /// <summary>
        /// Carbon copy and certified delivery recipients cannot carry tabs. Their template tab
        /// lists are replaced by empty ones, and their envelope tabs are removed after the scan so
        /// the list being walked is not changed.
        /// </summary>
        public void RemoveExtraTabs()
        {
            foreach (Recipient recipient in GetAllEnvelopeAndTemplateRecipients())
            {
                if (recipient.RecipientType == RecipientTypeCode.CarbonCopy ||
                    recipient.RecipientType == RecipientTypeCode.CertifiedDelivery)
                {
                    recipient.Tabs = new TabCollection(recipient);

                    TabCollection tabRemoveList = new TabCollection(null);
                    foreach (Tab tab in this.Tabs)
                    {
                        if (tab.RecipientId == recipient.Id)
                            tabRemoveList.Add(tab);
                    }

                    foreach (Tab tab in tabRemoveList)
                    {
                        this.Tabs.Remove(tab);
                    }

                }
            }
        }

        /// <summary>
        /// Finds two anchored tabs of the same type with the same anchor text that are less than 5
        /// units apart. The envelope's own tab is preferred as the one returned. The loops are
        /// quadratic in the tab count.
        /// </summary>
        public Tab GetOneOverlappingAnchoredTab()
        {
            foreach (Tab tab1 in this.GetAllEnvelopeAndTemplateTabs())
            {
                foreach (Tab tab2 in this.GetAllEnvelopeAndTemplateTabs())
                {
                    if ((tab1.Id != tab2.Id) &&
                        (tab1.Anchored) &&
                        (tab2.Anchored) &&
                       (string.Equals(tab1.AnchorTabString, tab2.AnchorTabString)) &&
                       (tab1.DistanceTo(tab2) < 5) &&
                        (tab1.TabType == tab2.TabType))
                    {
                        return (tab1.Parent is Envelope) ? tab1 : tab2;
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Merge the Envelope Fields in this envelop to any duplicates found in the templates.
        /// </summary>
        /// <returns>The merged collection of Envelope Fields.</returns>
        public EnvelopeFieldsCollection GetAllEnvelopeAndTemplateEnvelopeFieldsMerged()
        {
            EnvelopeFieldsCollection envelopeFieldCollectionMerged = new EnvelopeFieldsCollection(this);
            envelopeFieldCollectionMerged.Merge(EnvelopeFields);

            foreach (Template template in TabOverlays)
            {
                envelopeFieldCollectionMerged.Merge(template.EnvelopeFields);
            }

            foreach (Template template in PreTaggedDocuments)
            {
                envelopeFieldCollectionMerged.Merge(template.EnvelopeFields);
            }

            return envelopeFieldCollectionMerged;
        }

        /// <summary>
        /// 1) Looks in the documents to see if the doc has a template already, if so just adds the recipients to
        /// the template, otherwise it creates a new template for the given document.
        /// 2) Creates Template objects for the non-first documents and adds all recipients to these Template objects.
        /// 
        /// NOTE: Does not handle any tabs! This is the responsibility of the calling layer.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="recipients">List of recipients that will be copied to the template.</param>
        /// <returns></returns>
        public Template CreateTemplate(Document d, RecipientCollection recipients)
        {
            Template t = d.Template;

            if (t == null)
            {
                t = new Template();
            }

            t.Recipients = recipients;

            t.Document = d;
            t.Description = "Auto generated template for " + d.Name;
            t.Name = d.Name;

            return t;
        }

        /// <summary>
        /// Sets the required flag to match the required flag on the given tab in all envelope and template tabs with 
        /// the same label.
        /// </summary>
        public void AutoPopulateFormFieldsWithSameLabelAndType(Tab formFieldRootTab)
        {
            // Only form field tabs with a label take part. Tabs without a label are never linked.
            if (formFieldRootTab.IsFormFieldTab && !string.IsNullOrEmpty(formFieldRootTab.Label))
            {
                this.Tabs.AutoPopulateFormFieldsWithSameLabelAndType(formFieldRootTab);

                foreach (Template t in this.PreTaggedDocuments)
                {
                    t.AutoPopulateFormFieldsWithSameLabelAndType(formFieldRootTab);
                }

                foreach (Template t in this.TabOverlays)
                {
                    t.AutoPopulateFormFieldsWithSameLabelAndType(formFieldRootTab);
                }
            }
        }

        public bool ContainsRecipientsWithSameRoleAndDifferentNameEmails(string roleName)
        {
            IList<Recipient> r = GetAllTemplateRecipientsByRoleName(roleName);

            // A throwaway collection is used only to reuse its same-role check, and the recipients
            // are not re-parented.
            RecipientCollection testColl = new RecipientCollection(new DocuSignFile());

            foreach (Recipient recipient in r)
            {
                if (string.Equals(recipient.RoleName, roleName))
                {
                    testColl.Add(recipient);
                }
            }

            return testColl.ContainsRecipientsWithSameRoleAndDifferentNameEmails(roleName);
        }

        public IList<Recipient> GetAllTemplateRecipientsByRoleName(string roleName)
        {
            List<Recipient> recipients = new List<Recipient>();

            foreach (Template t in this.TabOverlays)
            {
                recipients.AddRange(t.Recipients.GetRecipientsByRoleName(roleName));
            }

            foreach (Template t in this.PreTaggedDocuments)
            {
                recipients.AddRange(t.Recipients.GetRecipientsByRoleName(roleName));
            }

            return recipients;
        }

        /// <summary>
        /// Determines if the envelope is ready to send, and the list of messages produced by this check.
        /// </summary>
        public bool ReadyToSend(out ICollection<ValidationMessage> validationMessages)
        {
            validationMessages = new LinkedList<ValidationMessage>();

            if (string.IsNullOrEmpty(m_subject))
                validationMessages.Add(new ValidationMessage(ValidationMessageSeverity.Blocker, ValidationIdentifier.NoSubject, DocuSign.BraroRia.Common.Properties.Resources.ValidationMessage_NoSubject));

            if (GetAllEnvelopeAndTemplateDocuments().Count < 1)
                validationMessages.Add(new ValidationMessage(ValidationMessageSeverity.Blocker, ValidationIdentifier.NoDocuments, DocuSign.BraroRia.Common.Properties.Resources.ValidationMessage_NoDocuments));

            long totalSize = GetTotalDocumentSize();

            // The envelope is measured against the limit from GetMaxEnvelopeSize. Sizes are shown
            // in decimal megabytes, so 31,500,000 bytes shows as "31.50".
            if (totalSize > GetMaxEnvelopeSize(this))
            {
                string message = string.Format(DocuSign.BraroRia.Common.Properties.Resources.ValidationMessage_TooBig, (totalSize / 1e6).ToString("F"), (GetMaxEnvelopeSize(this) / 1e6).ToString("F"));
                validationMessages.Add(new ValidationMessage(ValidationMessageSeverity.Blocker, ValidationIdentifier.EnvelopeTooBig, message));
            }

            // bulk 
            if (this.ContainsBulkRecipient)
            {
                // The CSV is parsed again each time validation runs. A parse failure ends
                // validation at once, because the later checks read the parsed data.
                if (this.ParseBulkFile() != 0)
                {
                    validationMessages.Add(new ValidationMessage(ValidationMessageSeverity.Blocker, ValidationIdentifier.InvalidOrMissingBulkFile, this.BulkErrorString));
                    return false;
                }
            }
            string errorString = string.Empty;
            if (!IsValidBulkInfo(out errorString))
            {
                validationMessages.Add(new ValidationMessage(ValidationMessageSeverity.Blocker, ValidationIdentifier.InvalidOrMissingBulkFile,
                    string.Format("{0} {1}",DocuSign.BraroRia.Common.Properties.Resources.ValidationMessage_InvalidBulkInfo, errorString)));
                return false;
            }

            if (Recipient.RecipientsMergedByRole(this).Count < 1)
                validationMessages.Add(new ValidationMessage(ValidationMessageSeverity.Blocker, ValidationIdentifier.NoRecipients, DocuSign.BraroRia.Common.Properties.Resources.ValidationMessage_NoRecipients));
            else
            {
                bool foundSigner = false;

                foreach (Recipient recipient in Recipient.RecipientsMergedByRole(this))
                {
                    // Certified delivery counts as a signer for this check.
                    if (recipient.RecipientType == RecipientTypeCode.Signer ||
                        recipient.RecipientType == RecipientTypeCode.InPersonSigner ||
                        recipient.RecipientType == RecipientTypeCode.CertifiedDelivery)
                    {
                        foundSigner = true;
                        break;
                    }
                }

                if (!foundSigner)
                    validationMessages.Add(new ValidationMessage(ValidationMessageSeverity.Blocker, ValidationIdentifier.NoSenderOrCertifiedDeliveryRecipient, DocuSign.BraroRia.Common.Properties.Resources.ValidationMessage_NoSignerOrCD));
            }

            foreach (Recipient recipient in Recipient.RecipientsMergedByRole(this))
            {
                if (!recipient.BulkRecipient && string.IsNullOrEmpty(recipient.Email))
                {
                    validationMessages.Add(new ValidationMessage(ValidationMessageSeverity.Blocker, ValidationIdentifier.RecipientWithNoEmail, string.Format(DocuSign.BraroRia.Common.Properties.Resources.ValidationMessage_RecipientWithNoEmail, recipient.DisplayName)));
                    break;
                }
            }

            foreach (Recipient recipient in Recipient.RecipientsMergedByRole(this))
            {
                if (recipient.RequireAccessCode && string.IsNullOrEmpty(recipient.AccessCode))
                {
                    validationMessages.Add(new ValidationMessage(ValidationMessageSeverity.Blocker, ValidationIdentifier.NoAccessCodeWhenRequired, string.Format(DocuSign.BraroRia.Common.Properties.Resources.ValidationMessage_NoAccessCodeWhenRequired, recipient.DisplayNameWithRoutingOrder)));
                    break;
                }
            }


            TabCollection tempTabs = GetAllEnvelopeAndTemplateTabs();

            // DocuSign 3.8 feature: Ensure that if enforceSignerVisibility is true that for every signer there is at least one signable tab.
            if (EnforceSignerVisibility)
            {
                bool atLeastOneSignableTabPerSigner = true;

                // Each group must have at least one signing tab on one of its members. Groups
                // whose first member is not a signer are skipped.
                foreach (List<Recipient> recipList in Recipient.GetGroupedandSortedRecipients(this, null).Values)
                {
                    // if current recipient group is not a needs to sign type recipient move to next group:
                    if (recipList[0].RecipientType != RecipientTypeCode.Signer)
                        continue;

                    bool recipientHasSignerTab = false;

                    foreach (Recipient sequentialRecipient in recipList)
                    {
                        TabCollection tabsForSequentialRecipient = tempTabs.SelectTabsForRecipient(sequentialRecipient.Id);

                        if (tabsForSequentialRecipient.ContainsSigningTab)
                        {
                            recipientHasSignerTab = true;
                            break;
                        }
                    }

                    if (!recipientHasSignerTab)
                    {
                        atLeastOneSignableTabPerSigner = false;
                        break;
                    }
                }

                if (!atLeastOneSignableTabPerSigner)
                {
                    // if user can set signer visibility, 
                    // appropriate message for initial verbose message
                    if (Preferences.CanSetDocumentSignerVisibility)
                    {
                        validationMessages.Add(new ValidationMessage(ValidationMessageSeverity.Blocker, ValidationIdentifier.SignerVisibilityEnforcedButNoSignerTabs, Resources.ValidationMessage_SignerVisibilityEnforcedButNoSignerTabs1));

                        // verbose supplemental message for user
                        validationMessages.Add(new ValidationMessage(ValidationMessageSeverity.Verbose, ValidationIdentifier.SignerVisibilityEnforcedButNoSignerTabs, Resources.ValidationMessage_SignerVisibilityEnforcedButNoSignerTabs2));
                    }

                        // otherwise, if this user cannot set signer visibility
                        // appropriate message for initial verbose message
                    else
                    {
                        validationMessages.Add(new ValidationMessage(ValidationMessageSeverity.Blocker, ValidationIdentifier.SignerVisibilityEnforcedButNoSignerTabs, Resources.ValidationMessage_SignerVisibilityEnforcedByAccountButNoSignerTabs1));

                        // verbose supplemental message for user
                        validationMessages.Add(new ValidationMessage(ValidationMessageSeverity.Verbose, ValidationIdentifier.SignerVisibilityEnforcedButNoSignerTabs, Resources.ValidationMessage_SignerVisibilityEnforcedByAccountButNoSignerTabs2));
                    }
                }
            }

            // Check for any recipients with matching names and email addresses but with different access codes
            const int firstBulkEnvelopeIndex = 0;
            IDictionary<Recipient.OneNameEmail, List<Recipient>> groupsNameEmail = RecipientNameEmailGroups(firstBulkEnvelopeIndex);

            foreach (List<Recipient> list in groupsNameEmail.Values)
            {
                Recipient r = Recipient.CombineRecipients(list);

                foreach (Recipient recip in list)
                {
                    // A non-empty access code that differs from the merged recipient's code is
                    // reported once for every such member.
                    if (!string.IsNullOrEmpty(recip.AccessCode) && (recip.AccessCode.CompareTo(r.AccessCode) != 0))
                    {
                        string message = string.Format(DocuSign.BraroRia.Common.Properties.Resources.ValidationMessage_DifferentAccessCodesForSameDestination, r.DisplayName, r.Email);
                        validationMessages.Add(new ValidationMessage(ValidationMessageSeverity.Blocker, ValidationIdentifier.DifferentAccessCodesForSameDestination, message));
                    }
                }
            }

            // DocuSign 3.8 feature: Ensure that if a document is marked as supplied by a recipient,
            // that at least one recipient is assigned a signer attachment tab for that document,
            // else signer's won't know where to attach the proper materials.
            bool foundUntaggedDocumentSuppliedBySigner = false;
            string untaggedDocumentName = null;
            foreach (Document doc in GetAllEnvelopeAndTemplateDocuments())
            {
                if (doc.SuppliedBySigner)
                {
                    bool docIsTaggedForSigner = false;

                    foreach (Tab t in GetAllEnvelopeAndTemplateTabs())
                    {
                        // Every tab must have a Document for this check to run.
                        if (t.Document.Id == doc.Id && t.TabType == TabTypeCode.SignerAttachment)
                            docIsTaggedForSigner = true;
                    }

                    if (!docIsTaggedForSigner)
                    {
                        foundUntaggedDocumentSuppliedBySigner = true;
                        untaggedDocumentName = doc.Name;
                        break;
                    }
                }
            }

            if (foundUntaggedDocumentSuppliedBySigner)
            {
                validationMessages.Add(new ValidationMessage(ValidationMessageSeverity.Blocker, ValidationIdentifier.DocumentSuppliedBySignerNotTagged, string.Format(Resources.ValidationMessage_NoSignerToSupplyDocument, untaggedDocumentName)));
            }

            // Require Envelope Fields
            List<int> marginalEnvelopeFields = new List<int>();
            EnvelopeFieldsCollection envelopeFields = GetAllEnvelopeAndTemplateEnvelopeFieldsMerged();
            for (int index = 0; index < envelopeFields.Count; index++)
            {
                // Envelope fields are numbered from 1 for both the preferences and the messages,
                // so field index 0 is reported as "1".
                int userFriendlyIndex = index + 1;
                if (Preferences.GetEnvelopeFieldRequired(userFriendlyIndex) || envelopeFields[index].Required)
                {
                    if (envelopeFields.Count < userFriendlyIndex || string.IsNullOrEmpty(envelopeFields[index].Value))
                    {
                        //We aren't necessarily missing the required field value
                        //if a recipient is bulk recipient and is providing required value
                        if (ContainsBulkRecipient)
                        {
                            bool isReallyMissing = false;

                            foreach (BulkEnvelopeData bulkEnvelopeData in BulkRecipientEnvelopesList)
                            {
                                try
                                {
                                    // goto the BulkEnvelopeData list and try to find there a record for this bulk recipient, then get it's envelope fields
                                    foreach (int bulkRecipientNumber in bulkEnvelopeData.BulkRecipientNumbers)
                                    {
                                        foreach (Recipient.OneNameEmailBulk bulkRecipient in bulkEnvelopeData.GetBulkRecipients(bulkRecipientNumber))
                                        {
                                            if (bulkRecipient.BulkEnvelopeFields.Length < userFriendlyIndex || (bulkRecipient.BulkEnvelopeFields.Length >= userFriendlyIndex &&
                                                string.IsNullOrEmpty(bulkRecipient.BulkEnvelopeFields[index])))
                                            {
                                                isReallyMissing = true;
                                            }
                                        }
                                    }
                                }
                                catch
                                {
                                    isReallyMissing = true;
                                }
                            }

                            if (isReallyMissing)
                            {
                                marginalEnvelopeFields.Add(userFriendlyIndex);
                            }
                        }
                        else
                        {
                            marginalEnvelopeFields.Add(userFriendlyIndex);
                        }
                    }
                }
            }

            if (marginalEnvelopeFields.Count > 0)
            {
                string badFields = ""; ;
                //create a comma separated string
                foreach (int field in marginalEnvelopeFields)
                {
                    badFields += string.Format("{0}, ", field);
                }
                //trim it and remove the last comma and the optional spacew before it
                badFields = badFields.TrimEnd(',', ' ');

                validationMessages.Add(new ValidationMessage(ValidationMessageSeverity.Blocker, ValidationIdentifier.RequiredEnvelopeFieldValueMissing, string.Format(DocuSign.BraroRia.Common.Properties.Resources.ValidationMessage_EnvelopeFieldValueMissing, badFields)));
            }

            // end docusign 3.8 checks
            return (validationMessages.Count == 0) ? true : false;
        }

        /// <summary>
        /// Gets the total un-compressed size of all the documents to be sent
        /// </summary>
        public long GetTotalDocumentSize()
        {
            long totalSize = 0;

            foreach (Document doc in GetAllEnvelopeAndTemplateDocuments())
            {
                if (doc.PdfBytes != null)
                    totalSize += doc.PdfBytes.Length;
            }

            return totalSize;
        }

        public bool ContainsBulkRecipient
        {
            get
            {
                foreach (Recipient recip in GetAllEnvelopeAndTemplateRecipients())
                {
                    if (recip.BulkRecipient)
                        return true;
                }

                return false;
            }
        }

        public bool ContainsBulkRecipientWithNumberAndRoutingOrder(int bulkRecipientNumber, int routingOrder)
        {
            foreach (Recipient recip in GetAllEnvelopeAndTemplateRecipients())
            {
                if (recip.BulkRecipient && recip.BulkRecipientNumber == bulkRecipientNumber)
                {
                    // A routing order of 0 matches any routing order.
                    if (routingOrder == Recipient.OneNameEmailSignerNameRoutingOrder.ANY_ROUTING_ORDER || routingOrder == recip.RoutingOrder)
                        return true;
                }
            }
            return false;
        }

        public bool ContainsRecipientWithNameEmailRoutingOrderAndSignerName(string name, string email, int routingOrder, string signerName)
        {
            foreach (Recipient recip in GetAllEnvelopeAndTemplateRecipients())
            {
                if (string.Equals(recip.Name, name) && string.Equals(recip.Email, email) && recip.RoutingOrder == routingOrder && string.Equals(recip.SignerName, signerName))
                {
                    return true;
                }
            }

            return false;
        }

        public bool ContainsCustomTab(string customTabLabel, bool dataFieldsOnly, bool tabsOfBulkRecipientsOnly)
        {
            return GetCustomTabsWithLabel(customTabLabel, dataFieldsOnly, tabsOfBulkRecipientsOnly).Count > 0;
        }

        public List<Tab> GetCustomTabsWithLabel(string customTabLabel, bool dataFieldsOnly, bool tabsOfBulkRecipientsOnly)
        {
            List<Tab> customTabs = new List<Tab>();

            foreach (Tab tab in this.Tabs)
            {
                if (tab.TabType == TabTypeCode.Custom && tab.Label.Equals(customTabLabel, StringComparison.InvariantCultureIgnoreCase))
                {
                    if (tab.FormFieldProperties.IsDataFieldTab || (!dataFieldsOnly))
                    {
                        Recipient recip = Recipient.GetRecipientById(this, null, tab.RecipientId);

                        if (!tabsOfBulkRecipientsOnly || (tabsOfBulkRecipientsOnly && recip.BulkRecipient))
                        {
                            customTabs.Add(tab);
                        }
                    }
                }
            }

            foreach (Template temp in this.TabOverlays)
            {
                customTabs.AddRange(temp.GetCustomTabsWithLabel(customTabLabel, dataFieldsOnly, tabsOfBulkRecipientsOnly));
            }

            foreach (Template temp in this.PreTaggedDocuments)
            {
                customTabs.AddRange(temp.GetCustomTabsWithLabel(customTabLabel, dataFieldsOnly, tabsOfBulkRecipientsOnly));
            }

            return customTabs;
        }

        /// <summary>
        /// Sets the bulk info properties to indicate that there are no more bulk recipients.
        /// </summary>
        public void RemoveBulkInfoOnLast()
        {
            if (!ContainsBulkRecipient)
                BulkRecipientFilename = null;
        }

        /// <summary>
        /// Gets or sets the data file (uri) containing bulk recipient and other sending info.
        /// Setting this property will clear any error and the recipients list.
        /// </summary>
        public string BulkRecipientFilename
        {
            get
            {
                return m_bulkRecipientFilename;
            }

            set
            {
                if (m_bulkRecipientFilename != value)
                {
                    if (value == m_bulkRecipientFilename)
                        return;

                    // A value that FileInfo rejects as a path is ignored, and the old name and
                    // data are kept.
                    if (value != null)
                    {
                        try
                        {
                            new FileInfo(value);
                        }
                        catch
                        {
                            return;
                        }
                    }

                    // A new name drops the parsed CSV and the last error, so ParseBulkFile must
                    // run again before anything reads bulk data.
                    m_bulkRecipientFilename = value;
                    m_bulkErrorString = null;
                    m_bulkRecipientEnvelopesList.Clear();

                    SetDirty(this);
                }
            }
        }

        /// <summary>
        /// Gets the count (0 if no bulk sending)
        /// </summary>
        public uint NumberBulkRecipientEnvelopes
        {
            get
            {
                return (uint)m_bulkRecipientEnvelopesList.Count;
            }
        }

        /// <summary>
        /// Gets the last parse error produced by a call to ParseCsvFile or LoadBulkEnvelopesDataCollection.
        /// If the last call was successful the value of this property is null.
        /// </summary>
        public string BulkErrorString
        {
            get
            {
                return m_bulkErrorString;
            }
        }

        /// <summary>
        /// Gets the list of bulk recipient envelope data objects. This list is set by:
        /// 1) ParseCvsFile, 2) LoadBulkEnvelopesDataCollection, or 3) Envelope.BulkRecipientFilename property.
        /// </summary>
        public BulkEnvelopesDataCollection BulkRecipientEnvelopesList
        {
            get
            {
                return m_bulkRecipientEnvelopesList;
            }
        }

        /// <summary>
        /// Parses the BulkRecipientFilename, must be set. Sets the BulkRecipientEnvelopesList and BulkErrorString properties.
        /// </summary>
        /// <returns></returns>
        public int ParseBulkFile()
        {
            m_bulkRecipientEnvelopesList.Clear();
            m_bulkErrorString = null;

            if (ContainsBulkRecipient)
            {
                BulkRecipientFile original = new BulkRecipientFile(this);

                if (original.Parse(BulkRecipientFilename, m_bulkRecipientEnvelopesList) != 0)
                {
                    m_bulkErrorString = original.ErrorString;
                    return 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Sets the BulkRecipientFilename, BulkRecipientEnvelopesList, to the same values as the filename
        /// and list sent as a parameter here,
        /// also sets the BulkErrorString property to null.
        /// </summary>
        public void AssignParsedBulkInfo(string filename, BulkEnvelopesDataCollection bulkRecipientList)
        {
            // The setter clears the list only when the name changes. The given list then replaces
            // it either way.
            BulkRecipientFilename = filename;
            m_bulkRecipientEnvelopesList = bulkRecipientList;
            m_bulkErrorString = null;
        }

        /// <summary>
        /// Ensure that bulk recipient settings are consistent among all of the recipients, and the
        /// list of BulkEnvelopesDataCollection.
        /// </summary>
        /// <returns>
        /// true if the bulk information is valid; otherwise false, with errorMessage describing the problem.
        /// </returns>
        public bool IsValidBulkInfo(out string errorMessage)
        {
            errorMessage = string.Empty;

            uint bulkRecipCount = 0;
            foreach (Recipient recip in GetAllEnvelopeAndTemplateRecipients())
            {
                if (recip.BulkRecipient)
                    ++bulkRecipCount;
            }


            if (ContainsBulkRecipient) // someone has to have the box checked
            {
                if (string.IsNullOrEmpty(this.BulkRecipientFilename))
                {
                    errorMessage = Resources.ValidationMessage_NoBulkFile;
                    return false;
                }

                if (bulkRecipCount == 0)
                {
                    errorMessage = Resources.ValidationMessage_NoBulkRecipient;
                    return false;
                }

                if (this.NumberBulkRecipientEnvelopes == 0)
                {
                    errorMessage = Resources.ValidationMessage_BulkFileNoBulkRecipient;
                    return false;
                }

                // A CSV that uses one bulk number at several routing orders is only accepted when
                // the envelope defines bulk recipients that way too.
                if (BulkRecipientEnvelopesList.ContainsRecursiveBulkRecipients && !ContainsRecursiveBulkRecipients)
                {
                    errorMessage = Resources.BulkFile_ContainsRecursiveBulkRecipientsEnvelopeDoesNot;
                    return false;
                }

                // The envelope number is 1-based so that it can be shown to the user.
                int envelopeIndex = 1;

                foreach (BulkEnvelopeData bulkEnvelopeData in BulkRecipientEnvelopesList)
                {
                    foreach (int bulkRecipientNumber in bulkEnvelopeData.BulkRecipientNumbers)
                    {
                        foreach (Recipient.OneNameEmailBulk bulkRecipient in bulkEnvelopeData.GetBulkRecipients(bulkRecipientNumber))
                        {
                            if (!ContainsBulkRecipientWithNumberAndRoutingOrder(bulkRecipientNumber, bulkRecipient.RoutingOrder))
                            {
                                errorMessage = string.Format(Resources.ValidationMessage_BulkFileNoMatchingBulkRecipient, bulkRecipientNumber, bulkRecipient.RoutingOrder, envelopeIndex);
                                return false;
                            }
                        }
                    }
                    envelopeIndex++;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(this.BulkRecipientFilename))
                {
                    errorMessage = "Have bulk file.";
                    return false;
                }

                if (bulkRecipCount != 0)
                {
                    errorMessage = "Have bulk recipient but no bulk filename.";
                    return false;
                }

                if (this.NumberBulkRecipientEnvelopes != 0)
                {
                    errorMessage = "No bulk recipients or file but the count is not 0.";
                    return false;
                }
            }

            return true;
        }

        public List<string> GetBulkRecipientEnvelopesListFormFieldLabels()
        {
            List<string> labels = new List<string>();
            foreach (BulkEnvelopeData envData in BulkRecipientEnvelopesList)
            {
                foreach (Recipient.OneNameEmailBulk recip in envData.AllBulkRecipients)
                {
                    foreach (BulkCustomTabData customTabData in recip.BulkCustomTabsData)
                    {
                        if (!labels.Contains(customTabData.Label))
                        {
                            labels.Add(customTabData.Label);
                        }
                    }
                }
            }

            return labels;
        }

        /// <summary>
        /// Returns true if the envelope contains bulk recipients with the same recipient number but different routing orders.
        /// </summary>
        public bool ContainsRecursiveBulkRecipients
        {

            // True when two bulk recipients share a number but have different routing orders. The
            // check compares every pair, so it is quadratic.
            get
            {
                Recipient[] recipients = this.GetAllEnvelopeAndTemplateRecipients().ToArray();


                for (int i = 0; i < recipients.Length; ++i)
                {
                    for (int j = 0; j < recipients.Length; ++j)
                    {
                        if (i != j)
                        {
                            Recipient r1 = recipients[i];
                            Recipient r2 = recipients[j];

                            if (r1.BulkRecipient && r2.BulkRecipient &&
                                (r1.BulkRecipientNumber == r2.BulkRecipientNumber) &&
                                (r1.RoutingOrder != r2.RoutingOrder)
                                )
                            {
                                return true;
                            }
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Creates the user info for the currently configured API credentials.
        /// </summary>
        public static UserInfo CurrentUserInfo()
        {
            return new UserInfo(Preferences.ApiUserId, Preferences.ApiPassword, Preferences.ApiAccountId, Preferences.Username, Preferences.UserEmail);
        }

        /// <summary>
        /// Resolves names for resolveList starting at startIndex and returns when the time budget
        /// runs out, when the progress callback asks to stop, or at the end of the list. endIndex
        /// is the next index to process, so a caller can resume from it. Names that the service
        /// does not know for an email are added to manualList.
        /// </summary>
        public static WebCallStatus ResolveWithTimeout(UserInfo userInfo, List<Recipient.OneNameEmail> resolveList, uint startIndex, TimeSpan timeSpan, ResolveCallback progressCallBack, List<EmailSystemNames> manualList, out uint endIndex)
        {
            // The start index must point inside the list, so an empty list always throws.
            if (startIndex >= resolveList.Count)
                throw new ArgumentException("Invalid startIndex");

            DateTime start = DateTime.Now;

            Envelope.WebCallStatus status = new WebCallStatus();

            Recipient.NameComparer comparer = new Recipient.NameComparer();

            List<string> retList = null, previous = null;

            Recipient.OneNameEmail previousRec = null;

            endIndex = startIndex;

            for (int index = (int)startIndex; index < resolveList.Count; ++index)
            {
                Recipient.OneNameEmail r = resolveList[index];

                bool reservedRecipientEmail = false, anySigner = false;

                // When the previous entry had the same name and email, its result is reused and
                // the service is not called again.
                if (previousRec != null && Recipient.CompareName(previousRec.Email, r.Email) == 0 && Recipient.CompareName(previousRec.Name, r.Name) == 0)
                    retList = previous;
                else
                {
                    status = Envelope.GetEmailNames(userInfo, r.Email, out retList, out reservedRecipientEmail, out anySigner);

                    if (!status.Ok)
                        return status;
                }
                if (retList != null)
                {
                    // A signing host must be a known user. Hosts are treated as reserved and never
                    // as any-signer.
                    if (r.IsSigningHost)
                    {
                        reservedRecipientEmail = true;
                        anySigner = false;
                    }
                }
                else if (r.IsSigningHost)
                {
                    return new WebCallStatus(WebCallStatusEnum.InPersonSigningHostNotDocuSignUser);
                }

                // BinarySearch relies on the list being sorted with the same NameComparer, which
                // GetEmailNames does.
                if (retList != null && retList.Count > 0 && retList.BinarySearch(r.Name, comparer) < 0)
                {
                    // workarond for a api server bug where it allows any email when anySigner (the service's MultipleUsers flag) is true
                    if (r.Name.Equals(DocuSign.BraroRia.Common.Properties.Resources.Recipient_AnySigner) && anySigner)
                    {
                        // the name AnySigner with anySigner = true is OK.
                    }
                    else
                        manualList.Add(new EmailSystemNames(r.Name, r.Email, retList, reservedRecipientEmail, anySigner, r.IsSigningHost));
                }

                previousRec = r;
                previous = retList;

                ++endIndex;

                // The time is checked after each entry, so one slow service call can overrun the
                // budget.
                if (DateTime.Now.Subtract(start) > timeSpan)
                    return status;

                if (progressCallBack != null)
                {
                    // A non-zero return from the callback stops the run and reports Ok, with
                    // endIndex showing how far it got.
                    if (progressCallBack(endIndex) != 0)
                    {
                        return new WebCallStatus();
                    }
                }
            }

            return status;
        }

        /// <summary>
        /// Returns the count of envelope recipients to send
        /// </summary>
        public uint GetRecipientCount()
        {
            List<Recipient> recipients = GetAllEnvelopeAndTemplateRecipients();

            if (this.ContainsBulkRecipient && this.BulkRecipientEnvelopesList.Count > 0)
            {
                // Each bulk entry after the first adds one. Example: 3 recipients with 4 CSV
                // entries gives 6.
                return (uint)(recipients.Count + this.BulkRecipientEnvelopesList.Count - 1);
            }
            else
                return (uint)recipients.Count;
        }

        /// <summary>
        /// When we resolve the recipient lists from the webserver to determine recipients/envelopes etc,
        /// we should provide a flattened list of all recipients in the current envelope, to be used next to prompt
        /// the user for how to handle envelopes with conflicting recipient name/email sets.
        /// </summary>
        public List<Recipient.OneNameEmail> GetResolveList()
        {
            return GetResolveList(new ItemCollection<Contact> ());
        }


        private List<Recipient.OneNameEmail> GetResolveList(ItemCollection<Contact> existingContacts)
        {
            List<Recipient.OneNameEmail> resolveList = new List<Recipient.OneNameEmail>();

            // Entry 0 is used only to get the non-bulk recipients. Bulk people are added from
            // every CSV entry below.
            foreach (Recipient r in this.GetRecipientsToSend(0))
            {
                if (!r.BulkRecipient)
                {
                    Recipient.OneNameEmail onameemail = new Recipient.OneNameEmail(r.Name, r.Email, r.RecipientType == RecipientTypeCode.InPersonSigner);

                    if (!ListContains(resolveList, onameemail))
                        resolveList.Add(onameemail);
                }
            }

            if (this.ContainsBulkRecipient)
            {
                foreach (Recipient.OneNameEmail r in this.BulkRecipientEnvelopesList.AllBulkRecipients)
                {
                    // Skip people already in the list; the CSV can list the same person on several lines.
                    if (!ListContains(resolveList, r))
                        resolveList.Add(r);
                }
            }

            return resolveList;
        }



        private static bool ListContains(List<Recipient.OneNameEmail> list, Recipient.OneNameEmail oneNameEmail)
        {
            foreach (Recipient.OneNameEmail emailExisting in list)
            {
                // Equality is decided by the element's own comparer.
                if (emailExisting.Equals(oneNameEmail, emailExisting))
                    return true;
            }
            return false;
        }



        private bool FindVerifiedRecipient(ItemCollection<Contact> existingContacts, string name, string email)
        {
            bool match = false;

            foreach (Contact contact in existingContacts)
            {
                if (contact.Verified && email == contact.Email && name == contact.GenerateUserName())
                {
                    match = true;
                    break;
                }
            }

            return match;
        }

        // change any signer name NOT OK for an any signer in our envelope.
        public void CorrectAnySignerName()
        {
            foreach (Recipient r in this.Recipients)
            {
                if (string.Equals(r.Name, DocuSign.BraroRia.Common.Properties.Resources.Recipient_AnySigner, StringComparison.OrdinalIgnoreCase))
                    r.Name = DocuSign.BraroRia.Common.Properties.Resources.Recipient_AnySigner;
            }

            foreach (Template temp in this.TabOverlays)
            {
                temp.CorrectAnySignerName();
            }

            foreach (Template temp in this.PreTaggedDocuments)
            {
                temp.CorrectAnySignerName();
            }

        }

        /// <summary>
        /// Attempts to get the possible email names for the given emailAddress from the webserver.
        /// </summary>
        /// <param name="email">The email to query for names.</param>
        /// <param name="reservedRecipientEmail">Indicates that people with this email have to be DocuSign users.</param>
        public static WebCallStatus GetEmailNames(UserInfo userInfo, string email, out List<string> nameList, out bool reservedRecipientEmail, out bool anySigner)
        {
            reservedRecipientEmail = false;
            anySigner = false;
            nameList = null;
            RecipientList recipientList;

            try
            {
                recipientList = Recipient.GetRecipientList(userInfo.UserId, userInfo.Password, userInfo.AccountId, email);
            }
            catch (WebException)
            {
                return new WebCallStatus(WebCallStatusEnum.Offline);
            }
            catch (SoapException soapEx)
            {
                return WebCallStatus.CreateFromSoapException(soapEx);
            }


            // If the server could not verify that this email is registered with DocuSign as associated with at least
            // one name, and that the email was not reserved account, then we will not allow bulk send for the recipient.
            if (recipientList == null)
            {
                return new WebCallStatus(WebCallStatusEnum.BadApiCredentials);
            }
            else if (recipientList.RecipientName == null || recipientList.RecipientName.Length < 1)
            {
                return new WebCallStatus();
            }

            nameList = new List<string>();

            reservedRecipientEmail = recipientList.ReservedRecipientEmail;
            anySigner = recipientList.MultipleUsers;

            foreach (string name in recipientList.RecipientName)
            {
                if (!nameList.Contains(name))
                    nameList.Add(name);
            }


            nameList.Sort(new Recipient.NameComparer());

            return new WebCallStatus();
        }

        public void CorrectRecipientNames(IDictionary<Recipient.OneNameEmail, string> corrections)
        {
            foreach (Recipient r in GetAllEnvelopeAndTemplateRecipients())
            {
                // Bulk corrections apply to the whole CSV data and are repeated once for each bulk
                // recipient.
                if (r.BulkRecipient)
                {
                    this.BulkRecipientEnvelopesList.CorrectBulkRecipients(corrections);
                }
                else
                {
                    Recipient.OneNameEmail forCorrections = new Recipient.OneNameEmail(r.Name, r.Email);

                    if (corrections.ContainsKey(forCorrections))
                        r.Name = corrections[forCorrections];
                }
            }
        }

        /// <summary>
        /// Convert the XML internal representation to an object that is ready to be used
        /// for the Api call.
        /// </summary>
        [EnvironmentPermissionAttribute(SecurityAction.LinkDemand, Unrestricted = true)]
        public DocuSign.BraroRia.Common.DocuSignApi.Envelope ProduceWebEnvelope(UserInfo userInfo, int bulkIndex)
        {
            Console.WriteLine("ProduceWebEnvelope {0}", bulkIndex);
            // we read the PDF bytes when we send
            LoadPdfBytes();

            DocuSign.BraroRia.Common.DocuSignApi.Envelope envelope = new DocuSign.BraroRia.Common.DocuSignApi.Envelope();

            envelope.AccountId = userInfo.AccountId;
            envelope.Subject = Subject;

            // The message body goes out as HTML, so Windows line breaks become <br/>. "a\r\nb"
            // becomes "a<br/>b". A lone \n is not converted.
            envelope.EmailBlurb = this.Body.Replace("\r\n", "<br/>");

            envelope.AutoNavigation = this.AutoNavigation;
            envelope.AutoNavigationSpecified = true;

            envelope.SigningLocation = DocuSign.BraroRia.Common.DocuSignApi.SigningLocationCode.Online;
            envelope.SigningLocationSpecified = true;

            // docusign 3.8 feature
            envelope.EnvelopeIdStamping = true;
            envelope.EnvelopeIdStampingSpecified = true;

            // docusign 3.5 feature
            if (envelope.VaultingOptions == null)
                envelope.VaultingOptions = new DocuSign.BraroRia.Common.DocuSignApi.VaultingOptions();

            envelope.VaultingOptions.VaultingMode = Vaulting;


            envelope.AuthoritativeCopy = false;
            envelope.AuthoritativeCopySpecified = true;

            // Unless the account preference allows an envelope-level choice, the preference value
            // overwrites this envelope's setting. This runs inside a send and marks the envelope
            // dirty.
            if (!Preferences.EnableWetSignOverride)
            {
                EnableWetSign = Preferences.EnableWetSign;
            }
            envelope.EnableWetSign = EnableWetSign;
            envelope.EnableWetSignSpecified = true;

            // Envelope fields
            // Create an envelope field with xpost level for identifying the sent from app/version.
            // Also merge all the envelope fields together.
            EnvelopeFieldsCollection mergedEnvelopeFields = GetAllEnvelopeAndTemplateEnvelopeFieldsMerged();

            // Layout of the array: the merged envelope fields at 0..n-1, the app version field at
            // n, then one slot for each non-empty SF id in the fixed order Account, Opportunity,
            // Contract, Case. With 2 merged fields and an account id and a case id set, the array
            // has 5 slots: indices 0-1 for fields, 2 for the version, 3 for the account and 4 for
            // the case. SFFieldsWithDataCount and the four if-blocks below must test the same
            // fields with the same emptiness rule, or the array ends up too short or has null
            // slots.
            envelope.CustomFields = new CustomField[mergedEnvelopeFields.Count + 1 + this.SFFieldsWithDataCount];
            
            // Custom field count = merged custom field count + app version envelope field.
            for (int index = 0; index < mergedEnvelopeFields.Count; index++)
            {
                EnvelopeField field = mergedEnvelopeFields[index];
                envelope.CustomFields[index] = new CustomField();
                envelope.CustomFields[index].Name = field.Name;
                envelope.CustomFields[index].Value = field.Value;
                envelope.CustomFields[index].Required = field.Required.ToString().ToLower();
                envelope.CustomFields[index].Show = field.Show.ToString().ToLower();
                envelope.CustomFields[index].CustomFieldType = field.CustomFieldType;
                envelope.CustomFields[index].ListItems = field.ListItems;
            }
            
            // Add the xpost level envelope field (1 more field effectively).
            int customFieldCount = GetAllEnvelopeAndTemplateEnvelopeFieldsMerged().Count;
            envelope.CustomFields[customFieldCount] = new CustomField();
            envelope.CustomFields[customFieldCount].Name = "SendingAppVersion";
            // The file version comes from the running process's main module. It is sent on every
            // envelope whatever the user sets. Under Mono the main module has no file version (null), sent as empty.
            envelope.CustomFields[customFieldCount].Value = "Version=" + Process.GetCurrentProcess().MainModule.FileVersionInfo.FileVersion + ";AppExe=" + Process.GetCurrentProcess().MainModule.ModuleName;
            
            // Hide it from recipient, hide it from sender.
            envelope.CustomFields[customFieldCount].Required = false.ToString();
            envelope.CustomFields[customFieldCount].Show = false.ToString();

            int sfIndex = customFieldCount + 1;
            if (!string.IsNullOrEmpty(SFAccountId))
            {
                envelope.CustomFields[sfIndex] = new CustomField();
                envelope.CustomFields[sfIndex].Name = "##SFAccount";
                envelope.CustomFields[sfIndex].Required = false.ToString();
                envelope.CustomFields[sfIndex].Show = false.ToString();
                envelope.CustomFields[sfIndex].Value = SFAccountId;
                ++sfIndex;
            }

            if (!string.IsNullOrEmpty(SFOpportunityId))
            {
                envelope.CustomFields[sfIndex] = new CustomField();
                envelope.CustomFields[sfIndex].Name = "##SFOpportunity";
                envelope.CustomFields[sfIndex].Required = false.ToString();
                envelope.CustomFields[sfIndex].Show = false.ToString();
                envelope.CustomFields[sfIndex].Value = SFOpportunityId;
                ++sfIndex;
            }

            if (!string.IsNullOrEmpty(SFContractId))
            {
                envelope.CustomFields[sfIndex] = new CustomField();
                envelope.CustomFields[sfIndex].Name = "##SFContract";
                envelope.CustomFields[sfIndex].Required = false.ToString();
                envelope.CustomFields[sfIndex].Show = false.ToString();
                envelope.CustomFields[sfIndex].Value = SFContractId;
                ++sfIndex;
            }

            if (!string.IsNullOrEmpty(SFCaseId))
            {
                envelope.CustomFields[sfIndex] = new CustomField();
                envelope.CustomFields[sfIndex].Name = "##SFCase";
                envelope.CustomFields[sfIndex].Required = false.ToString();
                envelope.CustomFields[sfIndex].Show = false.ToString();
                envelope.CustomFields[sfIndex].Value = SFCaseId;
                ++sfIndex;
            }

            // DocuSign 3.5
            if ((this.Notification.UseAccountDefaults) || (!Preferences.NotificationDefaultsOverrideEnabled))
            {
                // override envelope notification settings to use account defaults
                envelope.Notification = new DocuSign.BraroRia.Common.DocuSignApi.Notification();
                envelope.Notification.UseAccountDefaults = true;
            }
            else
            {
                // This is the same object as this.Notification, so setting
                // UseAccountDefaultsSpecified below also sets it on the envelope's own
                // notification.
                envelope.Notification = this.Notification;
            }

            envelope.Notification.UseAccountDefaultsSpecified = true;



            // The flag is only marked as specified when it is true. A false value is left to the
            // service default.
            if (this.EnforceSignerVisibility)
            {
                envelope.EnforceSignerVisibility = this.EnforceSignerVisibility;
                envelope.EnforceSignerVisibilitySpecified = true;
            }

            // RECIPIENTS: recipients to be send can be different from those in Envelope.Recipients
            // because bulk recipient lists in envelope can have fewer recipients then those
            // decared in Envelope.Recipients. Also recipients in Envelope.Recipients can hold multiple
            // recipients requesting to sign in person, they have to be split for sending.
            List<Recipient> recipientsToSend = GetRecipientsToSend(bulkIndex);  // splits recipients that request in-person signing and merges duplicates

            envelope.Recipients = new DocuSign.BraroRia.Common.DocuSignApi.Recipient[recipientsToSend.Count];

            int count = 0;
            foreach (Recipient recip in recipientsToSend)
            {
                // For non-bulk recipients this returns their own name, email, signer name and
                // routing order. The CSV-only parts, such as access code and note, stay empty, so
                // the overrides below do nothing for them.
                Recipient.OneNameEmailBulk bulkRecip = GetRecipientNameEmailAndRoutingOrder(recip, bulkIndex);   // replaces bulk recipients with one read from csv 

                // WebRecipient is used as it comes, and the overrides below are written onto it.
                envelope.Recipients[count] = recip.WebRecipient;

                envelope.Recipients[count].UserName = bulkRecip.Name;
                envelope.Recipients[count].Email = bulkRecip.Email;

                if (!string.IsNullOrEmpty(bulkRecip.SignerName))
                    envelope.Recipients[count].SignerName = bulkRecip.SignerName;

                if (!string.IsNullOrEmpty(bulkRecip.AccessCode))
                    envelope.Recipients[count].AccessCode = bulkRecip.AccessCode;

                // DocuSign 3.7 feature
                if (!string.IsNullOrEmpty(bulkRecip.Note))
                    envelope.Recipients[count].Note = bulkRecip.Note;

                // Once the developer sets this, we should only allow the developer to override
                // if the sending user has the capability to do so.
                envelope.Recipients[count].RequireIDLookup = envelope.Recipients[count].RequireIDLookup || bulkRecip.IdCheck;

                // DocuSign 3.5

                if (string.Equals(envelope.Recipients[count].UserName, EmailSystemNames.AnySignerName))
                {
                    // there is no email address for generic any signer entry, so we remove the access code and id check for the web service.
                    envelope.Recipients[count].AccessCode = null;
                    envelope.Recipients[count].RequireIDLookup = false;

                    // the email blurb better not reference a name that is not a real one!
                }

                // Bulk subject, message and field values are applied per recipient. When several
                // bulk recipients carry them, the one latest in recipientsToSend wins.
                if (!string.IsNullOrEmpty(bulkRecip.BulkSubject))
                    envelope.Subject = bulkRecip.BulkSubject;

                if (!string.IsNullOrEmpty(bulkRecip.BulkMessage))
                    envelope.EmailBlurb = bulkRecip.BulkMessage.Replace("\r\n", "<br/>");

                if (bulkRecip.BulkEnvelopeFields != null)
                {
                    // Only the merged user fields can be overridden, and only up to the shorter of
                    // the two lists. The version and SF slots are never touched, and empty CSV
                    // cells leave the template value in place.
                    for (int index = 0; index < Math.Min(mergedEnvelopeFields.Count, bulkRecip.BulkEnvelopeFields.Length); ++index)
                    {
                        if (!string.IsNullOrEmpty(bulkRecip.BulkEnvelopeFields[index]))
                        {
                            envelope.CustomFields[index].Value = bulkRecip.BulkEnvelopeFields[index];
                        }
                    }
                }

                count++;
            }

            TabCollection tabsInEnvelopeToSend = GetAllEnvelopeAndTemplateTabsToSend(bulkIndex);
            // TABS
            envelope.Tabs = new DocuSign.BraroRia.Common.DocuSignApi.Tab[tabsInEnvelopeToSend.Count];
            count = 0;
            foreach (Tab t in tabsInEnvelopeToSend)
            {
                // The clone keeps the stored tab unchanged. Id is copied back because the clone
                // does not keep it, and it is needed for the recipient lookup below.
                Tab tab = t.Clone();
                tab.Id = t.Id;
                // The anchor data is removed from the copy, so every tab is sent with its stored
                // coordinates.
                tab.WebTab.AnchorTabItem = null; // 2016-12-15 docusign has deprecated anchored tabs in favor of coordinates
                // check for form level tabs, which need to retrieve the bulk recipient values for the fields,
                // in case of a bulk recipient there may not be a field in the tab load because referenced
                // field value was empty.
                if (tab.IsFormFieldTab)
                {
                    Recipient recip = Recipient.GetRecipientById(this, null, tab.RecipientId);

                    // Form field values for bulk recipients come from the CSV column matching the
                    // tab label. An empty cell keeps the value stored on the tab.
                    if (recip.BulkRecipient)
                    {
                        string bulkRcpRefValue = GetRecipientNameEmailAndRoutingOrder(recip, bulkIndex).GetCustomTabDataValue(tab.Label);

                        if (!string.IsNullOrEmpty(bulkRcpRefValue))
                        {
                            tab.Value = bulkRcpRefValue;
                        }
                    }
                }

                envelope.Tabs[count] = tab.WebTab;
                // These Specified flags make the SOAP serializer send the custom tab members.
                // Without them the values would be left out of the request.
                if (tab.IsFormFieldTab)
                {
                    envelope.Tabs[count].CustomTabTypeSpecified = true;

                    if (tab.FormFieldProperties.HasNumLines == true)
                        envelope.Tabs[count].CustomTabHeightSpecified = true;

                    if (tab.FormFieldProperties.HasLength == true)
                    {
                        envelope.Tabs[count].CustomTabWidthSpecified = true;
                        envelope.Tabs[count].CustomTabDisableAutoSizeSpecified = true;
                    }
                    envelope.Tabs[count].Value = tab.Value;
                }
                if (tab.HasLockedAndRequiredForTheRecipient)
                {
                    envelope.Tabs[count].CustomTabLockedSpecified = true;
                    envelope.Tabs[count].CustomTabRequiredSpecified = true;
                }

                count++;
            }

            List<Document> allDocuments = GetAllEnvelopeAndTemplateDocuments();

            // DOCUMENTS
            envelope.Documents = new DocuSign.BraroRia.Common.DocuSignApi.Document[allDocuments.Count];
            count = 0;
            // The document order matches the sequential ids assigned earlier, because both come
            // from GetAllEnvelopeAndTemplateDocuments.
            foreach (Document d in allDocuments)
            {
                envelope.Documents[count] = d.WebDocument;

                if (d.SuppliedBySigner)
                {
                    // Signer-supplied documents have no stored bytes, so a placeholder PDF holding
                    // the attachment description and instructions is generated for each send.
                    envelope.Documents[count].PDFBytes = PDFSearch.FillPdf(d.AttachmentDescription, d.AttachmentInstructions);
                }

                count++;
            }

            return envelope;
        }

        /// <summary>
        /// Send this envelope to the api call. The envelope is produced and sent.
        /// </summary>
        [EnvironmentPermissionAttribute(SecurityAction.LinkDemand, Unrestricted = true)]
        public WebCallStatus SendToDocuSignApi(UserInfo userInfo)
        {
            this.GoToOutbox();

            // -1 is the non-bulk index. SendInternal refuses -1 when the envelope has bulk
            // recipients, so those go through SendOneBulkEnvelope instead.
            WebCallStatus status = SendInternal(userInfo, -1);

            if (!status.Ok)
            {
                if (status.MoveEnvelopeToInvalidFolder)
                {
                    if (!string.IsNullOrEmpty(status.Message))
                    {
                        // The message is stored so that it is written as a SOAPError element by
                        // InternalSaveToDisk just below.
                        SoapErrorMessage = status.Message.Trim();
                    }
                    else
                    {
                        SoapErrorMessage = status.Status.ToString();
                    }

                    // we made it to a place where the envelope could go invalid
                    this.MoveToFolder(new DirectoryInfo(Preferences.InvalidItemsFolder));
                    InternalSaveToDisk();
                }
                return status;
            }

            this.MoveToFolder(new DirectoryInfo(Preferences.SentItemsFolder));

            // clear the error blurb, since we sent it
            if (!string.IsNullOrEmpty(SoapErrorMessage))
            {
                this.SoapErrorMessage = string.Empty;
                InternalSaveToDisk();
            }
            return new WebCallStatus();
        }

        private WebCallStatus SendInternal(UserInfo userInfo, int bulkIndex)
        {
            // A bulk envelope must always be sent with a real CSV index. -1 is only for envelopes
            // without bulk recipients.
            if (bulkIndex == -1 && ContainsBulkRecipient)
                throw new ArgumentOutOfRangeException();

            // Numbering must come before ProduceWebEnvelope, which copies the ids into the
            // request.
            this.UpdateSequentialIdsForSending(bulkIndex);

            DocuSign.BraroRia.Common.DocuSignApi.Envelope webEnv = ProduceWebEnvelope(userInfo, bulkIndex);

            try
            {
                using (APIServiceWse apiProxy = ApiProxy.CreateApiProxy(userInfo.UserId, userInfo.Password, userInfo.AccountId))
                {
                    apiProxy.CreateAndSendEnvelope(webEnv);
                }
            }
            catch (WebException webEx)
            {
                // The Enterprise Library policy named "Internal" decides whether the network error
                // is rethrown. If it is not, the send is reported as offline and the envelope
                // stays where it is.
                bool rethrow = Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(webEx, "Internal");
                if (rethrow)
                {
                    throw;
                }
                else
                {
                    return new WebCallStatus(WebCallStatusEnum.Offline);
                }
            }
            catch (SoapException soapEx)
            {
                return Envelope.WebCallStatus.CreateFromSoapException(soapEx);
            }

            return new WebCallStatus();

        }

        public WebCallStatus SendOneBulkEnvelope(UserInfo userInfo, uint itemToSendIndex)
        {
            // An index past the parsed list is reported as a malformed request instead of
            // throwing.
            if (itemToSendIndex >= m_bulkRecipientEnvelopesList.Count)
            {
                return new WebCallStatus(WebCallStatusEnum.MalformedRequest);
            }

            return SendInternal(userInfo, (int)itemToSendIndex);
        }

        public void MoveBulkEnvelopeToSentFolder()
        {
            // Read-only folders keep their file, so the sent copy is written next to them.
            if (Preferences.ReadOnlyFolders.Contains(this.Directory))
            {
                this.CopyToFolder(new DirectoryInfo(Preferences.SentItemsFolder));
            }
            else
            {
                this.MoveToFolder(new DirectoryInfo(Preferences.SentItemsFolder));
            }

            InternalSaveToDisk();
        }


        // used for template store checkout by user.
        public void TransferBulkList(Envelope fromEnvelope)
        {
            this.m_bulkRecipientEnvelopesList = fromEnvelope.m_bulkRecipientEnvelopesList;
        }

        /// <summary>
        /// Sending works on a file in the outbox. A file in a read-only folder is copied there and
        /// the original is left in place. Any other file is moved. Either way the outbox copy is
        /// rewritten from memory.
        /// </summary>
        public void GoToOutbox()
        {
            // no write is going to occur outside the outbox. The outbox serves as a lock for sending
            if (!object.Equals(Directory, Preferences.OutboxFolder))
            {
                if (Preferences.ReadOnlyFolders.Contains(Directory))
                {
                    CopyToFolder(new DirectoryInfo(Preferences.OutboxFolder));
                }
                else
                {
                    MoveToFolder(new DirectoryInfo(Preferences.OutboxFolder));
                }

                this.InternalSaveToDisk();
            }
        }

        /// <summary>
        /// The destination name comes from the subject, not the current file name, and is made
        /// unique in the destination folder. If the source file is missing, only the in-memory
        /// location changes, and the next save writes the file there.
        /// </summary>
        public void MoveToFolder(DirectoryInfo destinationDir)
        {
            DirectoryInfo originalDir = new DirectoryInfo(this.Directory);

            if (!originalDir.FullName.Equals(destinationDir.FullName))
            {
                string goodFileName = GetNextAvailableFileName(this.SuggestedFileName, destinationDir.FullName);

                if (File.Exists(Path.Combine(this.Directory, FileName)))
                {
                    File.Move(Path.Combine(originalDir.FullName, this.FileName), Path.Combine(destinationDir.FullName, goodFileName));
                }

                this.Directory = destinationDir.FullName;
                this.FileName = goodFileName;
            }
        }

        public void CopyToFolder(DirectoryInfo destinationDir)
        {
            DirectoryInfo originalDir = new DirectoryInfo(this.Directory);

            // Same naming rules as MoveToFolder. Afterwards the object points at the copy, so
            // later saves write the copy and leave the original alone.
            if (!originalDir.FullName.Equals(destinationDir.FullName))
            {
                string goodFileName = GetNextAvailableFileName(this.SuggestedFileName, destinationDir.FullName);

                if (File.Exists(Path.Combine(this.Directory, FileName)))
                {
                    File.Copy(Path.Combine(originalDir.FullName, this.FileName), Path.Combine(destinationDir.FullName, goodFileName));
                }

                this.Directory = destinationDir.FullName;
                this.FileName = goodFileName;
            }
        }

        /// <summary>
        /// Ensures that all tabs are descendants of the envelope, and that all recipients
        /// are descendants of the envelope and contain their own tabs in the Recipient.Tabs collection.
        /// </summary>
        public void ValidateTabs()
        {
            SortedList<Guid, Tab> all = new SortedList<Guid, Tab>();
            SortedList<Guid, Recipient> recips = new SortedList<Guid, Recipient>();

            foreach (Recipient r in this.Recipients)
            {
                if (r.Tabs.Count > 0)
                    throw new Exception("Envelope recipients should not have any template tabs.");

                if (!(r.Parent is Envelope))
                    throw new Exception("Recipient " + r.DisplayNameWithRoutingOrder + " parent should be the envelope.");

                recips.Add(r.Id, r);
            }

            {
                SortedList<Guid, Tab> local = new SortedList<Guid, Tab>();

                foreach (Tab t in this.Tabs)
                {
                    if (t.Parent != this)
                        throw new Exception("Envelope tab parent should be the envelope.");

                    if (all.ContainsKey(t.Id))
                        throw new Exception("Envelope tabs with the same ID.");

                    if (!recips.ContainsKey(t.RecipientId))
                    {
                        string recipmsg = "";
                        foreach (Recipient r in recips.Values)
                        {
                            recipmsg = recipmsg + r.DisplayName + " " + r.Email + " " + r.Id + "\r\n";
                        }

                        throw new Exception("Envelope tab with label " + t.Label + " and name " + t.Name + " refers to a recipient with id " + t.RecipientId + " not in the envelope tab list. All recipients: " + recipmsg);
                    }

                    local.Add(t.Id, t);

                    all.Add(t.Id, t);
                }

                foreach (Template temp in this.PreTaggedDocuments)
                {
                    temp.ValidateTabs(all);
                }

                foreach (Template temp in this.TabOverlays)
                {
                    temp.ValidateTabs(all);
                }
            }
        }

        /// <summary>
        /// Sets the vaulting value of the instance to the vaulting value specified, the passed in value
        /// must be either EOD eStore or EOD Authoritative copy and
        /// must override the current low legal value (None for most people) and cannot replace the other
        /// high legal value eStore for Authoritative copy
        /// </summary>
        /// <param name="templateVaulting"></param>
        public void ApplyVaultingFromTemplate(VaultingModeCode templateVaulting)
        {
            // kind of hard coded, but the first condition here is some extra overhead to 
            // ensure that one of the two legal values is specified.
            if (templateVaulting == VaultingModeCode.EODAuthoritativeCopy ||   // higher value
                (templateVaulting == VaultingModeCode.EODeStore &&
                (this.Vaulting != VaultingModeCode.EODAuthoritativeCopy)))       // lower value
            {
                this.Vaulting = templateVaulting;
            }
        }

        /// <summary>
        /// Returns the appropriate representation of a given vaulting mode value
        /// as it should be described in the API user interface.
        /// </summary>
        public static string GetVaultingOptionDescr(VaultingModeCode vaultingMode)
        {
            switch (vaultingMode)
            {
                case (VaultingModeCode.EODAuthoritativeCopy):
                    return "EOD Authoritative Copy";

                case (VaultingModeCode.EODeStore):
                    return "EOD eStore";

                default:
                    return vaultingMode.ToString();
            }
        }

        /// <summary>
        /// Returns the appropriate representation of a given vaulting mode string of a
        /// description as it should appear in the ui, sometimes we need to get the enum
        /// from this description and the enum name is different.
        /// </summary>
        public static VaultingModeCode GetVaultingOptionFromDescr(string vaultingOptionDescr)
        {
            switch (vaultingOptionDescr)
            {
                case ("EOD Authoritative Copy"):
                    return VaultingModeCode.EODAuthoritativeCopy;

                case ("EOD eStore"):
                    return VaultingModeCode.EODeStore;

                // for none or any other value
                default:
                    // the call below will throw an exception if the enum value is not the right format
                    return (VaultingModeCode)Enum.Parse(typeof(VaultingModeCode), vaultingOptionDescr);
            }
        }

        #region private fields

        // This Subject was called "Title" in the API 2.0. In API 2.1, it's called "Subject". 
        string m_subject = string.Empty;        //DocuSign v3.5 feature

        // This EmailBlurb is called Body in API 3.5. 
        private string m_body = string.Empty;   //DocuSign v3.5 feature

        DocumentCollection m_documents;
        RecipientCollection m_recipients;
        TabCollection m_tabs;
        PreTaggedDocumentCollection m_preTaggedDocs;
        TabOverlayCollection m_tabOverlays;
        EnvelopeFieldsCollection m_envelopeFields;

        string m_allRecipients = string.Empty;
        bool m_autoNavigation = true;

        VaultingModeCode m_vaulting;

        bool m_enforceSignerVisibility = false;
        bool m_enableWetSign = false;



        string m_soapErrorMessage = string.Empty;

        Notification m_notification = new Notification();

        string m_bulkRecipientFilename = null;
        string m_bulkErrorString = null;
        BulkEnvelopesDataCollection m_bulkRecipientEnvelopesList = null;


        // Salesforce Personnel variables
        string m_SFAccountId = string.Empty;
        string m_SFContractId = string.Empty;
        string m_SFOpportunityId = string.Empty;
        string m_SFCaseId = string.Empty;
        #endregion

        private static string XmlNameSpace = DocuSign.BraroRia.Common.Properties.Resources.XML_Namespace;
        private static string XsiNamespace = DocuSign.BraroRia.Common.Properties.Resources.XSI_Namespace;







        #region EnvelopeErrors

        public enum ValidationMessageSeverity
        {
            Blocker, High, Medium, Low, Verbose
        }

        public enum ValidationIdentifier
        {
            NoRecipients, NoTabs, NoSubject, NoDocuments, RecipientWithNoEmail, EnvelopeTooBig, SignerWithNoSigningTabs, NoAccessCodeWhenRequired, DifferentAccessCodesForSameDestination, InvalidOrMissingBulkFile, OffLineSendingBulk, NoSenderOrCertifiedDeliveryRecipient, EnvelopeFileLocked, SignerVisibilityEnforcedButNoSignerTabs, DocumentSuppliedBySignerNotTagged, RequiredEnvelopeFieldValueMissing
        }

        public struct ValidationMessage
        {
            public readonly ValidationMessageSeverity severity;
            public readonly ValidationIdentifier id;
            public readonly string message;

            public ValidationMessage(ValidationMessageSeverity severity, ValidationIdentifier id, string message)
            {
                this.severity = severity;
                this.id = id;
                this.message = message;
            }
        }

        #endregion
        #region UserInfo

        public class UserInfo
        {
            string m_userId;
            string m_password;
            string m_accountId;

            string m_userName;
            string m_email;

            public UserInfo(string userId, string password, string accountId, string userName, string email)
            {
                m_userId = userId;
                m_password = password;
                m_accountId = accountId;
                m_userName = userName;
                m_email = email;
            }

            public string UserId { get { return m_userId; } }
            public string Password { get { return m_password; } }
            public string AccountId { get { return m_accountId; } }

            public string UserName { get { return m_userName; } }
            public string Email { get { return m_email; } }

            /// <summary>
            /// Tells if the web user has permissions to send envelopes
            /// </summary>
            public WebCallStatus CanSendEnvelopes
            {
                get
                {
                    try
                    {
                        string[] features = AccountSettings.GetAccountMembershipFeaturesList(this.UserId, this.Password, this.AccountId);

                        if (AccountSettings.IsEnvelopeSendSupported(features))
                        {
                            return new WebCallStatus(WebCallStatusEnum.Ok);
                        }
                        else
                        {
                            return new WebCallStatus("Please make sure that 'CanSendEnvelope' membership feature is enabled for your account.", WebCallStatusEnum.User_Lacks_Permissions, false);
                        }
                    }
                    catch (SoapException soapEx)
                    {
                        return WebCallStatus.CreateFromSoapException(soapEx);
                    }
                    catch (Exception) // any other exceptions are treated as offline
                    {
                        return new WebCallStatus("Offline", WebCallStatusEnum.Offline, false);
                    }
                }
            }

        }

        #endregion
        #region EmailSystemNames

        /// <summary>
        /// The constructor sorts the given name list in place, so the caller's list is changed and
        /// must not be null.
        /// </summary>
        public class EmailSystemNames
        {
            string m_name, m_email;
            List<string> m_nameList;
            bool m_reservedRecipientEmail;
            bool m_anySigner;
            bool m_signingHost;

            public static string AnySignerName { get { return Resources.Recipient_AnySigner; } }

            // assumes ownership of the nameList parameter
            public EmailSystemNames(string name, string email, List<string> nameList, bool reservedRecipientEmail, bool anySigner, bool isSigningHost)
            {
                m_name = name;
                m_email = email;
                m_nameList = nameList;
                m_reservedRecipientEmail = reservedRecipientEmail;
                m_anySigner = anySigner;
                m_signingHost = isSigningHost;

                m_nameList.Sort();
            }

            public string Name { get { return m_name; } }

            public string Email { get { return m_email; } }

            public List<string> NameList { get { return m_nameList; } }

            public bool ReservedRecipientEmail { get { return m_reservedRecipientEmail; } }

            public bool AnySigner { get { return m_anySigner; } }

            public bool IsSigningHost { get { return m_signingHost; } }

        }

        #endregion
        #region WebCallStatus

        public enum WebCallStatusEnum
        {
            NotPerformed, Ok, Offline, Cancelled, NoApiCredentials, BadApiCredentials, MalformedRequest,
            Account_Has_Been_Suspended, Account_Lacks_Pricing_Plan, BadTabLabel, OutboxEmpty, Envelope_Does_Not_Exist, Failed_Schema_Validation, Invalid_UserName, Invalid_UserName_For_Recipient, Invalid_Email_Address_For_Recipient, Invalid_Email_Address_For_Sender, Method_Not_Implemented, No_Document_Received, Partner_Authentication_Failed, Partner_No_Authority_For_Sender, Sender_Does_Not_Exist_In_System, Tab_Pagenumber_Is_Not_In_Document, Tab_Refers_To_Missing_Document, Tab_Refers_To_Missing_Recipient, Unspecified_Error, Envelope_Is_Incomplete, CustomTab_Is_Incomplete, Account_Lacks_Permissions, User_Lacks_Permissions, User_Authentication_Failed, User_Lacks_Membership, Account_Does_Not_Exist_In_System, User_Does_Not_Exist_In_System, Invalid_Token_Format, Signer_Recipient_Has_No_Signable_Tabs, User_Does_Not_Belong_To_Specified_Account, Envelope_Cannot_Transfer_Invalid_State, Anchor_Tab_String_Not_Found, Invalid_User_Offset, Invalid_Anchor_Tab_String, Envelope_Has_Duplicate_Recipients, Recipient_Has_Invalid_RoutingOrder, Email_Is_Reserved, Recipient_Not_In_Sequence, Tab_Out_Of_Bounds, Activation_Failed, OneSignAllSign_Not_Satisfied, Unable_To_Load_Document, RegularExpression_Is_Invalid, Recipient_Not_In_Our_System, InPersonSigningHostNotDocuSignUser
        }

        // implicitly immutable after construction if m_status is not Ok.
        public class WebCallStatus
        {
            const string WEB_CALL_STATUS_ENUM = "WebCallStatusEnum";
            const string WEB_CALL_STATUS_MESSAGE = "WebCallStatusMessage";

            string m_message = null;

            WebCallStatusEnum m_status;
            bool m_moveEnvelopeToInvalidFolder;

            static DataTable m_dt = null;

            static WebCallStatus()
            {
                if (m_dt == null)
                {
                    m_dt = new DataTable();
                    m_dt.Columns.Add(WEB_CALL_STATUS_ENUM, typeof(WebCallStatusEnum));
                    m_dt.Columns.Add(WEB_CALL_STATUS_MESSAGE, typeof(string));
                    m_dt.Columns.Add("MoveEnvelopeToInvalidFolder", typeof(bool));

                    m_dt.Rows.Add(WebCallStatusEnum.NotPerformed, "Sending envelopes in the outbox...", false);
                    m_dt.Rows.Add(WebCallStatusEnum.Ok, "Sending is complete.", false);
                    m_dt.Rows.Add(WebCallStatusEnum.Cancelled, "Sending has been successfully cancelled.", false);
                    m_dt.Rows.Add(WebCallStatusEnum.OutboxEmpty, Resources.WebCall_OutboxEmpty, false);
                    m_dt.Rows.Add(WebCallStatusEnum.NoApiCredentials, "You have not specified DocuSign login yet.  Please go to Tools > Options..", false);
                    m_dt.Rows.Add(WebCallStatusEnum.Account_Lacks_Pricing_Plan, "The specified Account lacks an Account Pricing Plan", false);

                    // errors that can occure after a SOAP exception is encountered.
                    m_dt.Rows.Add(WebCallStatusEnum.BadApiCredentials, "There has been an error while sending envelopes, please make sure your credentials are current.", false);
                    m_dt.Rows.Add(WebCallStatusEnum.MalformedRequest, "One or more of the envelopes appears to be invalid.  Please open the envelope for editing, look over its contents and attempt to resend.", true);
                    m_dt.Rows.Add(WebCallStatusEnum.Account_Has_Been_Suspended, "The specified Account is suspended", false);
                    m_dt.Rows.Add(WebCallStatusEnum.BadTabLabel, "A tab label is bad.  The tab label character limit is 16 characters.", true);
                    m_dt.Rows.Add(WebCallStatusEnum.Envelope_Does_Not_Exist, "The envelope specified either does not exist or you have no rights to it", true);
                    m_dt.Rows.Add(WebCallStatusEnum.Failed_Schema_Validation, "Schema validation Failed. Additional Errors follow.", true);
                    m_dt.Rows.Add(WebCallStatusEnum.Invalid_UserName, "The user name is invalid.", false);
                    m_dt.Rows.Add(WebCallStatusEnum.Invalid_UserName_For_Recipient, "The user name for the recipient is invalid.", true);
                    m_dt.Rows.Add(WebCallStatusEnum.Invalid_Email_Address_For_Recipient, "The email address for the recipient is invalid. The recipient Id follows.", true);
                    m_dt.Rows.Add(WebCallStatusEnum.Invalid_Email_Address_For_Sender, "The email address for the sender is invalid.", true);
                    m_dt.Rows.Add(WebCallStatusEnum.Method_Not_Implemented, "The method specified is not implemented.", true);
                    m_dt.Rows.Add(WebCallStatusEnum.No_Document_Received, "The document element did not contain the encoded document, or there is a problem with the encoding.", true);
                    m_dt.Rows.Add(WebCallStatusEnum.Partner_Authentication_Failed, "One or both of PartnerId and Password are invalid.", true);
                    m_dt.Rows.Add(WebCallStatusEnum.Partner_No_Authority_For_Sender, "The sender specified is not part of a group that the Partner is authorized to send for.", true);
                    m_dt.Rows.Add(WebCallStatusEnum.Sender_Does_Not_Exist_In_System, "The UserName and Email did not identify a sender in the system.", false);
                    m_dt.Rows.Add(WebCallStatusEnum.Tab_Pagenumber_Is_Not_In_Document, "The pagenumber specified in the tab element is not in the document that the tab refers to.", true);
                    m_dt.Rows.Add(WebCallStatusEnum.Tab_Refers_To_Missing_Document, "The DocumentId specified in the tab element does not refer to a document in this envelope.", true);
                    m_dt.Rows.Add(WebCallStatusEnum.Tab_Refers_To_Missing_Recipient, "The RecipientId specified in the tab element does not refer to a recipient of this envelope.", true);
                    m_dt.Rows.Add(WebCallStatusEnum.Unspecified_Error, "An Error Occurred.", true);
                    m_dt.Rows.Add(WebCallStatusEnum.Envelope_Is_Incomplete, "The Envelope is not Complete. A Complete Envelope Requires Documents, Recipients, Tabs, and a Subject Line.", true);
                    m_dt.Rows.Add(WebCallStatusEnum.CustomTab_Is_Incomplete, "A Custom Tab is not Complete. A Custom Tab requires both a Name and a TabLabel.", true);
                    m_dt.Rows.Add(WebCallStatusEnum.Account_Lacks_Permissions, "This Account lacks sufficient permissions.", false);
                    m_dt.Rows.Add(WebCallStatusEnum.User_Lacks_Permissions, "This User lacks sufficient permissions.", false);
                    m_dt.Rows.Add(WebCallStatusEnum.User_Authentication_Failed, "One or both of Username and Password are invalid.", false);
                    m_dt.Rows.Add(WebCallStatusEnum.User_Lacks_Membership, "The UserID does not have a valid membership in this Account.", false);
                    m_dt.Rows.Add(WebCallStatusEnum.Account_Does_Not_Exist_In_System, "The AccountID did not identify an Account in the system.", false);
                    m_dt.Rows.Add(WebCallStatusEnum.User_Does_Not_Exist_In_System, "The UserID did not identify a User in the system.", false);
                    m_dt.Rows.Add(WebCallStatusEnum.Invalid_Token_Format, "The security token format does not conform to expected schema.", false);
                    m_dt.Rows.Add(WebCallStatusEnum.Signer_Recipient_Has_No_Signable_Tabs, "One or more Signer type recipients have not been assigned any signable tabs.", true);
                    m_dt.Rows.Add(WebCallStatusEnum.User_Does_Not_Belong_To_Specified_Account, "The specified User is not a member of the specified Account.", false);
                    m_dt.Rows.Add(WebCallStatusEnum.Envelope_Cannot_Transfer_Invalid_State, "The specified envelope is not in a completed state and cannot be transferred.", true);
                    m_dt.Rows.Add(WebCallStatusEnum.Anchor_Tab_String_Not_Found, "The specified Anchor Tab string was not found in the document.", true);
                    m_dt.Rows.Add(WebCallStatusEnum.Invalid_User_Offset, "The specified User Offset exceeds the page boundaries.", true);
                    m_dt.Rows.Add(WebCallStatusEnum.Invalid_Anchor_Tab_String, "The Anchor Tab String Format is invalid.", true);
                    m_dt.Rows.Add(WebCallStatusEnum.Envelope_Has_Duplicate_Recipients, "The specified envelope has duplicate recipients.", true);
                    m_dt.Rows.Add(WebCallStatusEnum.Recipient_Has_Invalid_RoutingOrder, "The specified recipient has invalid Routing Order.", true);
                    m_dt.Rows.Add(WebCallStatusEnum.Email_Is_Reserved, "The specified email(s) are reserved.", true);
                    m_dt.Rows.Add(WebCallStatusEnum.Recipient_Not_In_Sequence, "The token for an out of sequence recipient cannot be generated.", true);
                    m_dt.Rows.Add(WebCallStatusEnum.Tab_Out_Of_Bounds, "Tab is placed off of the page.", true);
                    m_dt.Rows.Add(WebCallStatusEnum.Activation_Failed, "The token for a recipient that has failed activation cannot be generated.", true);
                    m_dt.Rows.Add(WebCallStatusEnum.OneSignAllSign_Not_Satisfied, "Freeform signing is not allowed for your account because it conflicts with other settings, please place signing tabs for each signer.", true);
                    m_dt.Rows.Add(WebCallStatusEnum.Unable_To_Load_Document, "Unable to load the document.", true);
                    m_dt.Rows.Add(WebCallStatusEnum.RegularExpression_Is_Invalid, "The regular expression provided is not valid.", true);
                    m_dt.Rows.Add(WebCallStatusEnum.Recipient_Not_In_Our_System, "The specified username(s) and email(s) are not in our system and the email does not allow new users.", true);
                    m_dt.Rows.Add(WebCallStatusEnum.InPersonSigningHostNotDocuSignUser, "The In Person Signing Host must be a valid and active DocuSign user.", true);
                }
            }

            /// <summary>
            /// If the soap exception was produced by the webservice, it tells exactly why
            /// the credentials are bad. This method looks at the message of the exception
            /// to determine what the specific van be. If it can't tell, it will return
            /// an object that returns not ok and has no message.
            /// </summary>
            public static WebCallStatus CreateFromSoapException(SoapException ex)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    string message = ex.Message.Replace("System.Web.Services.Protocols.SoapException:", "");

                    System.Console.WriteLine("Msg: [" + message + "]");

                    foreach (DataRow row in m_dt.Rows)
                    {
                        string possibleMessage = (string)row[WEB_CALL_STATUS_MESSAGE];

                        if (!string.IsNullOrEmpty(possibleMessage) && ex.Message.Contains(possibleMessage))
                        {
                            return new WebCallStatus(message, (WebCallStatusEnum)row[WEB_CALL_STATUS_ENUM], (bool)row["MoveEnvelopeToInvalidFolder"]);
                        }
                    }

                    string messageUpper = ex.Message.ToUpper();

                    // now we translate well known, but unscientific messages
                    if (      // if the message has these words its for sure bad credentials anyway
                        (messageUpper.Contains("ACCOUNT")) ||
                        (messageUpper.Contains("USER")) ||
                        (messageUpper.Contains("PASSWORD")) ||
                        (messageUpper.Contains("CREDENTIALS")))
                    {
                        return new WebCallStatus(message, WebCallStatusEnum.BadApiCredentials, false);
                    }
                    else
                    {
                        // off-corner-case say, "it failed"
                        return new WebCallStatus(message, WebCallStatusEnum.MalformedRequest, true);

                    }
                }
                else
                {
                    return new WebCallStatus(WebCallStatusEnum.MalformedRequest);
                }
            }

            /// <summary>
            /// Plain construction means success.
            /// </summary>
            public WebCallStatus()
            {
                m_status = WebCallStatusEnum.Ok;
            }
            /// <summary>
            /// The message comes from the table. Statuses not in the table get a null message, and
            /// this constructor never asks for a move to invalid items.
            /// </summary>
            public WebCallStatus(WebCallStatusEnum status)
            {
                m_status = status;

                foreach (DataRow row in m_dt.Rows)
                {
                    if (((WebCallStatusEnum)row[WEB_CALL_STATUS_ENUM]).Equals(m_status))
                    {
                        m_message = row[WEB_CALL_STATUS_MESSAGE] as string;
                        break;
                    }
                }
            }
            public WebCallStatus(string message, WebCallStatusEnum status, bool moveEnvelopeToInvalidFolder)
            {
                m_message = message;
                m_status = status;
                m_moveEnvelopeToInvalidFolder = moveEnvelopeToInvalidFolder;
            }

            public string Message { get { return m_message; } }

            public WebCallStatusEnum Status { get { return m_status; } }

            public bool MoveEnvelopeToInvalidFolder { get { return m_moveEnvelopeToInvalidFolder; } }

            public bool Ok { get { return m_status == WebCallStatusEnum.Ok; } }

            public override string ToString()
            {
                return string.Format("{0} {1}", Status.ToString(), Message);
            }



        }
        #endregion
    }
}
