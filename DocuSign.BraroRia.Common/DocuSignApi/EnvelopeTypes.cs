using System;


namespace DocuSign.BraroRia.Common.DocuSignApi {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    public class Envelope {
        /// <remarks/>
        public string AccountId;
        
        /// <remarks/>
        public CustomField[] CustomFields;
        
        /// <remarks/>
        public Recipient[] Recipients;
        
        /// <remarks/>
        public Tab[] Tabs;
        
        /// <remarks/>
        public string Subject;
        
        /// <remarks/>
        public string EmailBlurb;
        
        /// <remarks/>
        public SigningLocationCode SigningLocation;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SigningLocationSpecified;
        
        /// <remarks/>
        public Notification Notification;
        
        /// <remarks/>
        public bool EnvelopeIdStamping;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnvelopeIdStampingSpecified;
        
        /// <remarks/>
        public bool AuthoritativeCopy;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AuthoritativeCopySpecified;
        
        /// <remarks/>
        public bool EnforceSignerVisibility;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnforceSignerVisibilitySpecified;
        
        /// <remarks/>
        public bool EnableWetSign;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnableWetSignSpecified;
        
        /// <remarks/>
        public bool AutoNavigation;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoNavigationSpecified;
        
        /// <remarks/>
        public VaultingOptions VaultingOptions;
        
        /// <remarks/>
        public Document[] Documents;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    public class Recipient {
        /// <remarks/>
        public string ID;
        
        /// <remarks/>
        public string UserName;
        
        /// <remarks/>
        public string SignerName;
        
        /// <remarks/>
        public string Email;
        
        /// <remarks/>
        public RecipientTypeCode Type;
        
        /// <remarks/>
        public string AccessCode;
        
        /// <remarks/>
        public bool RequireIDLookup;
        
        /// <remarks/>
        public ushort RoutingOrder;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoutingOrderSpecified;
        
        /// <remarks/>
        public string Note;
        
        /// <remarks/>
        public string RoleName;
        
        /// <remarks/>
        public bool TemplateAccessCodeRequired;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TemplateAccessCodeRequiredSpecified;
        
        /// <remarks/>
        public bool TemplateLocked;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TemplateLockedSpecified;
        
        /// <remarks/>
        public bool TemplateRequired;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TemplateRequiredSpecified;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    public class Document {
        /// <remarks/>
        public string ID;
        
        /// <remarks/>
        public string Name;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] PDFBytes;
        
        /// <remarks/>
        public string AttachmentDescription;
        
        /// <remarks/>
        public bool TransformPdfFields;
        
        /// <remarks/>
        public MatchBox[] MatchBoxes;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    public class MatchBox {
        /// <remarks/>
        public string PageNumber;
        
        /// <remarks/>
        public int XPosition;
        
        /// <remarks/>
        public int YPosition;
        
        /// <remarks/>
        public int Width;
        
        /// <remarks/>
        public int Height;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    public class CustomField {
        /// <remarks/>
        public string Name;
        
        /// <remarks/>
        public string Value;
        
        /// <remarks/>
        public string Show;
        
        /// <remarks/>
        public string Required;
        
        /// <remarks/>
        public string ListItems;
        
        /// <remarks/>
        public CustomFieldType CustomFieldType;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    public class Notification {
        /// <remarks/>
        public bool UseAccountDefaults;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UseAccountDefaultsSpecified;
        
        /// <remarks/>
        public Reminders Reminders;
        
        /// <remarks/>
        public Expirations Expirations;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    public class Reminders {
        /// <remarks/>
        public bool ReminderEnabled;
        
        /// <remarks/>
        public string ReminderDelay;
        
        /// <remarks/>
        public string ReminderFrequency;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    public class Expirations {
        /// <remarks/>
        public bool ExpireEnabled;
        
        /// <remarks/>
        public string ExpireAfter;
        
        /// <remarks/>
        public string ExpireWarn;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    public class VaultingOptions {
        /// <remarks/>
        public VaultingModeCode VaultingMode;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    public class EnvelopeTemplate {
        /// <remarks/>
        public EnvelopeTemplateDefinition EnvelopeTemplateDefinition;
        
        /// <remarks/>
        public Envelope Envelope;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    public class EnvelopeTemplateDefinition {
        /// <remarks/>
        public string TemplateID;
        
        /// <remarks/>
        public string Name;
        
        /// <remarks/>
        public bool Shared;
        
        /// <remarks/>
        public string TemplatePassword;
        
        /// <remarks/>
        public System.DateTime LastModified;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    public class SaveTemplateResult {
        /// <remarks/>
        public bool Success;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    public class AddressBookItem {
        /// <remarks/>
        public string AddressBookID;
        
        /// <remarks/>
        public string Email;
        
        /// <remarks/>
        public string UserName;
        
        /// <remarks/>
        public string AccountName;
        
        /// <remarks/>
        public bool Shared;
        
        /// <remarks/>
        public bool Owner;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OwnerSpecified;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    public class AddressBookRemoveItem {
        /// <remarks/>
        public string AddressBookID;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    public class UpdateAddressBookResult {
        /// <remarks/>
        public bool Success;
    }
}
