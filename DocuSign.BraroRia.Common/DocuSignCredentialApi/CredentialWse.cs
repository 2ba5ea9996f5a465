#pragma warning disable 1591

namespace DocuSign.BraroRia.Common.DocuSignCredentialApi {
    using System.Xml.Serialization;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    
    
    /// <summary>
    /// Client proxy of the credential service (Credential.asmx beside the API): Login lists the accounts
    /// an email and password may use, Ping checks that the service answers. Calls carry no security header.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CredentialSoap", Namespace="http://www.signing-service.example/API/Credential")]
    public class CredentialWse : Microsoft.Web.Services3.WebServicesClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.signing-service.example/API/Credential/Login", RequestNamespace="http://www.signing-service.example/API/Credential", ResponseNamespace="http://www.signing-service.example/API/Credential", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LoginResponseLoginResult Login(string Email, string Password) {
            // Invoke maps the array onto the Login method's parameters by position, so Email must
            // come before Password, as in the method signature.
            object[] results = this.Invoke("Login", new object[] {
                        Email,
                        Password});
            // The wrapped reply has a single return part. Element 0 is read as
            // LoginResponseLoginResult, and its Accounts array is filled from the Account items in
            // the reply.
            return ((LoginResponseLoginResult)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.signing-service.example/API/Credential/Ping", RequestNamespace="http://www.signing-service.example/API/Credential", ResponseNamespace="http://www.signing-service.example/API/Credential", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool Ping() {
            // Ping takes no parameters, so an empty array is passed rather than null.
            object[] results = this.Invoke("Ping", new object[0]);
            // The single reply part is unboxed straight to bool, so the reply must carry that
            // value for the cast to succeed.
            return ((bool)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.signing-service.example/API/Credential")]
    public class LoginResponseLoginResult {
        
        /// <remarks/>
        public bool Success;
        
        /// <remarks/>
        public string AuthenticationMessage;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Account", IsNullable=false)]
        public ArrayOfAccountAccount[] Accounts;
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.signing-service.example/API/Credential")]
    public class ArrayOfAccountAccount {
        
        /// <remarks/>
        public string AccountID;
        
        /// <remarks/>
        public string AccountName;
        
        /// <remarks/>
        public string UserID;
        
        /// <remarks/>
        public string UserName;
    }
}

#pragma warning restore 1591
