using System;
using DocuSign.BraroRia.Common.DocuSignApi;
using DocuSign.BraroRia.Common.DocuSignCredentialApi;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.Web.Services.Protocols;

namespace DocuSign.BraroRia.Common
{
    /// <summary>
    /// Provides methods related to account settings.
    /// </summary>
    public class AccountSettings
    {
        /// <summary>
        /// Gets the accounts that can use the BraroRia credentials to log in to the service.
        /// </summary>
        /// <remarks>
        /// Be sure to check the AuthenticationMessage unless result.Success is true.  Do not assume any valid accounts will be returned.
        /// </remarks>
        /// <param name="email">The email configured in BraroRia for use by API services.</param>
        /// <param name="password">The password configured in BraroRia for use by API services.</param>
        /// <returns>An object structure containing a standard status message as well as a list of accounts that can be accessed with the given credentials.</returns>
        public static LoginResponseLoginResult GetAccountsForLogin(string email, string password)
        {
            string integratorKey = String.Format("[{0}]{1}", Properties.Resources.ApiProxy_IntegratorId, email);

            // The proxy is disposed when the call returns, so each login opens and releases its
            // own client.
            using (CredentialWse credentialProxy = ApiProxy.CreateCredentialApiProxy())
            {
                return credentialProxy.Login(integratorKey, password);
            }
        }

        /// <summary>
        /// Provides a structured list of the selected service account's settings, including those relavent to the local
        /// BraroRia configuration.
        /// </summary>
        /// <param name="userId">The service userid to use with the API proxy.  This should be the same userid for which the selected accounts is listed in the results of AccountSettings.GetAccountsForLogin.</param>
        /// <param name="password">The password to use with the API proxy.</param>
        /// <param name="accountId">The selected service account's GUID.</param>
        /// <returns>An array of the account's various settings.</returns>
        public static AccountSetting[] GetAccountSettingsList(string userId, string password, string accountId)
        {
            // If any credential is missing, the method returns an empty array without contacting
            // the service, so callers can loop over the result without a null check.
            if (string.IsNullOrEmpty(userId) || string.IsNullOrEmpty(password) || string.IsNullOrEmpty(accountId))
            {
                return new AccountSetting[] { };
            }
            using (APIServiceWse apiProxy = ApiProxy.CreateApiProxy(userId, password, accountId))
            {
                return apiProxy.GetAccountSettingsList(accountId);
            }
        }

        /// <summary>
        /// Gets a list of account-level configuration options loaded from the service.
        /// </summary>
        /// <param name="userId">Integrator-specific username for BraroRia product.</param>
        /// <param name="password">Specific password needed that gets passed into the Soap headers for BraroRia assertion.</param>
        /// <param name="accountId">Account GUID for the account associated with the userId.</param>
        /// <returns>The names of the features enabled for the account.</returns>
        public static string[] GetAccountMembershipFeaturesList(string userId, string password, string accountId)
        {
            // If any credential is missing, an empty feature list is returned without a service
            // call, and every Is... check then reports false.
            if (string.IsNullOrEmpty(userId) || string.IsNullOrEmpty(password) || string.IsNullOrEmpty(accountId))
            {
                return new String[] { };
            }
            using (APIServiceWse apiProxy = ApiProxy.CreateApiProxy(userId, password, accountId))
            {
                // This returns EnabledFeaturesSet exactly as the service sends it, which may be
                // null; the feature checks below treat null as "no features".
                return apiProxy.GetAccountMembershipFeaturesList(accountId).EnabledFeaturesSet;
            }
        }

        /// <summary>
        /// Indicates whether or not eVaulting support is enabled on the account.
        /// </summary>
        public static bool IsEvaultingSupported(string[] MembershipFeatureSet)
        {
            // A null list means no features are known, so the feature is reported as unsupported
            // rather than throwing.
            if (MembershipFeatureSet == null) return false;
            foreach (string feature in MembershipFeatureSet)
            {
                // The comparison is exact and case-sensitive, so a feature name spelled with
                // different casing is not matched.
                if ("eOriginalVault".Equals(feature)) return true;
            }
            return false;
        }

        /// <summary>
        /// Indicates whether or not eVaulting support is enabled on the account.
        /// </summary>
        /// <param name="userId">Integrator-specific username for BraroRia product.</param>
        /// <param name="password">Specific password needed that gets passed into the Soap headers for BraroRia assertion.</param>
        /// <param name="accountId">Account GUID for the account associated with the userId.</param>
        public static bool IsEvaultingSupported(string userId, string password, string accountId)
        {
            return IsEvaultingSupported(GetAccountMembershipFeaturesList(userId, password, accountId));
        }

