using System;
using System.ComponentModel;


namespace DocuSign.BraroRia.Common.DocuSignApi {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    public class AccountMembershipFeaturesList {
        
        private string emailField;
        
        private string userNameField;
        
        private string[] enabledFeaturesSetField;
        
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
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("EnabledFeatures", IsNullable=false)]
        public string[] EnabledFeaturesSet {
            get {
                return this.enabledFeaturesSetField;
            }
            set {
                this.enabledFeaturesSetField = value;
            }
        }
    }
}
