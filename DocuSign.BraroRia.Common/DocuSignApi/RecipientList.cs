using System;
using System.ComponentModel;


namespace DocuSign.BraroRia.Common.DocuSignApi {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    public class RecipientList {
        
        private bool reservedRecipientEmailField;
        
        private bool reservedRecipientEmailFieldSpecified;
        
        private bool multipleUsersField;
        
        private bool multipleUsersFieldSpecified;
        
        private string[] recipientNameField;
        
        /// <remarks/>
        public bool ReservedRecipientEmail {
            get {
                return this.reservedRecipientEmailField;
            }
            set {
                this.reservedRecipientEmailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReservedRecipientEmailSpecified {
            get {
                return this.reservedRecipientEmailFieldSpecified;
            }
            set {
                this.reservedRecipientEmailFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool MultipleUsers {
            get {
                return this.multipleUsersField;
            }
            set {
                this.multipleUsersField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MultipleUsersSpecified {
            get {
                return this.multipleUsersFieldSpecified;
            }
            set {
                this.multipleUsersFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("RecipientName", IsNullable=false)]
        public string[] RecipientName {
            get {
                return this.recipientNameField;
            }
            set {
                this.recipientNameField = value;
            }
        }
    }
}