        /// <summary>
        /// Indicates whether or not signer visibility is supported on the account.
        /// </summary>
        /// <param name="MembershipFeatureSet">Names of the features enabled for the account.</param>
        public static bool IsDocumentSignerVisibilitySupported(string[] MembershipFeatureSet)
        {
            if (MembershipFeatureSet == null) return false;
            foreach (string feature in MembershipFeatureSet)
            {
                if ("CanSetDocumentSignerVisibility".Equals(feature)) return true;
            }
            return false;
        }

        /// <summary>
        /// Indicates whether or not the account has forced enabled the signer visibility.
        /// </summary>
        /// <param name="MembershipFeatureSet">Names of the features enabled for the account.</param>
        public static bool AccountForcesSignerVisibility(string[] MembershipFeatureSet)
        {
            if (MembershipFeatureSet == null) return false;
            foreach (string feature in MembershipFeatureSet)
            {
                if ("AccountForcesSignerVisibility".Equals(feature)) return true;
            }
            return false;
        }

        /// <summary>
        /// Indicates whether or not in-person signing support is enabled on the account.
        /// </summary>
        /// <param name="MembershipFeatureSet">Names of the features enabled for the account.</param>
        public static bool IsInPersonSigningSupported(string[] MembershipFeatureSet)
        {
            if (MembershipFeatureSet == null) return false;
            foreach (string feature in MembershipFeatureSet)
            {
                if ("InPersonSigning".Equals(feature)) return true;
            }
            return false;
        }

        /// <summary>
        /// Indicates whether or not wet signing support is enabled on the account.
        /// </summary>
        /// <param name="MembershipFeatureSet">Names of the features enabled for the account.</param>
        public static bool IsWetSigningSupported(string[] MembershipFeatureSet)
        {
            if (MembershipFeatureSet == null) return false;
            foreach (string feature in MembershipFeatureSet)
            {
                if ("EnableWetSign".Equals(feature)) return true;
            }
            return false;
        }

        /// <summary>
        /// Indicates whether or not signer can override wet signing support is enabled on the account.
        /// </summary>
        /// <param name="MembershipFeatureSet">Names of the features enabled for the account.</param>
        public static bool IsWetSignOverrideSupported(string[] MembershipFeatureSet)
        {
            if (MembershipFeatureSet == null) return false;
            foreach (string feature in MembershipFeatureSet)
            {
                if ("EnableWetSignOverride".Equals(feature)) return true;
            }
            return false;
        }

        /// <summary>
        /// Indicates whether or not signer attachment support is enabled on the account.
        /// </summary>
        /// <param name="MembershipFeatureSet">Names of the features enabled for the account.</param>
        public static bool IsSignerAttachmentSupported(string[] MembershipFeatureSet)
        {
            if (MembershipFeatureSet == null) return false;
            foreach (string feature in MembershipFeatureSet)
            {
                if ("EnableSignerAttachments".Equals(feature)) return true;
            }
            return false;
        }

        /// <summary>
        /// Indicates whether or not the user has permission to use the "Send" functionality.  This is always required.
        /// </summary>
        /// <param name="MembershipFeatureSet">Names of the features enabled for the account.</param>
        public static bool IsEnvelopeSendSupported(string[] MembershipFeatureSet)
        {
            if (MembershipFeatureSet == null) return false;
            foreach (string feature in MembershipFeatureSet)
            {
                if ("CanSendEnvelope".Equals(feature)) return true;
            }
            return false;
        }

        /// <summary>
        /// Indicates whether or not the user has permission to use the BraroRia product.  This is always required.
        /// </summary>
        /// <param name="MembershipFeatureSet">Names of the features enabled for the account.</param>
        public static bool IsBraroRiaSupported(string[] MembershipFeatureSet)
        {
            if (MembershipFeatureSet == null) return false;
            foreach (string feature in MembershipFeatureSet)
            {
                if ("DocuSignProfessional".Equals(feature)) return true;
            }
            return false;
        }

