using System;
using System.ComponentModel;


namespace DocuSign.BraroRia.Common.DocuSignApi {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    public class EnvelopeStatusFilter {
        
        private UserInfo userInfoField;
        
        private string accountIdField;
        
        private EnvelopeStatusFilterBeginDateTime beginDateTimeField;
        
        private System.DateTime endDateTimeField;
        
        private bool endDateTimeFieldSpecified;
        
        private EnvelopeStatusCode[] statusesField;
        
        private string[] envelopeIdsField;
        
        private string startAtIndexField;
        
        private EnvelopeACStatusCode aCStatusField;
        
        private bool aCStatusFieldSpecified;
        
        /// <remarks/>
        public UserInfo UserInfo {
            get {
                return this.userInfoField;
            }
            set {
                this.userInfoField = value;
            }
        }
        
        /// <remarks/>
        public string AccountId {
            get {
                return this.accountIdField;
            }
            set {
                this.accountIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public EnvelopeStatusFilterBeginDateTime BeginDateTime {
            get {
                return this.beginDateTimeField;
            }
            set {
                this.beginDateTimeField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime EndDateTime {
            get {
                return this.endDateTimeField;
            }
            set {
                this.endDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EndDateTimeSpecified {
            get {
                return this.endDateTimeFieldSpecified;
            }
            set {
                this.endDateTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Status", IsNullable=false)]
        public EnvelopeStatusCode[] Statuses {
            get {
                return this.statusesField;
            }
            set {
                this.statusesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("EnvelopeId", IsNullable=false)]
        public string[] EnvelopeIds {
            get {
                return this.envelopeIdsField;
            }
            set {
                this.envelopeIdsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger", IsNullable=true)]
        public string StartAtIndex {
            get {
                return this.startAtIndexField;
            }
            set {
                this.startAtIndexField = value;
            }
        }
        
        /// <remarks/>
        public EnvelopeACStatusCode ACStatus {
            get {
                return this.aCStatusField;
            }
            set {
                this.aCStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ACStatusSpecified {
            get {
                return this.aCStatusFieldSpecified;
            }
            set {
                this.aCStatusFieldSpecified = value;
            }
        }
    }
}
