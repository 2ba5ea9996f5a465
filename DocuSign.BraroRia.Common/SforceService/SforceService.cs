/*
 * Provides a client proxy for the Salesforce partner SOAP API plus the header and result classes
 * it exchanges. The constructor takes the endpoint from application settings. login sends plain
 * credentials with no headers and returns a server URL and session id. query and logout attach
 * whichever SoapHeader fields their SoapHeaderAttribute names, so those public fields are shared
 * state that the caller fills between calls. Query results arrive as sObject records whose field
 * values stay as raw XML elements in Any. Warning 1591, for missing XML comments, is suppressed
 * for the generated members.
 */
#pragma warning disable 1591

namespace DocuSign.BraroRia.Common.SforceService {
    using System.Xml.Serialization;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    
    
    /// <summary>
    /// Client proxy of the Salesforce partner SOAP API: login, then query and logout in the session that
    /// SessionHeaderValue carries (set it and Url from login's result).
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SoapBinding", Namespace="urn:partner.soap.sforce.com")]
    public class SforceService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public SessionHeader SessionHeaderValue;
        
        /// <remarks/>
        public QueryOptions QueryOptionsValue;
        
        /// <remarks/>
        public SforceService() {
            // The endpoint comes from an application-scoped setting, so a config file entry
            // replaces the compiled default. The setting itself is read-only at run time, but Url
            // can still be reassigned on the instance.
            this.Url = DocuSign.BraroRia.Common.Properties.Settings.Default.DocuSign_BraroRia_Common_SforceService_SforceService;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:partner.soap.sforce.com", ResponseNamespace="urn:partner.soap.sforce.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result")]
        public LoginResult login(string username, string password) {
            // The SOAP action in the attribute is empty, so the operation is identified by the
            // wrapping login element in the partner namespace. username and password go in that
            // order.
            object[] results = this.Invoke("login", new object[] {
                        username,
                        password});
            // The return element is read as LoginResult, which declares only serverUrl and
            // sessionId; XmlSerializer skips any other elements in the reply.
            return ((LoginResult)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SessionHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("QueryOptionsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:partner.soap.sforce.com", ResponseNamespace="urn:partner.soap.sforce.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result")]
        public QueryResult query(string queryString) {
            // query sends SessionHeaderValue and QueryOptionsValue as SOAP headers; a header field
            // left null is not written. Within QueryOptions, batchSize is serialized only when
            // batchSizeSpecified is true. So setting batchSize alone sends no batch size.
            object[] results = this.Invoke("query", new object[] {
                        queryString});
            // QueryResult reports done and size alongside records. Because records are declared
            // nullable, the array can hold null entries, and callers indexing it must allow for
            // them.
            return ((QueryResult)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SessionHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:partner.soap.sforce.com", ResponseNamespace="urn:partner.soap.sforce.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void logout() {
            // logout names only SessionHeaderValue, so query options are never sent with it. The
            // call returns nothing, so success shows only as the absence of an exception.
            this.Invoke("logout", new object[0]);
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:partner.soap.sforce.com")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:partner.soap.sforce.com", IsNullable=false)]
    public class SessionHeader : System.Web.Services.Protocols.SoapHeader {
        
        /// <remarks/>
        public string sessionId;
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:partner.soap.sforce.com")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:partner.soap.sforce.com", IsNullable=false)]
    public class QueryOptions : System.Web.Services.Protocols.SoapHeader {
        
        /// <remarks/>
        public int batchSize;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool batchSizeSpecified;
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:partner.soap.sforce.com")]
    public class LoginResult {
        
        /// <remarks/>
        public string serverUrl;
        
        /// <remarks/>
        public string sessionId;
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:partner.soap.sforce.com")]
    public class QueryResult {
        
        /// <remarks/>
        public bool done;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("records", IsNullable=true)]
        public sObject[] records;
        
        /// <remarks/>
        public int size;
    }
    
    /// <summary>
    /// A record: its type and Id, then the queried fields in select-list order in Any.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sobject.partner.soap.sforce.com")]
    public class sObject {
        
        /// <remarks/>
        public string type;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Id;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any;
    }
}

#pragma warning restore 1591