        /// <summary>
        /// Indicates the server-side templates permissions type for the user
        /// </summary>
        /// <param name="MembershipFeatureSet">Names of the features enabled for the account.</param>
        public static ServerSideTemplatesPermissionType GetServerSideTemplatesPermissionType(string[] MembershipFeatureSet)
        {
            if (MembershipFeatureSet == null) return ServerSideTemplatesPermissionType.TemplateNone;
            ServerSideTemplatesPermissionType type = ServerSideTemplatesPermissionType.TemplateNone;
            foreach (string feature in MembershipFeatureSet)
            {
                try
                {
                    // The first feature name that parses as a ServerSideTemplatesPermissionType
                    // value decides the result, and later matches are ignored. Enum.Parse also
                    // accepts numeric strings, so a purely numeric feature name would be parsed
                    // too.
                    type = (ServerSideTemplatesPermissionType)Enum.Parse(typeof(ServerSideTemplatesPermissionType), feature);
                    break;
                }
                catch (ArgumentException)
                {
                    continue;
                }
            }
            return type;
        }

        /// <summary>
        /// Writes account-level and notification settings into the Preferences object
        /// </summary>
        /// <param name="userId">Integrator-specific username for BraroRia product.</param>
        /// <param name="password">Specific password needed that gets passed into the Soap headers for BraroRia assertion.</param>
        /// <param name="accountId">Account GUID for the account associated with the userId.</param>
        private static void UpdateAccountAndNotificationSettings(string userId, string password, string accountId)
        {
            // The settings are fetched before the Preferences are reset, so a network or SOAP
            // failure here leaves the earlier values untouched.
            AccountSetting[] accountSettingsList = GetAccountSettingsList(userId, password, accountId);
            Notification notificationDefaults = Preferences.NotificationDefaults;	    
            // clear Preferences:	    
            Preferences.NotificationDefaultsOverrideEnabled = false;	    
            // Every field is reset before the settings are applied, so a setting that the account
            // no longer returns cannot keep its old local value.
            notificationDefaults.UseAccountDefaults = true;	    
            notificationDefaults.Expirations.ExpireEnabled = false;	    
            notificationDefaults.Expirations.ExpireAfter = "";	    
            notificationDefaults.Expirations.ExpireWarn = "";	    
            notificationDefaults.Reminders.ReminderEnabled = false;	    
            notificationDefaults.Reminders.ReminderDelay = "";	    
            notificationDefaults.Reminders.ReminderFrequency = "";            	    
            // Wet signing is switched off here; CheckAccountAndUpdateLocalSettings sets it again
            // from the feature list after this method returns.
            Preferences.EnableWetSign = false;	    
            foreach (AccountSetting setting in accountSettingsList)
            {
                switch (setting.Name)
                {
                    case "UserOverrideEnabled":
                        // bool.Parse throws FormatException on any value other than "True" or
                        // "False" (in any case). Nothing in the caller catches that exception, so
                        // one malformed setting aborts the whole account check.
                        Preferences.NotificationDefaultsOverrideEnabled = (bool.Parse(setting.Value));
                        break;
                    case "ExpireEnabled":
                        notificationDefaults.Expirations.ExpireEnabled = (bool.Parse(setting.Value));
                        break;
                    case "ExpireAfter":
                        // Expiration and reminder values are stored as the raw strings the service
                        // sends, with no parsing or range checks.
                        notificationDefaults.Expirations.ExpireAfter = (setting.Value);
                        break;
                    case "ExpireWarnBuffer":
                        notificationDefaults.Expirations.ExpireWarn = (setting.Value);
                        break;
                    case "ReminderEnabled":
                        notificationDefaults.Reminders.ReminderEnabled = (bool.Parse(setting.Value));
                        break;
                    case "ReminderDelay":
                        notificationDefaults.Reminders.ReminderDelay = (setting.Value);
                        break;
                    case "ReminderFrequency":
                        notificationDefaults.Reminders.ReminderFrequency = (setting.Value);
                        break;
                    default:
                        break;
                }
            }
            // The defaults object is assigned back explicitly, so the change is stored even if the
            // Preferences getter returned a copy.
            Preferences.NotificationDefaults=(notificationDefaults);
        }

