namespace DocuSign.BraroRia.Common.DocuSignApi {
    using System.Web.Services.Protocols;
    using System.Xml;
    
    
    /// <summary>
    /// The WSE proxy of the API service: APIService's operations, with the policy set by SetPolicy
    /// applied to every request (its client output filter adds the security header).
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class APIServiceWse : APIService {
        
        private Microsoft.Web.Services3.Design.Policy policy;
        
        /// <remarks/>
        public void SetPolicy(Microsoft.Web.Services3.Design.Policy policy) {
            this.policy = policy;
        }
        
        /// <remarks/>
        protected override XmlWriter GetWriterForMessage(SoapClientMessage message, int bufferSize) {
            if ((this.policy == null)) {
                return base.GetWriterForMessage(message, bufferSize);
            }
            return Microsoft.Web.Services3.WebServicesClientProtocol.CreatePolicyWriter(this.policy, message.Stream);
        }
    }
}
