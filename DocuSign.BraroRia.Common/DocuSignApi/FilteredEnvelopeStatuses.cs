using System;
using System.ComponentModel;


namespace DocuSign.BraroRia.Common.DocuSignApi {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    public class FilteredEnvelopeStatuses {
        
        private int resultSetSizeField;
        
        private EnvelopeStatusFilter envelopeStatusFilterField;
        
        private EnvelopeStatus[] envelopeStatusesField;
        
        /// <remarks/>
        public int ResultSetSize {
            get {
                return this.resultSetSizeField;
            }
            set {
                this.resultSetSizeField = value;
            }
        }
        
        /// <remarks/>
        public EnvelopeStatusFilter EnvelopeStatusFilter {
            get {
                return this.envelopeStatusFilterField;
            }
            set {
                this.envelopeStatusFilterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public EnvelopeStatus[] EnvelopeStatuses {
            get {
                return this.envelopeStatusesField;
            }
            set {
                this.envelopeStatusesField = value;
            }
        }
    }
}
