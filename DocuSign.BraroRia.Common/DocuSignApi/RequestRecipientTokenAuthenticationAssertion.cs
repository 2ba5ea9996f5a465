using System;
using System.ComponentModel;


namespace DocuSign.BraroRia.Common.DocuSignApi {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    public class RequestRecipientTokenAuthenticationAssertion {
        
        private string assertionIDField;
        
        private System.DateTime authenticationInstantField;
        
        private RequestRecipientTokenAuthenticationAssertionAuthenticationMethod authenticationMethodField;
        
        private string securityDomainField;
        
        /// <remarks/>
        public string AssertionID {
            get {
                return this.assertionIDField;
            }
            set {
                this.assertionIDField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime AuthenticationInstant {
            get {
                return this.authenticationInstantField;
            }
            set {
                this.authenticationInstantField = value;
            }
        }
        
        /// <remarks/>
        public RequestRecipientTokenAuthenticationAssertionAuthenticationMethod AuthenticationMethod {
            get {
                return this.authenticationMethodField;
            }
            set {
                this.authenticationMethodField = value;
            }
        }
        
        /// <remarks/>
        public string SecurityDomain {
            get {
                return this.securityDomainField;
            }
            set {
                this.securityDomainField = value;
            }
        }
    }
}