        /// <summary>
        /// Possible return results from AccountSettings.CheckAccountAndUpdateLocalSettings()
        /// </summary>
        public enum AccountCheckResult
        {
            /// <summary>
            /// The account check was not performed due to missing credentials or a web exception.
            /// </summary>
            NotChecked,
            /// <summary>
            /// The account was checked, credentials were valid and had the needed permissions.
            /// </summary>
            Valid,
            /// <summary>
            /// The account was checked, and the credentials were rejected or lacked the needed permissions.
            /// </summary>
            Invalid
        }
        /// <summary>
        /// Queries the account for the specified user credentials and, if successful, updates the local Preferences object
        /// </summary>
        /// <param name="email">Email associated with the account to check.</param>
        /// <param name="userId">Integrator-specific username for BraroRia product.</param>
        /// <param name="password">Specific password needed that gets passed into the Soap headers for BraroRia assertion.</param>
        /// <param name="accountId">Account GUID for the account associated with the userId.</param>
        /// <param name="message">A status message indicating whether the account check succeed, failed, or was not performed</param>
        /// <returns>state of the account according to the new credentials.</returns>
        public static AccountCheckResult CheckAccountAndUpdateLocalSettings(string email, string userId, string password, string accountId, out string message)
        {
            try
            {
                // message is assigned before any call that can throw, because an out parameter
                // must be assigned on every return path, including those inside the catch blocks.
                message = "";
                if (string.IsNullOrEmpty(userId) || string.IsNullOrEmpty(password) || 
					string.IsNullOrEmpty(accountId) || string.IsNullOrEmpty(email))
                {
                    message = Properties.Resources.AccountSettings_NoCredentials;
                    return AccountCheckResult.NotChecked;
                }

                // The email and password are checked against the credential service before any
                // account-scoped call. userId and accountId are only used after that login
                // succeeds.
                LoginResponseLoginResult loginResult = GetAccountsForLogin(email, password);
                if (loginResult.Success)
                {
                    string[] membershipFeatureSet = GetAccountMembershipFeaturesList(userId, password, accountId); ;
                    Preferences.E_VaultingForTheAccount = IsEvaultingSupported(membershipFeatureSet);
                    message += Properties.Resources.BraroRia_AccountValid;
                    if (Preferences.E_VaultingForTheAccount)
                    {
                        message += " " + Properties.Resources.BraroRia_AccountEVaultEnabled;
                    } 
                    else 
                    {
                        //Reset the default when eVaulting isn't supported.
                        Preferences.E_VaultingDefaultForNewEnvelopesAndTemplates = VaultingModeCode.None;
                    }

                    Preferences.CanSetDocumentSignerVisibility = IsDocumentSignerVisibilitySupported(membershipFeatureSet);
                    Preferences.AccountForcesSignerVisibility = AccountForcesSignerVisibility(membershipFeatureSet);
                    Preferences.ServerSideTemplatesPermission = GetServerSideTemplatesPermissionType(membershipFeatureSet);

                    // This call resets EnableWetSign to false, so the wet-sign flags must be
                    // applied after it, as the lines below do. Moving them above this call would
                    // always leave wet signing off.
                    UpdateAccountAndNotificationSettings(userId, password, accountId);

                    Preferences.InPersonSigningSupported = IsInPersonSigningSupported(membershipFeatureSet);
                    Preferences.EnableSignerAttachments = IsSignerAttachmentSupported(membershipFeatureSet);
                    Preferences.EnableWetSign = IsWetSigningSupported(membershipFeatureSet);
                    Preferences.EnableWetSignOverride = IsWetSignOverrideSupported(membershipFeatureSet);

                    // The Preferences are already updated before the permission checks, so an
                    // Invalid result here still leaves the new feature flags stored locally.
                    if (!IsEnvelopeSendSupported(membershipFeatureSet))
                    {
                        message = Properties.Resources.AccountSettings_NoSendPermissions;
                        return AccountCheckResult.Invalid;
                    }
                    if (!IsBraroRiaSupported(membershipFeatureSet))
                    {
                        message = Properties.Resources.AccountSettings_NoBraroRiaPermissions;
                        return AccountCheckResult.Invalid;
                    }
                    return AccountCheckResult.Valid;
                }
                else
                {
                    message = loginResult.AuthenticationMessage;
                    return AccountCheckResult.Invalid;
                }


            }
            catch (System.Net.WebException)
            {
                // A network failure is reported as NotChecked rather than Invalid, so the
                // credentials are not marked bad and ApiCredentialsValid is left unchanged.
                message = Properties.Resources.BraroRia_AccountCheckFailed;
                return AccountCheckResult.NotChecked;
            }
            catch (SoapException exception)
            {
                message = Envelope.WebCallStatus.CreateFromSoapException(exception).Message;
                // When the server text contains the permissions phrase, the message is cut down to
                // that phrase alone, dropping the rest of the server's text.
                if (message.Contains("This User lacks sufficient permissions."))
                {
                    message = "This User lacks sufficient permissions.";
                }                
                // Only a SOAP fault marks the stored API credentials as invalid; a failed login
                // result returns Invalid without changing ApiCredentialsValid.
                Preferences.ApiCredentialsValid = false;
                Preferences.ApiCredentialsLastError = message;
                return AccountCheckResult.Invalid;
            }
        }

    }
}
