using System;
using System.ComponentModel;


namespace DocuSign.BraroRia.Common.DocuSignApi {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    public class RequestRecipientTokenClientURLs {
        
        private string onSigningCompleteField;
        
        private string onViewingCompleteField;
        
        private string onCancelField;
        
        private string onDeclineField;
        
        private string onSessionTimeoutField;
        
        private string onTTLExpiredField;
        
        private string onExceptionField;
        
        private string onAccessCodeFailedField;
        
        private string onIdCheckFailedField;
        
        private string onFaxPendingField;
        
        private bool generateSignedDocumentAsynchField;
        
        private bool generateSignedDocumentAsynchFieldSpecified;
        
        /// <remarks/>
        public string OnSigningComplete {
            get {
                return this.onSigningCompleteField;
            }
            set {
                this.onSigningCompleteField = value;
            }
        }
        
        /// <remarks/>
        public string OnViewingComplete {
            get {
                return this.onViewingCompleteField;
            }
            set {
                this.onViewingCompleteField = value;
            }
        }
        
        /// <remarks/>
        public string OnCancel {
            get {
                return this.onCancelField;
            }
            set {
                this.onCancelField = value;
            }
        }
        
        /// <remarks/>
        public string OnDecline {
            get {
                return this.onDeclineField;
            }
            set {
                this.onDeclineField = value;
            }
        }
        
        /// <remarks/>
        public string OnSessionTimeout {
            get {
                return this.onSessionTimeoutField;
            }
            set {
                this.onSessionTimeoutField = value;
            }
        }
        
        /// <remarks/>
        public string OnTTLExpired {
            get {
                return this.onTTLExpiredField;
            }
            set {
                this.onTTLExpiredField = value;
            }
        }
        
        /// <remarks/>
        public string OnException {
            get {
                return this.onExceptionField;
            }
            set {
                this.onExceptionField = value;
            }
        }
        
        /// <remarks/>
        public string OnAccessCodeFailed {
            get {
                return this.onAccessCodeFailedField;
            }
            set {
                this.onAccessCodeFailedField = value;
            }
        }
        
        /// <remarks/>
        public string OnIdCheckFailed {
            get {
                return this.onIdCheckFailedField;
            }
            set {
                this.onIdCheckFailedField = value;
            }
        }
        
        /// <remarks/>
        public string OnFaxPending {
            get {
                return this.onFaxPendingField;
            }
            set {
                this.onFaxPendingField = value;
            }
        }
        
        /// <remarks/>
        public bool GenerateSignedDocumentAsynch {
            get {
                return this.generateSignedDocumentAsynchField;
            }
            set {
                this.generateSignedDocumentAsynchField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GenerateSignedDocumentAsynchSpecified {
            get {
                return this.generateSignedDocumentAsynchFieldSpecified;
            }
            set {
                this.generateSignedDocumentAsynchFieldSpecified = value;
            }
        }
    }
}
