/*
 * Groups the DocuSign and Salesforce API endpoints with their verification flags.
 */
using System;

namespace DocuSign.BraroRia.Common
{
    public class ServerLocationsSet
    {
        public const string DEFAULT_SERVER_LOCATION_SET = "Production (Default)";
        public string             DocuSignApiUrl;
        public bool               DocuSignApiUrlVerified;
        public string             SalesforceApiUrl;
        public bool               SalesforceApiUrlVerified;
        public string             DocuSignCredentialsUrl
        {
            get
            {
                // Replaces the text after the last slash: a/b/Service.asmx becomes
                // a/b/Credential.asmx; a URL without a slash makes Substring throw.
                return DocuSignApiUrl.Substring(0, DocuSignApiUrl.LastIndexOf("/", StringComparison.InvariantCultureIgnoreCase)) + "/Credential.asmx";
            }
        }
    }
}
