using System;
using System.ComponentModel;


namespace DocuSign.BraroRia.Common.DocuSignApi {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    public class RecipientCorrectionStatus {
        
        private bool correctionSucceededField;
        
        private RecipientCorrection recipientCorrectionField;
        
        private RecipientStatus recipientStatusField;
        
        /// <remarks/>
        public bool CorrectionSucceeded {
            get {
                return this.correctionSucceededField;
            }
            set {
                this.correctionSucceededField = value;
            }
        }
        
        /// <remarks/>
        public RecipientCorrection RecipientCorrection {
            get {
                return this.recipientCorrectionField;
            }
            set {
                this.recipientCorrectionField = value;
            }
        }
        
        /// <remarks/>
        public RecipientStatus RecipientStatus {
            get {
                return this.recipientStatusField;
            }
            set {
                this.recipientStatusField = value;
            }
        }
    }
}
