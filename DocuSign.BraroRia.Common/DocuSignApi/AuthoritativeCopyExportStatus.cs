using System;
using System.ComponentModel;


namespace DocuSign.BraroRia.Common.DocuSignApi {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.docusign.net/API/3.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    public class AuthoritativeCopyExportStatus
    {

        private bool authoritativeCopyExportSuccessField;

        private bool authoritativeCopyExportSuccessFieldSpecified;

        private string envelopeIdField;

        private string exportKeyField;

        /// <remarks/>
        public bool AuthoritativeCopyExportSuccess
        {
            get
            {
                return this.authoritativeCopyExportSuccessField;
            }
            set
            {
                this.authoritativeCopyExportSuccessField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AuthoritativeCopyExportSuccessSpecified
        {
            get
            {
                return this.authoritativeCopyExportSuccessFieldSpecified;
            }
            set
            {
                this.authoritativeCopyExportSuccessFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string EnvelopeId
        {
            get
            {
                return this.envelopeIdField;
            }
            set
            {
                this.envelopeIdField = value;
            }
        }

        /// <remarks/>
        public string ExportKey
        {
            get
            {
                return this.exportKeyField;
            }
            set
            {
                this.exportKeyField = value;
            }
        }
    }
}
