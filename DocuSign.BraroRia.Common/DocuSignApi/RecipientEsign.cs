using System;
using System.ComponentModel;


namespace DocuSign.BraroRia.Common.DocuSignApi {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    public class RecipientEsign {
        
        private string userNameField;
        
        private string emailField;
        
        private bool esignField;
        
        private bool reservedRecipientEmailField;
        
        private bool reservedRecipientEmailFieldSpecified;
        
        private string reservedRecipientNamesField;
        
        /// <remarks/>
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        /// <remarks/>
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        /// <remarks/>
        public bool Esign {
            get {
                return this.esignField;
            }
            set {
                this.esignField = value;
            }
        }
        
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
        public string ReservedRecipientNames {
            get {
                return this.reservedRecipientNamesField;
            }
            set {
                this.reservedRecipientNamesField = value;
            }
        }
    }
}
