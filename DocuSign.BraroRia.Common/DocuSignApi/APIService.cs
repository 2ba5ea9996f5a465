#pragma warning disable 1591

namespace DocuSign.BraroRia.Common.DocuSignApi {
    using System.Xml.Serialization;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="APIServiceSoap", Namespace="http://www.docusign.net/API/3.0")]
    public class APIService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback CreateEnvelopeOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateAndSendEnvelopeOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendEnvelopeOperationCompleted;
        
        private System.Threading.SendOrPostCallback CorrectAndResendEnvelopeOperationCompleted;
        
        private System.Threading.SendOrPostCallback RequestPDFOperationCompleted;
        
        private System.Threading.SendOrPostCallback RequestDocumentPDFsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RequestDocumentPDFsExOperationCompleted;
        
        private System.Threading.SendOrPostCallback RequestDocumentPDFsRecipientsViewOperationCompleted;
        
        private System.Threading.SendOrPostCallback RequestStatusExOperationCompleted;
        
        private System.Threading.SendOrPostCallback RequestStatusOperationCompleted;

        private System.Threading.SendOrPostCallback RequestStatusesExOperationCompleted;
        
        private System.Threading.SendOrPostCallback RequestStatusesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRecipientEsignListOperationCompleted;

        private System.Threading.SendOrPostCallback GetRecipientListOperationCompleted;
        
        private System.Threading.SendOrPostCallback VoidEnvelopeOperationCompleted;
        
        private System.Threading.SendOrPostCallback RequestRecipientTokenOperationCompleted;
        
        private System.Threading.SendOrPostCallback TransferEnvelopeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAccountMembershipFeaturesListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAccountSettingsListOperationCompleted;
        
        private System.Threading.SendOrPostCallback AcknowledgeAuthoritativeCopyExportOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExportAuthoritativeCopyOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnvelopeAuditEventsOperationCompleted;
        
        private System.Threading.SendOrPostCallback PingOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateEnvelopeFromTemplatesOperationCompleted;

        private System.Threading.SendOrPostCallback GetStatusInDocuSignConnectFormatOperationCompleted;

        private System.Threading.SendOrPostCallback PurgeDocumentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveTemplateOperationCompleted;

        private System.Threading.SendOrPostCallback UploadTemplateOperationCompleted;
        
        private System.Threading.SendOrPostCallback RequestTemplatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback RequestTemplateOperationCompleted;

        private System.Threading.SendOrPostCallback GetAuthenticationTokenOperationCompleted;

        private System.Threading.SendOrPostCallback GetAddressBookItemsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateAddressBookItemsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveAddressBookItemsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SynchEnvelopeOperationCompleted;
        
        private System.Threading.SendOrPostCallback RequestSenderTokenOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public APIService() {
            this.Url = DocuSign.BraroRia.Common.Properties.Settings.Default.DocuSign_BraroRia_Common_DocuSignApi_APIService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event CreateEnvelopeCompletedEventHandler CreateEnvelopeCompleted;
        
        /// <remarks/>
        public event CreateAndSendEnvelopeCompletedEventHandler CreateAndSendEnvelopeCompleted;
        
        /// <remarks/>
        public event SendEnvelopeCompletedEventHandler SendEnvelopeCompleted;
        
        /// <remarks/>
        public event CorrectAndResendEnvelopeCompletedEventHandler CorrectAndResendEnvelopeCompleted;
        
        /// <remarks/>
        public event RequestPDFCompletedEventHandler RequestPDFCompleted;
        
        /// <remarks/>
        public event RequestDocumentPDFsCompletedEventHandler RequestDocumentPDFsCompleted;
        
        /// <remarks/>
        public event RequestDocumentPDFsExCompletedEventHandler RequestDocumentPDFsExCompleted;
        
        /// <remarks/>
        public event RequestDocumentPDFsRecipientsViewCompletedEventHandler RequestDocumentPDFsRecipientsViewCompleted;
        
        /// <remarks/>
        public event RequestStatusExCompletedEventHandler RequestStatusExCompleted;
        
        /// <remarks/>
        public event RequestStatusCompletedEventHandler RequestStatusCompleted;
        
        /// <remarks/>
        public event RequestStatusesExCompletedEventHandler RequestStatusesExCompleted;
        
        /// <remarks/>
        public event RequestStatusesCompletedEventHandler RequestStatusesCompleted;
        
        /// <remarks/>
        public event GetRecipientEsignListCompletedEventHandler GetRecipientEsignListCompleted;

        /// <remarks/>
        public event GetRecipientListCompletedEventHandler GetRecipientListCompleted;
        
        /// <remarks/>
        public event VoidEnvelopeCompletedEventHandler VoidEnvelopeCompleted;
        
        /// <remarks/>
        public event RequestRecipientTokenCompletedEventHandler RequestRecipientTokenCompleted;
        
        /// <remarks/>
        public event TransferEnvelopeCompletedEventHandler TransferEnvelopeCompleted;
        
        /// <remarks/>
        public event GetAccountMembershipFeaturesListCompletedEventHandler GetAccountMembershipFeaturesListCompleted;
        
        /// <remarks/>
        public event GetAccountSettingsListCompletedEventHandler GetAccountSettingsListCompleted;
        
        /// <remarks/>
        public event AcknowledgeAuthoritativeCopyExportCompletedEventHandler AcknowledgeAuthoritativeCopyExportCompleted;
        
        /// <remarks/>
        public event ExportAuthoritativeCopyCompletedEventHandler ExportAuthoritativeCopyCompleted;
        
        /// <remarks/>
        public event EnvelopeAuditEventsCompletedEventHandler EnvelopeAuditEventsCompleted;
        
        /// <remarks/>
        public event PingCompletedEventHandler PingCompleted;
        
        /// <remarks/>
        public event CreateEnvelopeFromTemplatesCompletedEventHandler CreateEnvelopeFromTemplatesCompleted;

        /// <remarks/>
        public event GetStatusInDocuSignConnectFormatCompletedEventHandler GetStatusInDocuSignConnectFormatCompleted;

        /// <remarks/>
        public event PurgeDocumentsCompletedEventHandler PurgeDocumentsCompleted;
        
        /// <remarks/>
        public event SaveTemplateCompletedEventHandler SaveTemplateCompleted;

        /// <remarks/>
        public event UploadTemplateCompletedEventHandler UploadTemplateCompleted;
        
        /// <remarks/>
        public event RequestTemplatesCompletedEventHandler RequestTemplatesCompleted;
        
        /// <remarks/>
        public event RequestTemplateCompletedEventHandler RequestTemplateCompleted;

        /// <remarks/>
        public event GetAuthenticationTokenCompletedEventHandler GetAuthenticationTokenCompleted;

        /// <remarks/>
        public event GetAddressBookItemsCompletedEventHandler GetAddressBookItemsCompleted;
        
        /// <remarks/>
        public event UpdateAddressBookItemsCompletedEventHandler UpdateAddressBookItemsCompleted;
        
        /// <remarks/>
        public event RemoveAddressBookItemsCompletedEventHandler RemoveAddressBookItemsCompleted;
        
        /// <remarks/>
        public event SynchEnvelopeCompletedEventHandler SynchEnvelopeCompleted;
        
        /// <remarks/>
        public event RequestSenderTokenCompletedEventHandler RequestSenderTokenCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/CreateEnvelope", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public EnvelopeStatus CreateEnvelope(Envelope Envelope) {
            object[] results = this.Invoke("CreateEnvelope", new object[] {
                        Envelope});
            return ((EnvelopeStatus)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateEnvelope(Envelope Envelope, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateEnvelope", new object[] {
                        Envelope}, callback, asyncState);
        }
        
        /// <remarks/>
        public EnvelopeStatus EndCreateEnvelope(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((EnvelopeStatus)(results[0]));
        }
        
        /// <remarks/>
        public void CreateEnvelopeAsync(Envelope Envelope) {
            this.CreateEnvelopeAsync(Envelope, null);
        }
        
        /// <remarks/>
        public void CreateEnvelopeAsync(Envelope Envelope, object userState) {
            if ((this.CreateEnvelopeOperationCompleted == null)) {
                this.CreateEnvelopeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateEnvelopeOperationCompleted);
            }
            this.InvokeAsync("CreateEnvelope", new object[] {
                        Envelope}, this.CreateEnvelopeOperationCompleted, userState);
        }
        
        private void OnCreateEnvelopeOperationCompleted(object arg) {
            if ((this.CreateEnvelopeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateEnvelopeCompleted(this, new CreateEnvelopeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/CreateAndSendEnvelope", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public EnvelopeStatus CreateAndSendEnvelope(Envelope Envelope) {
            object[] results = this.Invoke("CreateAndSendEnvelope", new object[] {
                        Envelope});
            return ((EnvelopeStatus)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateAndSendEnvelope(Envelope Envelope, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateAndSendEnvelope", new object[] {
                        Envelope}, callback, asyncState);
        }
        
        /// <remarks/>
        public EnvelopeStatus EndCreateAndSendEnvelope(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((EnvelopeStatus)(results[0]));
        }
        
        /// <remarks/>
        public void CreateAndSendEnvelopeAsync(Envelope Envelope) {
            this.CreateAndSendEnvelopeAsync(Envelope, null);
        }
        
        /// <remarks/>
        public void CreateAndSendEnvelopeAsync(Envelope Envelope, object userState) {
            if ((this.CreateAndSendEnvelopeOperationCompleted == null)) {
                this.CreateAndSendEnvelopeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateAndSendEnvelopeOperationCompleted);
            }
            this.InvokeAsync("CreateAndSendEnvelope", new object[] {
                        Envelope}, this.CreateAndSendEnvelopeOperationCompleted, userState);
        }
        
        private void OnCreateAndSendEnvelopeOperationCompleted(object arg) {
            if ((this.CreateAndSendEnvelopeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateAndSendEnvelopeCompleted(this, new CreateAndSendEnvelopeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/SendEnvelope", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public EnvelopeStatus SendEnvelope(string EnvelopeId, string AccountId) {
            object[] results = this.Invoke("SendEnvelope", new object[] {
                        EnvelopeId,
                        AccountId});
            return ((EnvelopeStatus)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSendEnvelope(string EnvelopeId, string AccountId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SendEnvelope", new object[] {
                        EnvelopeId,
                        AccountId}, callback, asyncState);
        }
        
        /// <remarks/>
        public EnvelopeStatus EndSendEnvelope(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((EnvelopeStatus)(results[0]));
        }
        
        /// <remarks/>
        public void SendEnvelopeAsync(string EnvelopeId, string AccountId) {
            this.SendEnvelopeAsync(EnvelopeId, AccountId, null);
        }
        
        /// <remarks/>
        public void SendEnvelopeAsync(string EnvelopeId, string AccountId, object userState) {
            if ((this.SendEnvelopeOperationCompleted == null)) {
                this.SendEnvelopeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendEnvelopeOperationCompleted);
            }
            this.InvokeAsync("SendEnvelope", new object[] {
                        EnvelopeId,
                        AccountId}, this.SendEnvelopeOperationCompleted, userState);
        }
        
        private void OnSendEnvelopeOperationCompleted(object arg) {
            if ((this.SendEnvelopeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendEnvelopeCompleted(this, new SendEnvelopeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/CorrectAndResendEnvelope", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CorrectionStatus CorrectAndResendEnvelope(Correction Correction) {
            object[] results = this.Invoke("CorrectAndResendEnvelope", new object[] {
                        Correction});
            return ((CorrectionStatus)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCorrectAndResendEnvelope(Correction Correction, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CorrectAndResendEnvelope", new object[] {
                        Correction}, callback, asyncState);
        }
        
        /// <remarks/>
        public CorrectionStatus EndCorrectAndResendEnvelope(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CorrectionStatus)(results[0]));
        }
        
        /// <remarks/>
        public void CorrectAndResendEnvelopeAsync(Correction Correction) {
            this.CorrectAndResendEnvelopeAsync(Correction, null);
        }
        
        /// <remarks/>
        public void CorrectAndResendEnvelopeAsync(Correction Correction, object userState) {
            if ((this.CorrectAndResendEnvelopeOperationCompleted == null)) {
                this.CorrectAndResendEnvelopeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCorrectAndResendEnvelopeOperationCompleted);
            }
            this.InvokeAsync("CorrectAndResendEnvelope", new object[] {
                        Correction}, this.CorrectAndResendEnvelopeOperationCompleted, userState);
        }
        
        private void OnCorrectAndResendEnvelopeOperationCompleted(object arg) {
            if ((this.CorrectAndResendEnvelopeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CorrectAndResendEnvelopeCompleted(this, new CorrectAndResendEnvelopeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/RequestPDF", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public EnvelopePDF RequestPDF(string EnvelopeID) {
            object[] results = this.Invoke("RequestPDF", new object[] {
                        EnvelopeID});
            return ((EnvelopePDF)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRequestPDF(string EnvelopeID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RequestPDF", new object[] {
                        EnvelopeID}, callback, asyncState);
        }
        
        /// <remarks/>
        public EnvelopePDF EndRequestPDF(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((EnvelopePDF)(results[0]));
        }
        
        /// <remarks/>
        public void RequestPDFAsync(string EnvelopeID) {
            this.RequestPDFAsync(EnvelopeID, null);
        }
        
        /// <remarks/>
        public void RequestPDFAsync(string EnvelopeID, object userState) {
            if ((this.RequestPDFOperationCompleted == null)) {
                this.RequestPDFOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRequestPDFOperationCompleted);
            }
            this.InvokeAsync("RequestPDF", new object[] {
                        EnvelopeID}, this.RequestPDFOperationCompleted, userState);
        }
        
        private void OnRequestPDFOperationCompleted(object arg) {
            if ((this.RequestPDFCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RequestPDFCompleted(this, new RequestPDFCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/RequestDocumentPDFs", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DocumentPDFs RequestDocumentPDFs(string EnvelopeID) {
            object[] results = this.Invoke("RequestDocumentPDFs", new object[] {
                        EnvelopeID});
            return ((DocumentPDFs)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRequestDocumentPDFs(string EnvelopeID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RequestDocumentPDFs", new object[] {
                        EnvelopeID}, callback, asyncState);
        }
        
        /// <remarks/>
        public DocumentPDFs EndRequestDocumentPDFs(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DocumentPDFs)(results[0]));
        }
        
        /// <remarks/>
        public void RequestDocumentPDFsAsync(string EnvelopeID) {
            this.RequestDocumentPDFsAsync(EnvelopeID, null);
        }
        
        /// <remarks/>
        public void RequestDocumentPDFsAsync(string EnvelopeID, object userState) {
            if ((this.RequestDocumentPDFsOperationCompleted == null)) {
                this.RequestDocumentPDFsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRequestDocumentPDFsOperationCompleted);
            }
            this.InvokeAsync("RequestDocumentPDFs", new object[] {
                        EnvelopeID}, this.RequestDocumentPDFsOperationCompleted, userState);
        }
        
        private void OnRequestDocumentPDFsOperationCompleted(object arg) {
            if ((this.RequestDocumentPDFsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RequestDocumentPDFsCompleted(this, new RequestDocumentPDFsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/RequestDocumentPDFsEx", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DocumentPDFs RequestDocumentPDFsEx(string EnvelopeID) {
            object[] results = this.Invoke("RequestDocumentPDFsEx", new object[] {
                        EnvelopeID});
            return ((DocumentPDFs)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRequestDocumentPDFsEx(string EnvelopeID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RequestDocumentPDFsEx", new object[] {
                        EnvelopeID}, callback, asyncState);
        }
        
        /// <remarks/>
        public DocumentPDFs EndRequestDocumentPDFsEx(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DocumentPDFs)(results[0]));
        }
        
        /// <remarks/>
        public void RequestDocumentPDFsExAsync(string EnvelopeID) {
            this.RequestDocumentPDFsExAsync(EnvelopeID, null);
        }
        
        /// <remarks/>
        public void RequestDocumentPDFsExAsync(string EnvelopeID, object userState) {
            if ((this.RequestDocumentPDFsExOperationCompleted == null)) {
                this.RequestDocumentPDFsExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRequestDocumentPDFsExOperationCompleted);
            }
            this.InvokeAsync("RequestDocumentPDFsEx", new object[] {
                        EnvelopeID}, this.RequestDocumentPDFsExOperationCompleted, userState);
        }
        
        private void OnRequestDocumentPDFsExOperationCompleted(object arg) {
            if ((this.RequestDocumentPDFsExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RequestDocumentPDFsExCompleted(this, new RequestDocumentPDFsExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/RequestDocumentPDFsRecipientsView", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DocumentPDFs RequestDocumentPDFsRecipientsView(string EnvelopeID, string RecipientName, string RecipientEmail) {
            object[] results = this.Invoke("RequestDocumentPDFsRecipientsView", new object[] {
                        EnvelopeID,
                        RecipientName,
                        RecipientEmail});
            return ((DocumentPDFs)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRequestDocumentPDFsRecipientsView(string EnvelopeID, string RecipientName, string RecipientEmail, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RequestDocumentPDFsRecipientsView", new object[] {
                        EnvelopeID,
                        RecipientName,
                        RecipientEmail}, callback, asyncState);
        }
        
        /// <remarks/>
        public DocumentPDFs EndRequestDocumentPDFsRecipientsView(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DocumentPDFs)(results[0]));
        }
        
        /// <remarks/>
        public void RequestDocumentPDFsRecipientsViewAsync(string EnvelopeID, string RecipientName, string RecipientEmail) {
            this.RequestDocumentPDFsRecipientsViewAsync(EnvelopeID, RecipientName, RecipientEmail, null);
        }
        
        /// <remarks/>
        public void RequestDocumentPDFsRecipientsViewAsync(string EnvelopeID, string RecipientName, string RecipientEmail, object userState) {
            if ((this.RequestDocumentPDFsRecipientsViewOperationCompleted == null)) {
                this.RequestDocumentPDFsRecipientsViewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRequestDocumentPDFsRecipientsViewOperationCompleted);
            }
            this.InvokeAsync("RequestDocumentPDFsRecipientsView", new object[] {
                        EnvelopeID,
                        RecipientName,
                        RecipientEmail}, this.RequestDocumentPDFsRecipientsViewOperationCompleted, userState);
        }
        
        private void OnRequestDocumentPDFsRecipientsViewOperationCompleted(object arg) {
            if ((this.RequestDocumentPDFsRecipientsViewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RequestDocumentPDFsRecipientsViewCompleted(this, new RequestDocumentPDFsRecipientsViewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/RequestStatusEx", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public EnvelopeStatus RequestStatusEx(string EnvelopeID) {
            object[] results = this.Invoke("RequestStatusEx", new object[] {
                        EnvelopeID});
            return ((EnvelopeStatus)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRequestStatusEx(string EnvelopeID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RequestStatusEx", new object[] {
                        EnvelopeID}, callback, asyncState);
        }
        
        /// <remarks/>
        public EnvelopeStatus EndRequestStatusEx(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((EnvelopeStatus)(results[0]));
        }
        
        /// <remarks/>
        public void RequestStatusExAsync(string EnvelopeID) {
            this.RequestStatusExAsync(EnvelopeID, null);
        }
        
        /// <remarks/>
        public void RequestStatusExAsync(string EnvelopeID, object userState) {
            if ((this.RequestStatusExOperationCompleted == null)) {
                this.RequestStatusExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRequestStatusExOperationCompleted);
            }
            this.InvokeAsync("RequestStatusEx", new object[] {
                        EnvelopeID}, this.RequestStatusExOperationCompleted, userState);
        }
        
        private void OnRequestStatusExOperationCompleted(object arg) {
            if ((this.RequestStatusExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RequestStatusExCompleted(this, new RequestStatusExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/RequestStatus", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public EnvelopeStatus RequestStatus(string EnvelopeID) {
            object[] results = this.Invoke("RequestStatus", new object[] {
                        EnvelopeID});
            return ((EnvelopeStatus)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRequestStatus(string EnvelopeID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RequestStatus", new object[] {
                        EnvelopeID}, callback, asyncState);
        }
        
        /// <remarks/>
        public EnvelopeStatus EndRequestStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((EnvelopeStatus)(results[0]));
        }
        
        /// <remarks/>
        public void RequestStatusAsync(string EnvelopeID) {
            this.RequestStatusAsync(EnvelopeID, null);
        }
        
        /// <remarks/>
        public void RequestStatusAsync(string EnvelopeID, object userState) {
            if ((this.RequestStatusOperationCompleted == null)) {
                this.RequestStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRequestStatusOperationCompleted);
            }
            this.InvokeAsync("RequestStatus", new object[] {
                        EnvelopeID}, this.RequestStatusOperationCompleted, userState);
        }
        
        private void OnRequestStatusOperationCompleted(object arg) {
            if ((this.RequestStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RequestStatusCompleted(this, new RequestStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/RequestStatusesEx", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FilteredEnvelopeStatuses RequestStatusesEx(EnvelopeStatusFilter EnvelopeStatusFilter) {
            object[] results = this.Invoke("RequestStatusesEx", new object[] {
                        EnvelopeStatusFilter});
            return ((FilteredEnvelopeStatuses)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRequestStatusesEx(EnvelopeStatusFilter EnvelopeStatusFilter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RequestStatusesEx", new object[] {
                        EnvelopeStatusFilter}, callback, asyncState);
        }
        
        /// <remarks/>
        public FilteredEnvelopeStatuses EndRequestStatusesEx(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((FilteredEnvelopeStatuses)(results[0]));
        }
        
        /// <remarks/>
        public void RequestStatusesExAsync(EnvelopeStatusFilter EnvelopeStatusFilter) {
            this.RequestStatusesExAsync(EnvelopeStatusFilter, null);
        }
        
        /// <remarks/>
        public void RequestStatusesExAsync(EnvelopeStatusFilter EnvelopeStatusFilter, object userState) {
            if ((this.RequestStatusesExOperationCompleted == null)) {
                this.RequestStatusesExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRequestStatusesExOperationCompleted);
            }
            this.InvokeAsync("RequestStatusesEx", new object[] {
                        EnvelopeStatusFilter}, this.RequestStatusesExOperationCompleted, userState);
        }
        
        private void OnRequestStatusesExOperationCompleted(object arg) {
            if ((this.RequestStatusesExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RequestStatusesExCompleted(this, new RequestStatusesExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/RequestStatuses", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FilteredEnvelopeStatuses RequestStatuses(EnvelopeStatusFilter EnvelopeStatusFilter) {
            object[] results = this.Invoke("RequestStatuses", new object[] {
                        EnvelopeStatusFilter});
            return ((FilteredEnvelopeStatuses)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRequestStatuses(EnvelopeStatusFilter EnvelopeStatusFilter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RequestStatuses", new object[] {
                        EnvelopeStatusFilter}, callback, asyncState);
        }
        
        /// <remarks/>
        public FilteredEnvelopeStatuses EndRequestStatuses(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((FilteredEnvelopeStatuses)(results[0]));
        }
        
        /// <remarks/>
        public void RequestStatusesAsync(EnvelopeStatusFilter EnvelopeStatusFilter) {
            this.RequestStatusesAsync(EnvelopeStatusFilter, null);
        }
        
        /// <remarks/>
        public void RequestStatusesAsync(EnvelopeStatusFilter EnvelopeStatusFilter, object userState) {
            if ((this.RequestStatusesOperationCompleted == null)) {
                this.RequestStatusesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRequestStatusesOperationCompleted);
            }
            this.InvokeAsync("RequestStatuses", new object[] {
                        EnvelopeStatusFilter}, this.RequestStatusesOperationCompleted, userState);
        }
        
        private void OnRequestStatusesOperationCompleted(object arg) {
            if ((this.RequestStatusesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RequestStatusesCompleted(this, new RequestStatusesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/GetRecipientEsignList", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RecipientEsignList GetRecipientEsignList(string UserName, string SenderEmail, string SenderAccountId, string RecipientEmail) {
            object[] results = this.Invoke("GetRecipientEsignList", new object[] {
                        UserName,
                        SenderEmail,
                        SenderAccountId,
                        RecipientEmail});
            return ((RecipientEsignList)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetRecipientEsignList(string UserName, string SenderEmail, string SenderAccountId, string RecipientEmail, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetRecipientEsignList", new object[] {
                        UserName,
                        SenderEmail,
                        SenderAccountId,
                        RecipientEmail}, callback, asyncState);
        }
        
        /// <remarks/>
        public RecipientEsignList EndGetRecipientEsignList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((RecipientEsignList)(results[0]));
        }
        
        /// <remarks/>
        public void GetRecipientEsignListAsync(string UserName, string SenderEmail, string SenderAccountId, string RecipientEmail) {
            this.GetRecipientEsignListAsync(UserName, SenderEmail, SenderAccountId, RecipientEmail, null);
        }
        
        /// <remarks/>
        public void GetRecipientEsignListAsync(string UserName, string SenderEmail, string SenderAccountId, string RecipientEmail, object userState) {
            if ((this.GetRecipientEsignListOperationCompleted == null)) {
                this.GetRecipientEsignListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRecipientEsignListOperationCompleted);
            }
            this.InvokeAsync("GetRecipientEsignList", new object[] {
                        UserName,
                        SenderEmail,
                        SenderAccountId,
                        RecipientEmail}, this.GetRecipientEsignListOperationCompleted, userState);
        }
        
        private void OnGetRecipientEsignListOperationCompleted(object arg) {
            if ((this.GetRecipientEsignListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetRecipientEsignListCompleted(this, new GetRecipientEsignListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/GetRecipientList", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RecipientList GetRecipientList(string SenderAccountId, string RecipientEmail) {
            object[] results = this.Invoke("GetRecipientList", new object[] {
                        SenderAccountId,
                        RecipientEmail});
            return ((RecipientList)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetRecipientList(string SenderAccountId, string RecipientEmail, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetRecipientList", new object[] {
                        SenderAccountId,
                        RecipientEmail}, callback, asyncState);
        }
        
        /// <remarks/>
        public RecipientList EndGetRecipientList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((RecipientList)(results[0]));
        }
        
        /// <remarks/>
        public void GetRecipientListAsync(string SenderAccountId, string RecipientEmail) {
            this.GetRecipientListAsync(SenderAccountId, RecipientEmail, null);
        }
        
        /// <remarks/>
        public void GetRecipientListAsync(string SenderAccountId, string RecipientEmail, object userState) {
            if ((this.GetRecipientListOperationCompleted == null)) {
                this.GetRecipientListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRecipientListOperationCompleted);
            }
            this.InvokeAsync("GetRecipientList", new object[] {
                        SenderAccountId,
                        RecipientEmail}, this.GetRecipientListOperationCompleted, userState);
        }
        
        private void OnGetRecipientListOperationCompleted(object arg) {
            if ((this.GetRecipientListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetRecipientListCompleted(this, new GetRecipientListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/VoidEnvelope", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public VoidEnvelopeStatus VoidEnvelope(string EnvelopeID, string Reason) {
            object[] results = this.Invoke("VoidEnvelope", new object[] {
                        EnvelopeID,
                        Reason});
            return ((VoidEnvelopeStatus)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginVoidEnvelope(string EnvelopeID, string Reason, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("VoidEnvelope", new object[] {
                        EnvelopeID,
                        Reason}, callback, asyncState);
        }
        
        /// <remarks/>
        public VoidEnvelopeStatus EndVoidEnvelope(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VoidEnvelopeStatus)(results[0]));
        }
        
        /// <remarks/>
        public void VoidEnvelopeAsync(string EnvelopeID, string Reason) {
            this.VoidEnvelopeAsync(EnvelopeID, Reason, null);
        }
        
        /// <remarks/>
        public void VoidEnvelopeAsync(string EnvelopeID, string Reason, object userState) {
            if ((this.VoidEnvelopeOperationCompleted == null)) {
                this.VoidEnvelopeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVoidEnvelopeOperationCompleted);
            }
            this.InvokeAsync("VoidEnvelope", new object[] {
                        EnvelopeID,
                        Reason}, this.VoidEnvelopeOperationCompleted, userState);
        }
        
        private void OnVoidEnvelopeOperationCompleted(object arg) {
            if ((this.VoidEnvelopeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.VoidEnvelopeCompleted(this, new VoidEnvelopeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/RequestRecipientToken", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RequestRecipientToken(string EnvelopeID, string ClientUserID, string Username, string Email, RequestRecipientTokenAuthenticationAssertion AuthenticationAssertion, RequestRecipientTokenClientURLs ClientURLs) {
            object[] results = this.Invoke("RequestRecipientToken", new object[] {
                        EnvelopeID,
                        ClientUserID,
                        Username,
                        Email,
                        AuthenticationAssertion,
                        ClientURLs});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRequestRecipientToken(string EnvelopeID, string ClientUserID, string Username, string Email, RequestRecipientTokenAuthenticationAssertion AuthenticationAssertion, RequestRecipientTokenClientURLs ClientURLs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RequestRecipientToken", new object[] {
                        EnvelopeID,
                        ClientUserID,
                        Username,
                        Email,
                        AuthenticationAssertion,
                        ClientURLs}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndRequestRecipientToken(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void RequestRecipientTokenAsync(string EnvelopeID, string ClientUserID, string Username, string Email, RequestRecipientTokenAuthenticationAssertion AuthenticationAssertion, RequestRecipientTokenClientURLs ClientURLs) {
            this.RequestRecipientTokenAsync(EnvelopeID, ClientUserID, Username, Email, AuthenticationAssertion, ClientURLs, null);
        }
        
        /// <remarks/>
        public void RequestRecipientTokenAsync(string EnvelopeID, string ClientUserID, string Username, string Email, RequestRecipientTokenAuthenticationAssertion AuthenticationAssertion, RequestRecipientTokenClientURLs ClientURLs, object userState) {
            if ((this.RequestRecipientTokenOperationCompleted == null)) {
                this.RequestRecipientTokenOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRequestRecipientTokenOperationCompleted);
            }
            this.InvokeAsync("RequestRecipientToken", new object[] {
                        EnvelopeID,
                        ClientUserID,
                        Username,
                        Email,
                        AuthenticationAssertion,
                        ClientURLs}, this.RequestRecipientTokenOperationCompleted, userState);
        }
        
        private void OnRequestRecipientTokenOperationCompleted(object arg) {
            if ((this.RequestRecipientTokenCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RequestRecipientTokenCompleted(this, new RequestRecipientTokenCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/TransferEnvelope", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TransferEnvelopeStatus TransferEnvelope(string EnvelopeID, string AccountID, string UserID) {
            object[] results = this.Invoke("TransferEnvelope", new object[] {
                        EnvelopeID,
                        AccountID,
                        UserID});
            return ((TransferEnvelopeStatus)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTransferEnvelope(string EnvelopeID, string AccountID, string UserID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TransferEnvelope", new object[] {
                        EnvelopeID,
                        AccountID,
                        UserID}, callback, asyncState);
        }
        
        /// <remarks/>
        public TransferEnvelopeStatus EndTransferEnvelope(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TransferEnvelopeStatus)(results[0]));
        }
        
        /// <remarks/>
        public void TransferEnvelopeAsync(string EnvelopeID, string AccountID, string UserID) {
            this.TransferEnvelopeAsync(EnvelopeID, AccountID, UserID, null);
        }
        
        /// <remarks/>
        public void TransferEnvelopeAsync(string EnvelopeID, string AccountID, string UserID, object userState) {
            if ((this.TransferEnvelopeOperationCompleted == null)) {
                this.TransferEnvelopeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTransferEnvelopeOperationCompleted);
            }
            this.InvokeAsync("TransferEnvelope", new object[] {
                        EnvelopeID,
                        AccountID,
                        UserID}, this.TransferEnvelopeOperationCompleted, userState);
        }
        
        private void OnTransferEnvelopeOperationCompleted(object arg) {
            if ((this.TransferEnvelopeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TransferEnvelopeCompleted(this, new TransferEnvelopeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/GetAccountMembershipFeaturesList", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AccountMembershipFeaturesList GetAccountMembershipFeaturesList(string AccountId) {
            object[] results = this.Invoke("GetAccountMembershipFeaturesList", new object[] {
                        AccountId});
            return ((AccountMembershipFeaturesList)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAccountMembershipFeaturesList(string AccountId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAccountMembershipFeaturesList", new object[] {
                        AccountId}, callback, asyncState);
        }
        
        /// <remarks/>
        public AccountMembershipFeaturesList EndGetAccountMembershipFeaturesList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AccountMembershipFeaturesList)(results[0]));
        }
        
        /// <remarks/>
        public void GetAccountMembershipFeaturesListAsync(string AccountId) {
            this.GetAccountMembershipFeaturesListAsync(AccountId, null);
        }
        
        /// <remarks/>
        public void GetAccountMembershipFeaturesListAsync(string AccountId, object userState) {
            if ((this.GetAccountMembershipFeaturesListOperationCompleted == null)) {
                this.GetAccountMembershipFeaturesListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAccountMembershipFeaturesListOperationCompleted);
            }
            this.InvokeAsync("GetAccountMembershipFeaturesList", new object[] {
                        AccountId}, this.GetAccountMembershipFeaturesListOperationCompleted, userState);
        }
        
        private void OnGetAccountMembershipFeaturesListOperationCompleted(object arg) {
            if ((this.GetAccountMembershipFeaturesListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAccountMembershipFeaturesListCompleted(this, new GetAccountMembershipFeaturesListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/GetAccountSettingsList", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public AccountSetting[] GetAccountSettingsList(string AccountId) {
            object[] results = this.Invoke("GetAccountSettingsList", new object[] {
                        AccountId});
            return ((AccountSetting[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAccountSettingsList(string AccountId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAccountSettingsList", new object[] {
                        AccountId}, callback, asyncState);
        }
        
        /// <remarks/>
        public AccountSetting[] EndGetAccountSettingsList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AccountSetting[])(results[0]));
        }
        
        /// <remarks/>
        public void GetAccountSettingsListAsync(string AccountId) {
            this.GetAccountSettingsListAsync(AccountId, null);
        }
        
        /// <remarks/>
        public void GetAccountSettingsListAsync(string AccountId, object userState) {
            if ((this.GetAccountSettingsListOperationCompleted == null)) {
                this.GetAccountSettingsListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAccountSettingsListOperationCompleted);
            }
            this.InvokeAsync("GetAccountSettingsList", new object[] {
                        AccountId}, this.GetAccountSettingsListOperationCompleted, userState);
        }
        
        private void OnGetAccountSettingsListOperationCompleted(object arg) {
            if ((this.GetAccountSettingsListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAccountSettingsListCompleted(this, new GetAccountSettingsListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/AcknowledgeAuthoritativeCopyExport", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AuthoritativeCopyExportStatus AcknowledgeAuthoritativeCopyExport(string EnvelopeId, string TransactionId, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] checkSumHash) {
            object[] results = this.Invoke("AcknowledgeAuthoritativeCopyExport", new object[] {
                        EnvelopeId,
                        TransactionId,
                        checkSumHash});
            return ((AuthoritativeCopyExportStatus)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAcknowledgeAuthoritativeCopyExport(string EnvelopeId, string TransactionId, byte[] checkSumHash, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AcknowledgeAuthoritativeCopyExport", new object[] {
                        EnvelopeId,
                        TransactionId,
                        checkSumHash}, callback, asyncState);
        }
        
        /// <remarks/>
        public AuthoritativeCopyExportStatus EndAcknowledgeAuthoritativeCopyExport(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AuthoritativeCopyExportStatus)(results[0]));
        }
        
        /// <remarks/>
        public void AcknowledgeAuthoritativeCopyExportAsync(string EnvelopeId, string TransactionId, byte[] checkSumHash) {
            this.AcknowledgeAuthoritativeCopyExportAsync(EnvelopeId, TransactionId, checkSumHash, null);
        }
        
        /// <remarks/>
        public void AcknowledgeAuthoritativeCopyExportAsync(string EnvelopeId, string TransactionId, byte[] checkSumHash, object userState) {
            if ((this.AcknowledgeAuthoritativeCopyExportOperationCompleted == null)) {
                this.AcknowledgeAuthoritativeCopyExportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAcknowledgeAuthoritativeCopyExportOperationCompleted);
            }
            this.InvokeAsync("AcknowledgeAuthoritativeCopyExport", new object[] {
                        EnvelopeId,
                        TransactionId,
                        checkSumHash}, this.AcknowledgeAuthoritativeCopyExportOperationCompleted, userState);
        }
        
        private void OnAcknowledgeAuthoritativeCopyExportOperationCompleted(object arg) {
            if ((this.AcknowledgeAuthoritativeCopyExportCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AcknowledgeAuthoritativeCopyExportCompleted(this, new AcknowledgeAuthoritativeCopyExportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/ExportAuthoritativeCopy", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AuthoritativeCopyExportDocuments ExportAuthoritativeCopy(string EnvelopeId) {
            object[] results = this.Invoke("ExportAuthoritativeCopy", new object[] {
                        EnvelopeId});
            return ((AuthoritativeCopyExportDocuments)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginExportAuthoritativeCopy(string EnvelopeId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ExportAuthoritativeCopy", new object[] {
                        EnvelopeId}, callback, asyncState);
        }
        
        /// <remarks/>
        public AuthoritativeCopyExportDocuments EndExportAuthoritativeCopy(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AuthoritativeCopyExportDocuments)(results[0]));
        }
        
        /// <remarks/>
        public void ExportAuthoritativeCopyAsync(string EnvelopeId) {
            this.ExportAuthoritativeCopyAsync(EnvelopeId, null);
        }
        
        /// <remarks/>
        public void ExportAuthoritativeCopyAsync(string EnvelopeId, object userState) {
            if ((this.ExportAuthoritativeCopyOperationCompleted == null)) {
                this.ExportAuthoritativeCopyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExportAuthoritativeCopyOperationCompleted);
            }
            this.InvokeAsync("ExportAuthoritativeCopy", new object[] {
                        EnvelopeId}, this.ExportAuthoritativeCopyOperationCompleted, userState);
        }
        
        private void OnExportAuthoritativeCopyOperationCompleted(object arg) {
            if ((this.ExportAuthoritativeCopyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExportAuthoritativeCopyCompleted(this, new ExportAuthoritativeCopyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/EnvelopeAuditEvents", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode EnvelopeAuditEvents(string EnvelopeId) {
            object[] results = this.Invoke("EnvelopeAuditEvents", new object[] {
                        EnvelopeId});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginEnvelopeAuditEvents(string EnvelopeId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EnvelopeAuditEvents", new object[] {
                        EnvelopeId}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Xml.XmlNode EndEnvelopeAuditEvents(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void EnvelopeAuditEventsAsync(string EnvelopeId) {
            this.EnvelopeAuditEventsAsync(EnvelopeId, null);
        }
        
        /// <remarks/>
        public void EnvelopeAuditEventsAsync(string EnvelopeId, object userState) {
            if ((this.EnvelopeAuditEventsOperationCompleted == null)) {
                this.EnvelopeAuditEventsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnvelopeAuditEventsOperationCompleted);
            }
            this.InvokeAsync("EnvelopeAuditEvents", new object[] {
                        EnvelopeId}, this.EnvelopeAuditEventsOperationCompleted, userState);
        }
        
        private void OnEnvelopeAuditEventsOperationCompleted(object arg) {
            if ((this.EnvelopeAuditEventsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnvelopeAuditEventsCompleted(this, new EnvelopeAuditEventsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/Ping", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool Ping() {
            object[] results = this.Invoke("Ping", new object[0]);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Ping", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndPing(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void PingAsync() {
            this.PingAsync(null);
        }
        
        /// <remarks/>
        public void PingAsync(object userState) {
            if ((this.PingOperationCompleted == null)) {
                this.PingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPingOperationCompleted);
            }
            this.InvokeAsync("Ping", new object[0], this.PingOperationCompleted, userState);
        }
        
        private void OnPingOperationCompleted(object arg) {
            if ((this.PingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PingCompleted(this, new PingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/CreateEnvelopeFromTemplates", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public EnvelopeStatus CreateEnvelopeFromTemplates(TemplateReference[] TemplateReferences, Recipient[] Recipients, EnvelopeInformation EnvelopeInformation, bool ActivateEnvelope) {
            object[] results = this.Invoke("CreateEnvelopeFromTemplates", new object[] {
                        TemplateReferences,
                        Recipients,
                        EnvelopeInformation,
                        ActivateEnvelope});
            return ((EnvelopeStatus)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateEnvelopeFromTemplates(TemplateReference[] TemplateReferences, Recipient[] Recipients, EnvelopeInformation EnvelopeInformation, bool ActivateEnvelope, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateEnvelopeFromTemplates", new object[] {
                        TemplateReferences,
                        Recipients,
                        EnvelopeInformation,
                        ActivateEnvelope}, callback, asyncState);
        }
        
        /// <remarks/>
        public EnvelopeStatus EndCreateEnvelopeFromTemplates(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((EnvelopeStatus)(results[0]));
        }
        
        /// <remarks/>
        public void CreateEnvelopeFromTemplatesAsync(TemplateReference[] TemplateReferences, Recipient[] Recipients, EnvelopeInformation EnvelopeInformation, bool ActivateEnvelope) {
            this.CreateEnvelopeFromTemplatesAsync(TemplateReferences, Recipients, EnvelopeInformation, ActivateEnvelope, null);
        }
        
        /// <remarks/>
        public void CreateEnvelopeFromTemplatesAsync(TemplateReference[] TemplateReferences, Recipient[] Recipients, EnvelopeInformation EnvelopeInformation, bool ActivateEnvelope, object userState) {
            if ((this.CreateEnvelopeFromTemplatesOperationCompleted == null)) {
                this.CreateEnvelopeFromTemplatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateEnvelopeFromTemplatesOperationCompleted);
            }
            this.InvokeAsync("CreateEnvelopeFromTemplates", new object[] {
                        TemplateReferences,
                        Recipients,
                        EnvelopeInformation,
                        ActivateEnvelope}, this.CreateEnvelopeFromTemplatesOperationCompleted, userState);
        }
        
        private void OnCreateEnvelopeFromTemplatesOperationCompleted(object arg) {
            if ((this.CreateEnvelopeFromTemplatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateEnvelopeFromTemplatesCompleted(this, new CreateEnvelopeFromTemplatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/GetStatusInDocuSignConnectFormat", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DocuSignEnvelopeInformation GetStatusInDocuSignConnectFormat(string EnvelopeID) {
            object[] results = this.Invoke("GetStatusInDocuSignConnectFormat", new object[] {
                        EnvelopeID});
            return ((DocuSignEnvelopeInformation)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetStatusInDocuSignConnectFormat(string EnvelopeID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetStatusInDocuSignConnectFormat", new object[] {
                        EnvelopeID}, callback, asyncState);
        }
        
        /// <remarks/>
        public DocuSignEnvelopeInformation EndGetStatusInDocuSignConnectFormat(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DocuSignEnvelopeInformation)(results[0]));
        }
        
        /// <remarks/>
        public void GetStatusInDocuSignConnectFormatAsync(string EnvelopeID) {
            this.GetStatusInDocuSignConnectFormatAsync(EnvelopeID, null);
        }
        
        /// <remarks/>
        public void GetStatusInDocuSignConnectFormatAsync(string EnvelopeID, object userState) {
            if ((this.GetStatusInDocuSignConnectFormatOperationCompleted == null)) {
                this.GetStatusInDocuSignConnectFormatOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetStatusInDocuSignConnectFormatOperationCompleted);
            }
            this.InvokeAsync("GetStatusInDocuSignConnectFormat", new object[] {
                        EnvelopeID}, this.GetStatusInDocuSignConnectFormatOperationCompleted, userState);
        }
        
        private void OnGetStatusInDocuSignConnectFormatOperationCompleted(object arg) {
            if ((this.GetStatusInDocuSignConnectFormatCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetStatusInDocuSignConnectFormatCompleted(this, new GetStatusInDocuSignConnectFormatCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/PurgeDocuments", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PurgeDocumentStatus PurgeDocuments(string EnvelopeID) {
            object[] results = this.Invoke("PurgeDocuments", new object[] {
                        EnvelopeID});
            return ((PurgeDocumentStatus)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPurgeDocuments(string EnvelopeID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PurgeDocuments", new object[] {
                        EnvelopeID}, callback, asyncState);
        }
        
        /// <remarks/>
        public PurgeDocumentStatus EndPurgeDocuments(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PurgeDocumentStatus)(results[0]));
        }
        
        /// <remarks/>
        public void PurgeDocumentsAsync(string EnvelopeID) {
            this.PurgeDocumentsAsync(EnvelopeID, null);
        }
        
        /// <remarks/>
        public void PurgeDocumentsAsync(string EnvelopeID, object userState) {
            if ((this.PurgeDocumentsOperationCompleted == null)) {
                this.PurgeDocumentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPurgeDocumentsOperationCompleted);
            }
            this.InvokeAsync("PurgeDocuments", new object[] {
                        EnvelopeID}, this.PurgeDocumentsOperationCompleted, userState);
        }
        
        private void OnPurgeDocumentsOperationCompleted(object arg) {
            if ((this.PurgeDocumentsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PurgeDocumentsCompleted(this, new PurgeDocumentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/SaveTemplate", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SaveTemplateResult SaveTemplate(EnvelopeTemplate EnvelopeTemplate) {
            object[] results = this.Invoke("SaveTemplate", new object[] {
                        EnvelopeTemplate});
            return ((SaveTemplateResult)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSaveTemplate(EnvelopeTemplate EnvelopeTemplate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SaveTemplate", new object[] {
                        EnvelopeTemplate}, callback, asyncState);
        }
        
        /// <remarks/>
        public SaveTemplateResult EndSaveTemplate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SaveTemplateResult)(results[0]));
        }
        
        /// <remarks/>
        public void SaveTemplateAsync(EnvelopeTemplate EnvelopeTemplate) {
            this.SaveTemplateAsync(EnvelopeTemplate, null);
        }
        
        /// <remarks/>
        public void SaveTemplateAsync(EnvelopeTemplate EnvelopeTemplate, object userState) {
            if ((this.SaveTemplateOperationCompleted == null)) {
                this.SaveTemplateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveTemplateOperationCompleted);
            }
            this.InvokeAsync("SaveTemplate", new object[] {
                        EnvelopeTemplate}, this.SaveTemplateOperationCompleted, userState);
        }
        
        private void OnSaveTemplateOperationCompleted(object arg) {
            if ((this.SaveTemplateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaveTemplateCompleted(this, new SaveTemplateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/UploadTemplate", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SaveTemplateResult UploadTemplate(string TemplateXML, string AccountID, bool Shared) {
            object[] results = this.Invoke("UploadTemplate", new object[] {
                        TemplateXML,
                        AccountID,
                        Shared});
            return ((SaveTemplateResult)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUploadTemplate(string TemplateXML, string AccountID, bool Shared, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UploadTemplate", new object[] {
                        TemplateXML,
                        AccountID,
                        Shared}, callback, asyncState);
        }
        
        /// <remarks/>
        public SaveTemplateResult EndUploadTemplate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SaveTemplateResult)(results[0]));
        }
        
        /// <remarks/>
        public void UploadTemplateAsync(string TemplateXML, string AccountID, bool Shared) {
            this.UploadTemplateAsync(TemplateXML, AccountID, Shared, null);
        }
        
        /// <remarks/>
        public void UploadTemplateAsync(string TemplateXML, string AccountID, bool Shared, object userState) {
            if ((this.UploadTemplateOperationCompleted == null)) {
                this.UploadTemplateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadTemplateOperationCompleted);
            }
            this.InvokeAsync("UploadTemplate", new object[] {
                        TemplateXML,
                        AccountID,
                        Shared}, this.UploadTemplateOperationCompleted, userState);
        }
        
        private void OnUploadTemplateOperationCompleted(object arg) {
            if ((this.UploadTemplateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadTemplateCompleted(this, new UploadTemplateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/RequestTemplates", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public EnvelopeTemplateDefinition[] RequestTemplates(string AccountID) {
            object[] results = this.Invoke("RequestTemplates", new object[] {
                        AccountID});
            return ((EnvelopeTemplateDefinition[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRequestTemplates(string AccountID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RequestTemplates", new object[] {
                        AccountID}, callback, asyncState);
        }
        
        /// <remarks/>
        public EnvelopeTemplateDefinition[] EndRequestTemplates(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((EnvelopeTemplateDefinition[])(results[0]));
        }
        
        /// <remarks/>
        public void RequestTemplatesAsync(string AccountID) {
            this.RequestTemplatesAsync(AccountID, null);
        }
        
        /// <remarks/>
        public void RequestTemplatesAsync(string AccountID, object userState) {
            if ((this.RequestTemplatesOperationCompleted == null)) {
                this.RequestTemplatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRequestTemplatesOperationCompleted);
            }
            this.InvokeAsync("RequestTemplates", new object[] {
                        AccountID}, this.RequestTemplatesOperationCompleted, userState);
        }
        
        private void OnRequestTemplatesOperationCompleted(object arg) {
            if ((this.RequestTemplatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RequestTemplatesCompleted(this, new RequestTemplatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/RequestTemplate", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public EnvelopeTemplate RequestTemplate(string TemplateID, bool IncludeDocumentBytes) {
            object[] results = this.Invoke("RequestTemplate", new object[] {
                        TemplateID,
                        IncludeDocumentBytes});
            return ((EnvelopeTemplate)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRequestTemplate(string TemplateID, bool IncludeDocumentBytes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RequestTemplate", new object[] {
                        TemplateID,
                        IncludeDocumentBytes}, callback, asyncState);
        }
        
        /// <remarks/>
        public EnvelopeTemplate EndRequestTemplate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((EnvelopeTemplate)(results[0]));
        }
        
        /// <remarks/>
        public void RequestTemplateAsync(string TemplateID, bool IncludeDocumentBytes) {
            this.RequestTemplateAsync(TemplateID, IncludeDocumentBytes, null);
        }
        
        /// <remarks/>
        public void RequestTemplateAsync(string TemplateID, bool IncludeDocumentBytes, object userState) {
            if ((this.RequestTemplateOperationCompleted == null)) {
                this.RequestTemplateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRequestTemplateOperationCompleted);
            }
            this.InvokeAsync("RequestTemplate", new object[] {
                        TemplateID,
                        IncludeDocumentBytes}, this.RequestTemplateOperationCompleted, userState);
        }
        
        private void OnRequestTemplateOperationCompleted(object arg) {
            if ((this.RequestTemplateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RequestTemplateCompleted(this, new RequestTemplateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/GetAuthenticationToken", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetAuthenticationToken(string GoToEnvelopeID) {
            object[] results = this.Invoke("GetAuthenticationToken", new object[] {
                        GoToEnvelopeID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAuthenticationToken(string GoToEnvelopeID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAuthenticationToken", new object[] {
                        GoToEnvelopeID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetAuthenticationToken(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetAuthenticationTokenAsync(string GoToEnvelopeID) {
            this.GetAuthenticationTokenAsync(GoToEnvelopeID, null);
        }
        
        /// <remarks/>
        public void GetAuthenticationTokenAsync(string GoToEnvelopeID, object userState) {
            if ((this.GetAuthenticationTokenOperationCompleted == null)) {
                this.GetAuthenticationTokenOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAuthenticationTokenOperationCompleted);
            }
            this.InvokeAsync("GetAuthenticationToken", new object[] {
                        GoToEnvelopeID}, this.GetAuthenticationTokenOperationCompleted, userState);
        }
        
        private void OnGetAuthenticationTokenOperationCompleted(object arg) {
            if ((this.GetAuthenticationTokenCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAuthenticationTokenCompleted(this, new GetAuthenticationTokenCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/GetAddressBookItems", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AddressBookItem[] GetAddressBookItems(string AccountID) {
            object[] results = this.Invoke("GetAddressBookItems", new object[] {
                        AccountID});
            return ((AddressBookItem[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAddressBookItems(string AccountID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAddressBookItems", new object[] {
                        AccountID}, callback, asyncState);
        }
        
        /// <remarks/>
        public AddressBookItem[] EndGetAddressBookItems(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AddressBookItem[])(results[0]));
        }
        
        /// <remarks/>
        public void GetAddressBookItemsAsync(string AccountID) {
            this.GetAddressBookItemsAsync(AccountID, null);
        }
        
        /// <remarks/>
        public void GetAddressBookItemsAsync(string AccountID, object userState) {
            if ((this.GetAddressBookItemsOperationCompleted == null)) {
                this.GetAddressBookItemsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAddressBookItemsOperationCompleted);
            }
            this.InvokeAsync("GetAddressBookItems", new object[] {
                        AccountID}, this.GetAddressBookItemsOperationCompleted, userState);
        }
        
        private void OnGetAddressBookItemsOperationCompleted(object arg) {
            if ((this.GetAddressBookItemsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAddressBookItemsCompleted(this, new GetAddressBookItemsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/UpdateAddressBookItems", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UpdateAddressBookResult UpdateAddressBookItems(AddressBookItem[] AddressBookItems, bool ReturnAddressBook) {
            object[] results = this.Invoke("UpdateAddressBookItems", new object[] {
                        AddressBookItems,
                        ReturnAddressBook});
            return ((UpdateAddressBookResult)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateAddressBookItems(AddressBookItem[] AddressBookItems, bool ReturnAddressBook, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateAddressBookItems", new object[] {
                        AddressBookItems,
                        ReturnAddressBook}, callback, asyncState);
        }
        
        /// <remarks/>
        public UpdateAddressBookResult EndUpdateAddressBookItems(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UpdateAddressBookResult)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateAddressBookItemsAsync(AddressBookItem[] AddressBookItems, bool ReturnAddressBook) {
            this.UpdateAddressBookItemsAsync(AddressBookItems, ReturnAddressBook, null);
        }
        
        /// <remarks/>
        public void UpdateAddressBookItemsAsync(AddressBookItem[] AddressBookItems, bool ReturnAddressBook, object userState) {
            if ((this.UpdateAddressBookItemsOperationCompleted == null)) {
                this.UpdateAddressBookItemsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateAddressBookItemsOperationCompleted);
            }
            this.InvokeAsync("UpdateAddressBookItems", new object[] {
                        AddressBookItems,
                        ReturnAddressBook}, this.UpdateAddressBookItemsOperationCompleted, userState);
        }
        
        private void OnUpdateAddressBookItemsOperationCompleted(object arg) {
            if ((this.UpdateAddressBookItemsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateAddressBookItemsCompleted(this, new UpdateAddressBookItemsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/RemoveAddressBookItems", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UpdateAddressBookResult RemoveAddressBookItems(AddressBookRemoveItem[] AddressBookRemoveItems, bool ReturnAddressBook) {
            object[] results = this.Invoke("RemoveAddressBookItems", new object[] {
                        AddressBookRemoveItems,
                        ReturnAddressBook});
            return ((UpdateAddressBookResult)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveAddressBookItems(AddressBookRemoveItem[] AddressBookRemoveItems, bool ReturnAddressBook, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveAddressBookItems", new object[] {
                        AddressBookRemoveItems,
                        ReturnAddressBook}, callback, asyncState);
        }
        
        /// <remarks/>
        public UpdateAddressBookResult EndRemoveAddressBookItems(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UpdateAddressBookResult)(results[0]));
        }
        
        /// <remarks/>
        public void RemoveAddressBookItemsAsync(AddressBookRemoveItem[] AddressBookRemoveItems, bool ReturnAddressBook) {
            this.RemoveAddressBookItemsAsync(AddressBookRemoveItems, ReturnAddressBook, null);
        }
        
        /// <remarks/>
        public void RemoveAddressBookItemsAsync(AddressBookRemoveItem[] AddressBookRemoveItems, bool ReturnAddressBook, object userState) {
            if ((this.RemoveAddressBookItemsOperationCompleted == null)) {
                this.RemoveAddressBookItemsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveAddressBookItemsOperationCompleted);
            }
            this.InvokeAsync("RemoveAddressBookItems", new object[] {
                        AddressBookRemoveItems,
                        ReturnAddressBook}, this.RemoveAddressBookItemsOperationCompleted, userState);
        }
        
        private void OnRemoveAddressBookItemsOperationCompleted(object arg) {
            if ((this.RemoveAddressBookItemsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveAddressBookItemsCompleted(this, new RemoveAddressBookItemsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/SynchEnvelope", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SynchEnvelopeStatus SynchEnvelope(string TransactionID, string AccountID, bool Block) {
            object[] results = this.Invoke("SynchEnvelope", new object[] {
                        TransactionID,
                        AccountID,
                        Block});
            return ((SynchEnvelopeStatus)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSynchEnvelope(string TransactionID, string AccountID, bool Block, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SynchEnvelope", new object[] {
                        TransactionID,
                        AccountID,
                        Block}, callback, asyncState);
        }
        
        /// <remarks/>
        public SynchEnvelopeStatus EndSynchEnvelope(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SynchEnvelopeStatus)(results[0]));
        }
        
        /// <remarks/>
        public void SynchEnvelopeAsync(string TransactionID, string AccountID, bool Block) {
            this.SynchEnvelopeAsync(TransactionID, AccountID, Block, null);
        }
        
        /// <remarks/>
        public void SynchEnvelopeAsync(string TransactionID, string AccountID, bool Block, object userState) {
            if ((this.SynchEnvelopeOperationCompleted == null)) {
                this.SynchEnvelopeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSynchEnvelopeOperationCompleted);
            }
            this.InvokeAsync("SynchEnvelope", new object[] {
                        TransactionID,
                        AccountID,
                        Block}, this.SynchEnvelopeOperationCompleted, userState);
        }
        
        private void OnSynchEnvelopeOperationCompleted(object arg) {
            if ((this.SynchEnvelopeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SynchEnvelopeCompleted(this, new SynchEnvelopeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.docusign.net/API/3.0/RequestSenderToken", RequestNamespace="http://www.docusign.net/API/3.0", ResponseNamespace="http://www.docusign.net/API/3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RequestSenderToken(string EnvelopeID, string AccountID, string ReturnURL) {
            object[] results = this.Invoke("RequestSenderToken", new object[] {
                        EnvelopeID,
                        AccountID,
                        ReturnURL});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRequestSenderToken(string EnvelopeID, string AccountID, string ReturnURL, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RequestSenderToken", new object[] {
                        EnvelopeID,
                        AccountID,
                        ReturnURL}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndRequestSenderToken(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void RequestSenderTokenAsync(string EnvelopeID, string AccountID, string ReturnURL) {
            this.RequestSenderTokenAsync(EnvelopeID, AccountID, ReturnURL, null);
        }
        
        /// <remarks/>
        public void RequestSenderTokenAsync(string EnvelopeID, string AccountID, string ReturnURL, object userState) {
            if ((this.RequestSenderTokenOperationCompleted == null)) {
                this.RequestSenderTokenOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRequestSenderTokenOperationCompleted);
            }
            this.InvokeAsync("RequestSenderToken", new object[] {
                        EnvelopeID,
                        AccountID,
                        ReturnURL}, this.RequestSenderTokenOperationCompleted, userState);
        }
        
        private void OnRequestSenderTokenOperationCompleted(object arg) {
            if ((this.RequestSenderTokenCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RequestSenderTokenCompleted(this, new RequestSenderTokenCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}

#pragma warning restore 1591
