/*
 * Exposes application settings as static properties stored in a per-user registry subtree. Each
 * subkey is opened, or created if missing, on demand through RegistryRoot and the key properties
 * built on it. Most getters read a named value and fall back to a default when it is missing or
 * unparsable, and most setters write the value back as text. VerifyEverythingCreated fills in
 * default folder paths and creates the directories that the folder properties point to.
 * Credentials live either in the registry or in static fields, depending on
 * RememberApiCredentials. Role sets and server location sets are cached in static dictionaries
 * after their first read.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Text;
using System.Xml.Serialization;
using DocuSign.BraroRia.Common.DocuSignApi;
using Microsoft.Win32;

using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace DocuSign.BraroRia.Common
{
    /// <summary>
    /// Has only static members and a private constructor, so every setting is reached as
    /// Preferences.X. Apart from the credential fields and the two cached dictionaries, every
    /// property goes back to the registry on each access.
    /// </summary>
    public class Preferences
    {
        #region Preferences data GUIDs

        // Registry keys
        private const string REGISTRY_KEY = @"SOFTWARE\DocuSign Pro";
        /// <summary>
        /// Name of the subkey under the root that holds folder paths. The FOLDER_* constants that
        /// follow are value names inside it, each holding a full directory path.
        /// </summary>
        private const string FOLDER_ROOT_KEY = "Folders";
        private const string FOLDER_ENVELOPES_KEY = "Envelopes";
        /// <summary>
        /// Read through OldPreTaggedDocumentsFolder and OldDeletedPreTaggedDocumentsFolder.
        /// VerifyEverythingCreated neither writes a default for this value nor creates its
        /// directory.
        /// </summary>
        private const string FOLDER_PRETAGGEDDOCS_KEY = "Pre-Tagged Documents"; // Special case; only kept around to convert out of
        /// <summary>
        /// Read through OldTabOverlaysFolder and the Old* paths derived from it. Like the
        /// pre-tagged value, it gets no default and no directory from VerifyEverythingCreated.
        /// </summary>
        private const string FOLDER_TABOVERLAYS_KEY = "Tab Overlays"; // Special case; only kept around to convert out of
        private const string FOLDER_CONTACTS_KEY = "Contacts";
        /// <summary>
        /// Folder path value for the form field library. It is separate from CUSTOMTABS_KEY below,
        /// which names its own subkey holding per-path collapsed flags.
        /// </summary>
        private const string FOLDER_CUSTOMTABS_KEY = "Form Field Library";
        /// <summary>
        /// Subkey used by CustomFormFieldsKey. Its value names are library paths and its values are
        /// True/False collapsed flags.
        /// </summary>
        private const string CUSTOMTABS_KEY = "Form Fields";
        private const string FOLDER_TEMPLATES_KEY = "Templates";
        private const string FOLDER_DELETED_ITEMS_KEY = "Deleted Items";

        /// <summary>
        /// These identity values are written by the credential properties. When
        /// RememberApiCredentials is false, those properties store an empty string here instead of
        /// the real value.
        /// </summary>
        private const string USER_NAME_KEY = "User Name";
        private const string USER_EMAIL = "E-Mail";
        private const string USER_COMPANY_KEY = "User Company";
        private const string API_HOST_KEY = "API Host";
        /// <summary>
        /// Read with an empty-string default by ApiAccountId. The other identity values have no
        /// default and read as null when absent.
        /// </summary>
        private const string API_ACCOUNTID_KEY = "API Account ID";
        private const string API_USERID_KEY = "API User ID";

        /// <summary>
        /// Read only by MustBeGuids. Only the literal text false, in any letter case, turns the
        /// behavior off.
        /// </summary>
        private const string API_ID_MUSTBEGUIDS = "GuidIds";

        /// <summary>
        /// Holds a byte array produced by Cryptography.Protect while credentials are remembered,
        /// and an empty string otherwise. The getter therefore has to cope with both value types.
        /// </summary>
        private const string API_PASSWORD_KEY = "API Password";

        /// <summary>
        /// Stored as True/False text. A missing or unparsable value counts as true.
        /// </summary>
        private const string REMEMBER_API_CREDENTIALS_KEY = "Remember API Credentials";

        /// <summary>
        /// The setter writes this value in lower case. The getter treats anything other than false
        /// as valid.
        /// </summary>
        private const string API_CREDENTIALS_VALID = "API Credentials Valid";
        private const string API_CREDENTIALS_LAST_ERROR = "API Credentials Last Error";

        /// <summary>
        /// The Salesforce* properties read these values directly under the root. The password value
        /// holds protected bytes, while the others are plain strings.
        /// </summary>
        private const string SALESFORCE_USERNAME = "Salesforce username";
        private const string SALESFORCE_API_PASSWORD = "Salesforce password";
        private const string SALESFORCE_API_HOST_KEY = "Salesforce API Host";
        private const string SALESFORCE_SHOW_CONTACTS_BUTTON = "Salesforce Show Contacts Button";
        private const string SALESFORCE_ASSOCIATE_ACCOUNTS = "Salesforce Associate Accounts";
        private const string SALESFORCE_ASSOCIATE_OPPORTUNITIES = "Salesforce Associate Opportunities";
        private const string SALESFORCE_ASSOCIATE_CONTRACTS = "Salesforce Associate Contracts";
        private const string SALESFORCE_ASSOCIATE_CASES = "Salesforce Associate Cases";

        /// <summary>
        /// Value names used inside each server location set subkey, not under the root. The API
        /// host value names above are reused in the same subkeys.
        /// </summary>
        private const string API_HOST_VERIFIED_KEY = "API Host Verified";
        private const string SALESFORCE_API_HOST_VERIFIED_KEY = "Salesforce API Host Verified";
        /// <summary>
        /// Fallback for ApiHost when nothing is stored. It is also the API URL of the built-in
        /// production server location set.
        /// </summary>
        private const string PRODUCTION_API_HOST = "https://www.signing-service.example/api/3.0/api.asmx";
        /// <summary>
        /// Used only for the built-in production server location set. SalesforceApiHost falls back
        /// to an application settings value instead.
        /// </summary>
        private const string PRODUCTION_SALESFORCE_API_HOST = "https://www.salesforce.com/services/Soap/u/14.0";
        private const string LAST_UPDATER_VERSION = "Last Updater Run";

        /// <summary>
        /// Column layouts and sort choices for the list views are stored as opaque strings. This
        /// class neither parses nor validates them.
        /// </summary>
        private const string ENVELOPE_COLUMNS_KEY = "EnvelopeColumns";
        private const string ENVELOPE_ARRANGEBY_KEY = "EnvelopeArrangeBy";

        private const string TEMPLATE_COLUMNS_KEY = "TemplateColumns";
        private const string TEMPLATE_ARRANGEBY_KEY = "TemplateArrangeBy";

        /// <summary>
        /// Backs the template recognition switches below. Each defaults to true when unset or
        /// unparsable.
        /// </summary>
        private const string INTELLIGENT_DOCUMENT_RECOGNITION_KEY = "IntelligentDocumentRecognition";
        private const string ACTIVE_TEMPLATE_CREATION_KEY = "ActiveTemplateCreation";
        /// <summary>
        /// Stored as decimal text and read by AutomaticTemplateMatchingSensitivity, which defaults
        /// to 80.
        /// </summary>
        private const string AUTOMATIC_TEMPLATE_MATCHING_SENSITIVITY_KEY = "AutomaticTemplateMatchingSensitivity";
        private const string PAGE_LEVEL_AUTO_TEMPLATE_MATCHING_KEY = "PageLevelAutoTemplateMatching";
        private const string IDR_USE_WORDS_ON_PAGE = "IDRUseWordsOnPage";


        /// <summary>
        /// RoleSetsEnabled and DefaultRoleSetName are plain values under the root. ROLE_SETS_KEY is
        /// a subkey with one child per role set.
        /// </summary>
        private const string ROLE_SETS_ENABLED_KEY = "RoleSetsEnabled";
        private const string DEFAULT_ROLE_SET_NAME_KEY = "DefaultRoleSetName";
        private const string ROLE_SETS_KEY = "RoleSets";

        /// <summary>
        /// Same opaque column and sort storage as the envelope and template views.
        /// </summary>
        private const string CONTACT_COLUMNS_KEY = "ContactColumns";
        private const string CONTACT_ARRANGEBY_KEY = "ContactArrangeBy";

        private const string CUSTOMTABS_COLUMNS_KEY = "CustomTabsColumns";
        private const string CUSTOMTABS_ARRANGEBY_KEY = "CustomTabsArrangeBy";

        private const string DOCUSIGNFILES_COLUMNS_KEY = "DocuSignFileColumns";
        private const string DOCUSIGNFILES_ARRANGEBY_KEY = "DocuSignFileArrangeBy";

        /// <summary>
        /// Holds a DateTime written through its text form; see LastEnvelopeProcessed for the round
        /// trip.
        /// </summary>
        private const string LAST_ENVELOPE_PROCESSED_KEY = "LastEnvelopeProcessedKey";

        /// <summary>
        /// Plain True/False and path values under the root. Each is read with an empty-string
        /// default.
        /// </summary>
        private const string PROMPT_ADDRECIPIENTS = "AddRecipientsPrompt";
        private const string DOCUMENT_LASTFOLDER = "LastDocumentFolder";
        private const string BULKRECIPIENT_LASTFOLDER = "LastBulkRecipientFolder";

        // File paths
        private const string LOCAL_SETTINGS_FOLDER = "DocuSign Professional"; // Special application data folder on the local computer
        /// <summary>
        /// File names that AutoUpdateConfigPathOld and AutoUpdateConfigPath combine with
        /// LocalSettingsFolder.
        /// </summary>
        private const string AUTO_UPDATE_CONFIG_FILE_PATH_OLD = "AutoUpdateConfig.xml";
        private const string AUTO_UPDATE_CONFIG_FILE_PATH = "AutoUpdateConfig2.xml";
        /// <summary>
        /// Optional registry value that UpdateURL returns in place of its built-in manifest
        /// address.
        /// </summary>
        private const string UPDATE_URL = "Update";
        
        /// <summary>
        /// Read by CheckForUpdates, which has no setter in this class.
        /// </summary>
        private const string CHECK_FOR_UPDATES_KEY = "Check For Updates";

        /// <summary>
        /// Optional override read by RenderDpi. It must be a string value, and the result is kept
        /// within 20 to 600.
        /// </summary>
        private const string RENDER_DPI = "DPI";

        /// <summary>
        /// Optional override read by BulkSendingLimit. It is parsed as text and clamped back to the
        /// default when out of range.
        /// </summary>
        private const string BULK_SENDINGLIMIT = "BulkSendingLimit";

        /// <summary>
        /// Optional override read by MaxBulkEnvelopeSize. It is parsed as text and checked against
        /// bounds before use.
        /// </summary>
        private const string BULK_MAXBULKENVELOPE = "MaxBulkEnvelopeSize";            

        /// <summary>
        /// Read by AddRecipientsToListOfContacts, which defaults to true.
        /// </summary>
        private const string ADD_RECIPIENTS_TO_LIST_OF_CONTACTS = "Add Recipients To List Of Contacts";
        /// <summary>
        /// Older flat values directly under the root. GetEnvelopeFieldName moves them into numbered
        /// subkeys of ENVELOPE_FIELDS_KEY and deletes them.
        /// </summary>
        private const string ENVELOPE_FIELD_1_NAME = "Envelope Field 1 Name";
        private const string ENVELOPE_FIELD_2_NAME = "Envelope Field 2 Name";
        /// <summary>
        /// Subkey holding one numbered child key per envelope field, named "1", "2" and so on.
        /// </summary>
        private const string ENVELOPE_FIELDS_KEY = "Envelope Fields";

        /// <summary>
        /// Value names inside each numbered envelope field subkey.
        /// </summary>
        private const string ENVELOPE_FIELD_NAME = "Name";

        /// <summary>
        /// Show and Required are stored as True/False text. Type holds a CustomFieldType member
        /// name. List Items holds a string that is returned unchanged.
        /// </summary>
        private const string ENVELOPE_FIELD_SHOW = "Show";
        private const string ENVELOPE_FIELD_REQUIRED = "Required";
        private const string ENVELOPE_FIELD_TYPE = "Type";
        private const string ENVELOPE_FIELD_LIST_ITEMS = "List Items";

        /// <summary>
        /// E_VaultingForTheAccount stores a True/False switch here.
        /// E_VaultingDefaultForNewEnvelopesAndTemplates stores a VaultingModeCode member name.
        /// </summary>
        private const string E_VAULTING = "E-Vaulting";
        private const string E_VAULTING_DEFAULT = "E-Vaulting Default For New Envelopes";
        
        /// <summary>
        /// Returned as stored, or empty when unset.
        /// </summary>
        private const string DEFAULT_SUBJECT = "Default Subject";
        private const string DEFAULT_MESSAGE = "Default Message";

        /// <summary>
        /// Notification subkey. Reminders and Expirations are nested subkeys under it, while the
        /// use-account-defaults flag and the override flag sit directly in it.
        /// </summary>
        private const string NOTIFICATIONS_KEY = "Notification";
        private const string NOTIFICATIONS_USE_ACCOUNT_DEFAULTS_KEY = "UseAccountDefaults";

        private const string REMINDERS_KEY = "Reminders";
        private const string EXPIRATIONS_KEY = "Expirations";
        /// <summary>
        /// Value names inside the Reminders and Expirations subkeys. Enabled switches are
        /// True/False text, and the counts are integer text.
        /// </summary>
        private const string REMINDER_ENABLED_KEY = "ReminderEnabled";
        private const string REMINDER_DELAY_KEY = "ReminderDelay";
        private const string REMINDER_FREQUENCY_KEY = "ReminderFrequency";
        private const string EXPIRE_ENABLED_KEY = "ExpireEnabled";
        private const string EXPIRE_AFTER_KEY = "ExpireAfter";
        private const string EXPIRE_WARN_KEY = "ExpireWarn";

        /// <summary>
        /// Stored in the Notification subkey, not under the root.
        /// </summary>
        private const string NOTIFICATION_DEFAULTS_OVERRIDE_ENABLED_KEY = "Notification Defaults Override Enabled";
        
        /// <summary>
        /// WEB_PROXY_SETTINGS holds a ProxySettingTypes member name. The credentials switch is
        /// True/False text.
        /// </summary>
        private const string WEB_PROXY_USE_DEFAULT_CREDENTIALS = "Web Proxy Use Default Credentials";
        private const string WEB_PROXY_SETTINGS = "Web Proxy Settings";

        /// <summary>
        /// Plain True/False switches under the root, both defaulting to false.
        /// </summary>
        private const string CAN_SET_DOCUMENT_SIGNER_VISIBILITY = "Can Set Document Signer Visibility";
        private const string ACCOUNT_FORCES_SIGNER_VISIBILITY = "Account Forces Signer Visibility";

        // Server Locations Sets
        private const string DEFAULT_SERVER_LOCATIONS_SET_NAME_KEY = "DefaultServerSetName";
        /// <summary>
        /// Each named server location set is a subkey under this key.
        /// </summary>
        private const string SERVER_LOCATIONS_SETS_KEY = "ServerLocationSets";

        // In Person Signing
        private const string IN_PERSON_SIGNING_KEY = "InPersonSigning";

        /// <summary>
        /// Holds a ServerSideTemplatesPermissionType member name, defaulting to TemplateNone.
        /// </summary>
        private const string SERVER_SIDE_TEMPLATES_PERMISSION = "ServerSideTemplatesPermission";

        /// <summary>
        /// Read by CollapseTemplateRecipients, which treats unset as true.
        /// </summary>
        private const string COLLAPSE_TEMPLATE_RECIPIENTS = "CollapseTemplateRecipients";

		/// <summary>
		/// Read by EnableSignerAttachments, which treats unset as false.
		/// </summary>
		private const string ENABLE_SIGNER_ATTACHMENTS  = "EnableSignerAttachments";

        // WET SIGN
        private const string ENABLE_WET_SIGN = "EnableWetSign";
        /// <summary>
        /// EnableWetSign and EnableWetSignOverride both default to false when unset.
        /// </summary>
        private const string ENABLE_WET_SIGN_OVERRIDE = "EnableWetSignOverride";

        private const string FORM_FIELD_MARGIN = "FormFieldMargin";
        #endregion Preferences data GUIDs

        #region private members

        /// <summary>
        /// Credential values kept in memory for the life of the process. The credential getters
        /// return these only while RememberApiCredentials is false, but every setter updates them.
        /// </summary>
        private static string m_userEmail = "";
        private static string m_apiPassword = "";
        private static string m_userName = "";
        private static string m_userCompany = "";
        private static string m_accountId = "";
        private static string m_userId = "";

        /// <summary>
        /// Cache for RoleSets. It stays null until the first read and is then reused until the
        /// setter replaces it, so registry edits made elsewhere are not seen after that.
        /// </summary>
        private static Dictionary<string, List<string>> roleSets = null;

        /// <summary>
        /// Cache for ServerLocationSets, with the same load-once behavior as roleSets.
        /// </summary>
        private static Dictionary<string, ServerLocationsSet> serverLocationSets = null;

        #endregion private members

        #region private constructor
        /// <summary>
        /// This is a utility class, there is no point in instantiating it.
        /// </summary>
        private Preferences()
        {
        }
        #endregion private constructor

        
        #region Load and save all preferences in our data store

        /// <summary>
        /// Builds a readable list of folder paths for a message: ["A", "B", "C"] gives "A, B and C
        /// folders", and ["A"] gives "A folder".
        /// </summary>
        public static String ProblematicFoldersAsString(StringCollection problematicFolders)
        {
            string s = "";
            string folderWord = "folder";

            // The plural is used only for two or more entries.
            if (problematicFolders.Count > 1)
            {
                folderWord += "s";
            }

            for (int i = 0; i < problematicFolders.Count; i++)
            {
                s += problematicFolders[i];

                // Entries before the second-to-last get ", ", the second-to-last gets " and ", and
                // the last gets nothing. Two entries therefore give "A and B".
                if (i < problematicFolders.Count - 2)
                {
                    s += ", ";
                }
                else if (i < problematicFolders.Count - 1)
                {
                    s += " and ";
                }
            }

            // An empty collection yields a single space followed by "folder".
            return s + " " + folderWord;
        }

        /// <summary>
        /// Read all registry entries and create application folders and local system
        /// files if they don't exist (setting the default value for any missing data).
        /// </summary>
        /// <param name="problematicFolders">returns a collection of any folder(s) that could not be created</param>
        public static void VerifyEverythingCreated(out StringCollection problematicFolders)
        {
            // The local collection is replaced by the out call. The display names it receives are
            // dropped, and only the paths reach the caller.
            StringCollection temp = new StringCollection();
            VerifyEverythingCreated(out problematicFolders, out temp);
        }

        /// <summary>
        /// Read all registry entries and create application folders and local system
        /// files if they don't exist (setting the default value for any missing data).
        /// </summary>
        /// <param name="problematicFolders">returns a collection of any folder(s) that could not be created</param>
        public static void VerifyEverythingCreated(out StringCollection problematicFolders, out StringCollection problematicFolderNames)
        {
            // Both collections start empty, so a caller gets empty lists when every folder already
            // exists or is created. Each failure that is not rethrown adds one path to
            // problematicFolders and one display name to problematicFolderNames.
            problematicFolders = new StringCollection();
            problematicFolderNames = new StringCollection();
             
            // One writable handle to the Folders subkey is shared by all the top-level folder
            // checks below.
            RegistryKey subfolderKeys = Preferences.FolderKey;

            // Check the folders under My Documents

            // envelopes
            bool envelopesFolderReady = VerifyDocumentFolder(subfolderKeys, Preferences.FOLDER_ENVELOPES_KEY, DocuSign.BraroRia.Common.Properties.Resources.Folder_Envelopes, ref problematicFolders);

            if (!envelopesFolderReady)
            {
                problematicFolderNames.Add(DocuSign.BraroRia.Common.Properties.Resources.Folder_Envelopes);
            }

            // outbox
            bool outboxFolderReady = VerifyDocumentChildFolder(EnvelopesFolder, DocuSign.BraroRia.Common.Properties.Resources.Folder_Outbox, ref problematicFolders);

            if (!outboxFolderReady)
            {
                problematicFolderNames.Add(DocuSign.BraroRia.Common.Properties.Resources.Folder_Outbox);
            }

            // invalid items
            bool invalidItemsFolderReady = VerifyDocumentChildFolder(EnvelopesFolder, DocuSign.BraroRia.Common.Properties.Resources.Folder_InvalidItems, ref problematicFolders);

            if (!invalidItemsFolderReady)
            {
                problematicFolderNames.Add(DocuSign.BraroRia.Common.Properties.Resources.Folder_InvalidItems);
            }

            // sent items
            bool sentItemsFolderReady = VerifyDocumentChildFolder(EnvelopesFolder, DocuSign.BraroRia.Common.Properties.Resources.Folder_SentItems, ref problematicFolders);

            if (!sentItemsFolderReady)
            {
                problematicFolderNames.Add(DocuSign.BraroRia.Common.Properties.Resources.Folder_SentItems);
            }


            // drafts
            bool draftsFolderReady = VerifyDocumentChildFolder(EnvelopesFolder, DocuSign.BraroRia.Common.Properties.Resources.Folder_Drafts, ref problematicFolders);

            if (!draftsFolderReady)
            {
                problematicFolderNames.Add(DocuSign.BraroRia.Common.Properties.Resources.Folder_Drafts);
            }

            // deleted items
            bool deletedItemsFolderReady = VerifyDocumentFolder(subfolderKeys, Preferences.FOLDER_DELETED_ITEMS_KEY, DocuSign.BraroRia.Common.Properties.Resources.Folder_DeletedItems, ref problematicFolders);

            if (!deletedItemsFolderReady)
            {
                problematicFolderNames.Add(DocuSign.BraroRia.Common.Properties.Resources.Folder_DeletedItems);
            }

            // templates
            bool templatesFolderReady = VerifyDocumentFolder(subfolderKeys, Preferences.FOLDER_TEMPLATES_KEY, DocuSign.BraroRia.Common.Properties.Resources.Folder_Templates, ref problematicFolders);

            if (!templatesFolderReady)
            {
                problematicFolderNames.Add(DocuSign.BraroRia.Common.Properties.Resources.Folder_Templates);
            }


            // contacts
            bool contactsFolderReady = VerifyDocumentFolder(subfolderKeys, Preferences.FOLDER_CONTACTS_KEY, DocuSign.BraroRia.Common.Properties.Resources.Folder_Contacts, ref problematicFolders);

            if (!contactsFolderReady)
            {
                problematicFolderNames.Add(DocuSign.BraroRia.Common.Properties.Resources.Folder_Contacts);
            }


            // form fields
            bool formFieldsFolderReady = VerifyDocumentFolder(subfolderKeys, Preferences.FOLDER_CUSTOMTABS_KEY, DocuSign.BraroRia.Common.Properties.Resources.Folder_CustomTabs, ref problematicFolders);

            if (!formFieldsFolderReady)
            {
                problematicFolderNames.Add(DocuSign.BraroRia.Common.Properties.Resources.Folder_CustomTabs);
            }

            // Check the local settings folder
            bool localSettingsFolderReady = VerifyDocumentChildFolder(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), LOCAL_SETTINGS_FOLDER, ref problematicFolders);

            if (!localSettingsFolderReady)
            {
                problematicFolderNames.Add(LOCAL_SETTINGS_FOLDER);
            }

        }


        #endregion

        #region Registry keys

        /// <summary>
        /// Every access opens a new writable handle to the root under HKEY_CURRENT_USER, and
        /// creates the key when OpenSubKey returns null. All other key properties start from this
        /// one, so a missing tree is rebuilt on first use.
        /// </summary>
        private static RegistryKey RegistryRoot
        {
            get
            {               
                RegistryKey key = Registry.CurrentUser.OpenSubKey(REGISTRY_KEY, true);
                if (key == null)
                {
                    key = Registry.CurrentUser.CreateSubKey(REGISTRY_KEY);
                }
                return key;
            }
        }

        /// <summary>
        /// Same open-or-create pattern for the Folders subkey. The key properties below repeat it
        /// for their own subkeys.
        /// </summary>
        private static RegistryKey FolderKey
        {
            get
            {
                RegistryKey key = RegistryRoot.OpenSubKey(FOLDER_ROOT_KEY, true);
                if (key == null)
                {
                    key = RegistryRoot.CreateSubKey(FOLDER_ROOT_KEY);
                }
                return key;
            }
        }

        /// <summary>
        /// Opens or creates the subkey that holds one child key per role set.
        /// </summary>
        private static RegistryKey RoleSetsRootKey
        {
            get
            {
                RegistryKey key = RegistryRoot.OpenSubKey(ROLE_SETS_KEY, true);
                if (key == null)
                {
                    key = RegistryRoot.CreateSubKey(ROLE_SETS_KEY);
                }
                return key;
            }
        }

        /// <summary>
        /// Opens or creates one role set's subkey by name. Calling it with an unknown name
        /// therefore leaves an empty set behind in the registry.
        /// </summary>
        private static RegistryKey GetRoleSetsKey(string roleSetName)
        {
            RegistryKey key = RoleSetsRootKey.OpenSubKey(roleSetName, true);
            if (key == null)
            {
                key = RoleSetsRootKey.CreateSubKey(roleSetName);
            }
            return key;
        }

        // Notifications Reminders Expirations, etc
        private static RegistryKey NotificationKey
        {
            // Opens or creates the Notification subkey, which ExpirationsKey and RemindersKey also
            // go through.
            get
            {
                RegistryKey key = RegistryRoot.OpenSubKey(NOTIFICATIONS_KEY, true);
                if (key == null)
                {
                    key = RegistryRoot.CreateSubKey(NOTIFICATIONS_KEY);
                }
                return key;
            }
        }

        // Expirations - Don't know why this has a different path
        private static RegistryKey ExpirationsKey
        {
            // Nested under Notification, so the first expiration access also creates the
            // Notification key if it is missing.
            get
            {
                RegistryKey key = NotificationKey.OpenSubKey(EXPIRATIONS_KEY, true);
                if (key == null)
                {
                    key = NotificationKey.CreateSubKey(EXPIRATIONS_KEY);
                }
                return key;
            }
        }

        //Reminders
        private static RegistryKey RemindersKey
        {
            get
            {
                // Nested under Notification, like ExpirationsKey.
                RegistryKey key = NotificationKey.OpenSubKey(REMINDERS_KEY, true);
                if (key == null)
                {
                    key = NotificationKey.CreateSubKey(REMINDERS_KEY);
                }
                return key;
            }
        }

        private static RegistryKey ServerLocationSetsRootKey
        {
            get
            {
                // Opens or creates the subkey that holds one child per server location set.
                RegistryKey key = RegistryRoot.OpenSubKey(SERVER_LOCATIONS_SETS_KEY, true);
                if (key == null)
                {
                    key = RegistryRoot.CreateSubKey(SERVER_LOCATIONS_SETS_KEY);
                }
                return key;
            }
        }

        /// <summary>
        /// Opens or creates the subkey for one named set. The setter of ServerLocationSets uses it
        /// to write each entry.
        /// </summary>
        private static RegistryKey GetServerLocationSetsKey(string serverLocationSetName)
        {
            RegistryKey key = ServerLocationSetsRootKey.OpenSubKey(serverLocationSetName, true);
            if (key == null)
            {
                key = ServerLocationSetsRootKey.CreateSubKey(serverLocationSetName);
            }
            return key;
        }

        /// <summary>
        /// Subkey whose value names are form field library paths; see IsFormFieldLibraryCollapsed.
        /// </summary>
        private static RegistryKey CustomFormFieldsKey
        {
            get
            {
                RegistryKey key = RegistryRoot.OpenSubKey(CUSTOMTABS_KEY, true);
                if (key == null)
                {
                    key = RegistryRoot.CreateSubKey(CUSTOMTABS_KEY);
                }
                return key;
            }
        }

        private static RegistryKey EnvelopeFieldsKey
        {
            get
            {
                // Opens or creates the parent of the numbered field subkeys.
                // ClearEnvelopeFieldNames deletes it, and the next access recreates it.
                RegistryKey key = RegistryRoot.OpenSubKey(ENVELOPE_FIELDS_KEY, true);
                if (key == null)
                {
                    key = RegistryRoot.CreateSubKey(ENVELOPE_FIELDS_KEY);
                }
                return key;
            }
        }

        /// <summary>
        /// Field numbers become subkey names such as "1" and "2". Opening a number that does not
        /// exist yet creates its subkey, so even the getters add keys.
        /// </summary>
        private static RegistryKey GetEnvelopeFieldKey(int envelopeFieldNumber)
        {
            RegistryKey key = Preferences.EnvelopeFieldsKey.OpenSubKey(envelopeFieldNumber.ToString(), true);
            if (key == null)
            {
                key = Preferences.EnvelopeFieldsKey.CreateSubKey(envelopeFieldNumber.ToString());
            }
            return key;
        }

        #endregion Registry keys

        #region Envelope field values

        /// <summary>
        /// Returns the stored display name for a numbered envelope field, first moving any legacy
        /// flat value for field 1 or 2 into the numbered layout.
        /// </summary>
        public static string GetEnvelopeFieldName(int envelopeFieldNumber)
        {
            // The legacy name is copied into the numbered subkey, the field is marked shown, and
            // the flat value is deleted. Later calls therefore skip this block. Migration happens
            // only when that particular field number is read.
            if (envelopeFieldNumber == 1 && RegistryRoot.GetValue(ENVELOPE_FIELD_1_NAME) != null)
            {
                // Convert from the legacy string value to the new key sub-path 
                Preferences.SetEnvelopeFieldName(1, Preferences.EnvelopeField1Name);
                Preferences.SetEnvelopeFieldShown(1, true);
                RegistryRoot.DeleteValue(ENVELOPE_FIELD_1_NAME);
            }

            if (envelopeFieldNumber == 2 && RegistryRoot.GetValue(ENVELOPE_FIELD_2_NAME) != null)
            {
                // Convert from the legacy string value to the new key sub-path 
                Preferences.SetEnvelopeFieldName(2, Preferences.EnvelopeField2Name);
                Preferences.SetEnvelopeFieldShown(2, true);
                RegistryRoot.DeleteValue(ENVELOPE_FIELD_2_NAME);
            }

            // An empty or missing name falls back to a generated label, so field 3 with no stored
            // name reads as "Envelope Field 3".
            string name = Preferences.GetEnvelopeFieldKey(envelopeFieldNumber).GetValue(ENVELOPE_FIELD_NAME, "") as string;
            if (string.IsNullOrEmpty(name))
            {
                name = string.Format("Envelope Field {0}", envelopeFieldNumber);
            }

            return name;
        }

        public static bool GetEnvelopeFieldShow(int envelopeFieldNumber)
        {
            // SetEnvelopeFieldShown stores the value as True/False text. A missing value reads as
            // empty, fails TryParse, and gives false.
            string fieldString = Preferences.GetEnvelopeFieldKey(envelopeFieldNumber).GetValue(ENVELOPE_FIELD_SHOW, string.Empty) as string;

            bool show = false;

            if (!Boolean.TryParse(fieldString, out show))
            {
                show = false;
            }

            return show;
        }

        /// <summary>
        /// Return whether the envelope field should be shown to the user or explicitly required
        /// </summary>
        /// <param name="envelopeFieldNumber"></param>
        /// <returns></returns>
        public static bool GetEnvelopeFieldRequired(int envelopeFieldNumber)
        {
            // Same parsing as GetEnvelopeFieldShow. An unset field is not required.
            string fieldString = Preferences.GetEnvelopeFieldKey(envelopeFieldNumber).GetValue(ENVELOPE_FIELD_REQUIRED, string.Empty) as string;

            bool required = false;

            if (!Boolean.TryParse(fieldString, out required))
            {
                required = false;
            }

            return required;

        }
     
        public static CustomFieldType GetEnvelopeFieldType(int envelopeFieldNumber)
        {
            // A missing value defaults to Text. Stored text that is not a CustomFieldType member
            // name makes Enum.Parse throw.
            return (CustomFieldType)Enum.Parse(typeof(CustomFieldType), (string)Preferences.GetEnvelopeFieldKey(envelopeFieldNumber).GetValue(ENVELOPE_FIELD_TYPE, CustomFieldType.Text.ToString()));
        }

        public static string GetEnvelopeFieldListItems(int envelopeFieldNumber)
        {
            // Returns the list items exactly as stored, or an empty string. Any splitting is left
            // to the caller.
            return (string)Preferences.GetEnvelopeFieldKey(envelopeFieldNumber).GetValue(ENVELOPE_FIELD_LIST_ITEMS, string.Empty);
        }

        /// <summary>
        /// Reports how many envelope fields are in use: the highest field number that has a name,
        /// with a minimum of 2.
        /// </summary>
        public static int EnvelopeFieldNamesCount
        {
            get
            {
                // keyCount counts subkeys whatever their names, and the loop probes numbers from
                // keyCount down to 2. Fields numbered above the subkey count are never examined.
                int keyCount = Preferences.EnvelopeFieldsKey.GetSubKeyNames().Length;

                // With subkeys 1 to 5 and names only on 1 to 3, the loop finds 5 and 4 empty and
                // returns 3. With fewer than three subkeys, or no name above field 2, the result
                // is 2.
                for (int i = keyCount; i > 1; i--)
                {
                    // GetEnvelopeFieldKey creates any missing numbered subkey it probes.
                    string fieldName = Preferences.GetEnvelopeFieldKey(i).GetValue(ENVELOPE_FIELD_NAME, "") as string;

                    if (!string.IsNullOrEmpty(fieldName))
                    {
                        return i;
                    }
                }

                return 2;
            }
        }

        /// <summary>
        /// Removes every numbered field along with its name, flags, type and list items.
        /// </summary>
        public static void ClearEnvelopeFieldNames()
        {
            try
            {
                // DeleteSubKeyTree throws ArgumentException when the subkey is absent, so clearing
                // an already empty set does nothing. The tree is recreated by the next field
                // access.
                RegistryRoot.DeleteSubKeyTree(ENVELOPE_FIELDS_KEY);
            }
            catch (ArgumentException)
            { }
        }

        /// <summary>
        /// The setters share GetEnvelopeFieldKey, so writing to a new number creates its subkey.
        /// That raises the subkey count that EnvelopeFieldNamesCount starts from.
        /// </summary>
        public static void SetEnvelopeFieldName(int envelopeFieldNumber, string name)
        {
            Preferences.GetEnvelopeFieldKey(envelopeFieldNumber).SetValue(ENVELOPE_FIELD_NAME, name);
        }

        public static void SetEnvelopeFieldShown(int envelopeFieldNumber, bool shown)
        {
            // Booleans are stored as their ToString text, True or False, which is the form the
            // getters parse back.
            Preferences.GetEnvelopeFieldKey(envelopeFieldNumber).SetValue(ENVELOPE_FIELD_SHOW, shown.ToString());
        }

        public static void SetEnvelopeFieldRequired(int envelopeFieldNumber, bool required)
        {
            Preferences.GetEnvelopeFieldKey(envelopeFieldNumber).SetValue(ENVELOPE_FIELD_REQUIRED, required.ToString());
        }

        public static void SetEnvelopeFieldType(int envelopeFieldNumber, CustomFieldType type)
        {
            // Stores the enum member name so that GetEnvelopeFieldType can parse it back with
            // Enum.Parse.
            Preferences.GetEnvelopeFieldKey(envelopeFieldNumber).SetValue(ENVELOPE_FIELD_TYPE, type.ToString());
        }

        public static void SetEnvelopeFieldListItems(int envelopeFieldNumber, string items)
        {
            // Stored unchanged; GetEnvelopeFieldListItems returns the same string.
            Preferences.GetEnvelopeFieldKey(envelopeFieldNumber).SetValue(ENVELOPE_FIELD_LIST_ITEMS, items);
        }

        #endregion Envelope field values

        #region Utility functions

        /// <summary>
        /// Resolves a top-level folder path from the registry, writing a default when none is
        /// stored, and makes sure the directory exists. Returns true when the directory exists or
        /// was created.
        /// </summary>
        private static bool VerifyDocumentFolder(RegistryKey folderKey, string registryKey, string defaultValue, ref StringCollection problematicFolder)
        {
            bool isCreated = false;

            // A missing value, or a value of a non-string type, becomes null through the as cast.
            string folderName = folderKey.GetValue(registryKey) as String;
            if (folderName == null || string.IsNullOrEmpty(folderName))
            {
                // The default path is My Documents, then the root folder resource, then the
                // per-folder resource name. The stored path is never checked against this default
                // once set.
                folderName = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal), DocuSign.BraroRia.Common.Properties.Resources.Folder_Root);
                folderName = Path.Combine(folderName, defaultValue);
                // Path might be bad, but it should always be set
                folderKey.SetValue(registryKey, folderName);
            }

            // An existing directory counts as ready; no write access is checked.
            if (!Directory.Exists(folderName))
            {
                try
                {
                    Directory.CreateDirectory(folderName);
                    isCreated = true;
                }
                catch (Exception e)
                {
                    // The failing path is recorded before the exception policy runs, so it is
                    // reported even if the policy rethrows.
                    problematicFolder.Add(folderName);
                    // ExceptionPolicy.HandleException applies the configured "Internal" policy and
                    // returns whether to rethrow. When it returns false, this method returns false
                    // and VerifyEverythingCreated moves on to the next folder.
                    bool rethrow = ExceptionPolicy.HandleException(e, "Internal");
                    if (rethrow) throw;
                }
            }
            else
            {
                isCreated = true;
            }

            return isCreated;
        }


        /// <summary>
        /// Same create-or-report logic for a path built from a base folder and a child name, with
        /// no registry lookup and no default.
        /// </summary>
        private static bool VerifyDocumentChildFolder(string baseFolder, string childFolder, ref StringCollection problematicFolder)
        {
            bool isCreated = false;

            // If baseFolder is empty, Path.Combine returns childFolder alone. That is a relative
            // path, resolved against the current directory.
            string folderName = Path.Combine(baseFolder, childFolder);

            if (!Directory.Exists(folderName))
            {
                try
                {
                    Directory.CreateDirectory(folderName);
                    isCreated = true;
                }
                catch (Exception e)
                {
                    problematicFolder.Add(folderName);
                    bool rethrow = ExceptionPolicy.HandleException(e, "Internal");
                    if (rethrow) throw;
                }
            }
            else
            {
                isCreated = true;
            }

            return isCreated;
        }

        #endregion

        #region Folder paths

        /// <summary>
        /// User folder where the contacts live.
        /// The path name is actually stored in the registry; The default is controlled in VerifyEverythingCreated.
        /// </summary>
        public static string ContactsFolder
        {
            // Returns an empty string until a path is stored. VerifyEverythingCreated writes the
            // default, so it should run before these folder getters are relied on.
            get { return Preferences.FolderKey.GetValue(FOLDER_CONTACTS_KEY, "") as String; }
            set { Preferences.FolderKey.SetValue(FOLDER_CONTACTS_KEY, value); }
        }

        /// <summary>
        /// The path name is actually stored in the registry; The default is controlled in VerifyEverythingCreated.
        /// </summary>
        public static string CustomTabsFolder
        {
            get { return Preferences.FolderKey.GetValue(FOLDER_CUSTOMTABS_KEY, "") as String; }
            set { Preferences.FolderKey.SetValue(FOLDER_CUSTOMTABS_KEY, value); }
        }

        public static string OldDeletedCustomTabsFolder
        {
            // Derived from CustomTabsFolder. Like the other Old* paths, it is only computed here
            // and never created.
            get { return Path.Combine(Preferences.CustomTabsFolder, DocuSign.BraroRia.Common.Properties.Resources.Folder_DeletedCustomTabs); }
        }

        public static string OldDeletedEnvelopesFolder
        {
            // Computed from EnvelopesFolder on each call and not created by
            // VerifyEverythingCreated.
            get { return Path.Combine(EnvelopesFolder, DocuSign.BraroRia.Common.Properties.Resources.Folder_DeletedEnvelopes); }
        }

        public static string OldDeletedPreTaggedDocumentsFolder
        {
            get { return Path.Combine(OldPreTaggedDocumentsFolder, DocuSign.BraroRia.Common.Properties.Resources.Folder_DeletedPreTaggedDocs); }
        }

        public static string OldDeletedTabOverlaysFolder
        {
            get { return Path.Combine(OldTabOverlaysFolder, DocuSign.BraroRia.Common.Properties.Resources.Folder_DeletedTabOverlays); }
        }

        public static string OldDeletedItemsFolder
        {
            get { return Path.Combine(OldTabOverlaysFolder, DocuSign.BraroRia.Common.Properties.Resources.Folder_DeletedItems); }
        }

        /// <summary>
        /// The envelope child folders are rebuilt from EnvelopesFolder on every call. Changing
        /// EnvelopesFolder therefore moves Drafts, Outbox, Sent Items and Invalid Items along with
        /// it.
        /// </summary>
        public static string DraftsFolder
        {
            get { return Path.Combine(EnvelopesFolder, DocuSign.BraroRia.Common.Properties.Resources.Folder_Drafts); }
        }

        /// <summary>
        /// User folder where the uploaded envelope PDFs and T2T files live.
        /// The path name is actually stored in the registry; The default is controlled in VerifyEverythingCreated.
        /// </summary>
        public static string EnvelopesFolder
        {
            // Base for the envelope child folders. VerifyEverythingCreated must have written it
            // before they resolve to absolute paths.
            get { return Preferences.FolderKey.GetValue(FOLDER_ENVELOPES_KEY, "") as String; }
            set { Preferences.FolderKey.SetValue(FOLDER_ENVELOPES_KEY, value); }
        }

        public static string OutboxFolder
        {
            get { return Path.Combine(EnvelopesFolder, DocuSign.BraroRia.Common.Properties.Resources.Folder_Outbox); }
        }

        /// <summary>
        /// Empty when no legacy value exists, in which case the Old* paths derived from it are bare
        /// resource names.
        /// </summary>
        public static string OldPreTaggedDocumentsFolder
        {
            get { return Preferences.FolderKey.GetValue(FOLDER_PRETAGGEDDOCS_KEY, "") as String; }
            set { Preferences.FolderKey.SetValue(FOLDER_PRETAGGEDDOCS_KEY, value); }
        }

        public static string SentItemsFolder
        {
            get { return Path.Combine(EnvelopesFolder, DocuSign.BraroRia.Common.Properties.Resources.Folder_SentItems); }
        }

        public static string InvalidItemsFolder
        {
            get { return Path.Combine(EnvelopesFolder, DocuSign.BraroRia.Common.Properties.Resources.Folder_InvalidItems); }
        }

        public static string OldTabOverlaysFolder
        {
            get { return Preferences.FolderKey.GetValue(FOLDER_TABOVERLAYS_KEY, "") as String; }
            set { Preferences.FolderKey.SetValue(FOLDER_TABOVERLAYS_KEY, value); }
        }

        /// <summary>
        /// Also the base for TemporaryWebTemplatesFolder.
        /// </summary>
        public static string TemplatesFolder
        {
            get { return Preferences.FolderKey.GetValue(FOLDER_TEMPLATES_KEY, "") as String; }
            set { Preferences.FolderKey.SetValue(FOLDER_TEMPLATES_KEY, value); }
        }

        public static string DeletedItemsFolder
        {
            // Stored path for deleted items. It is one of the two entries in ReadOnlyFolders.
            get { return Preferences.FolderKey.GetValue(FOLDER_DELETED_ITEMS_KEY, "") as String; }
            set { Preferences.FolderKey.SetValue(FOLDER_DELETED_ITEMS_KEY, value); }
        }

        /// <summary>
        /// Folder used to cache data downloaded from the API.
        /// It is placed in the templates folder.
        /// </summary>
        public static string TemporaryWebTemplatesFolder
        {
            // Lives inside TemplatesFolder, so it follows that folder if the stored path changes.
            // It is not created here.
            get { return Path.Combine(Preferences.TemplatesFolder, DocuSign.BraroRia.Common.Properties.Resources.Folder_TemplatesOnWeb); }
        }

        public static string TemporaryWebContactsFolder
        {
            // Uses the per-user local application data folder and a folder named after
            // Application.ProductName. LocalSettingsFolder, by contrast, is shared by all users.
            get { return Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Path.Combine(Application.ProductName, DocuSign.BraroRia.Common.Properties.Resources.Folder_ContactsOnWeb)); }
        }

        /// <summary>
        /// Returns a new two-element array on each call. Each entry is whatever its property
        /// resolves to at that moment.
        /// </summary>
        public static ICollection<string> ReadOnlyFolders
        {
            get
            {
                return new string[]{
                    Preferences.SentItemsFolder,
                    Preferences.DeletedItemsFolder
                };
            }
        }

        #endregion Folder paths

        #region API Configuration

        /// <summary>
        /// The signed-in user's name, kept in the registry or only in memory depending on
        /// RememberApiCredentials.
        /// </summary>
        public static string Username
        {
            get
            {
                // With RememberApiCredentials true, the registry is the source and the value
                // survives restarts. Otherwise only the in-memory field is used.
                if (RememberApiCredentials)
                {
                    return (string)RegistryRoot.GetValue(USER_NAME_KEY);
                }
                else
                {
                    return m_userName;
                }
            }
            set
            {
                // The field is always updated, while the registry receives either the value or an
                // empty string. If the flag is switched to true later, the getter reads back empty
                // until the value is set again, so set the flag before setting credentials.
                m_userName = value;
                if (RememberApiCredentials)
                {
                    RegistryRoot.SetValue(USER_NAME_KEY, value);
                }
                else
                {
                    RegistryRoot.SetValue(USER_NAME_KEY, string.Empty);
                }
            }
        }

        /// <summary>
        /// Same remember-or-memory rule as Username. A missing registry value reads as null.
        /// </summary>
        public static string UserEmail
        {
            get 
            {
                if (RememberApiCredentials)
                {
                    return (string)RegistryRoot.GetValue(USER_EMAIL);
                }
                else
                {
                    return m_userEmail;
                }
            }
            set
            {
                m_userEmail = value;
                if (RememberApiCredentials)
                {
                    RegistryRoot.SetValue(USER_EMAIL, value);
                }
                else
                {
                    RegistryRoot.SetValue(USER_EMAIL, string.Empty);
                }
            }
        }

        /// <summary>
        /// Same remember-or-memory rule as Username.
        /// </summary>
        public static string UserCompany
        {
            get 
            {
                if (RememberApiCredentials)
                {
                    return (string)RegistryRoot.GetValue(USER_COMPANY_KEY);
                }
                else
                {
                    return m_userCompany;
                }
            }
            set
            {
                m_userCompany = value;
                if (RememberApiCredentials)
                {
                    RegistryRoot.SetValue(USER_COMPANY_KEY, value);
                }
                else
                {
                    RegistryRoot.SetValue(USER_COMPANY_KEY, string.Empty);
                }
            }
        }

        /// <summary>
        /// Hostname or IP where the API service is running
        /// </summary>
        /// 
        public static string ApiHost
        {
            // An unset or empty value falls back to PRODUCTION_API_HOST, so the getter never
            // returns an empty string.
            get 
            {
                string apiHost = (string)RegistryRoot.GetValue(API_HOST_KEY);
                if (String.IsNullOrEmpty(apiHost))
                {
                    apiHost = PRODUCTION_API_HOST;
                }

                return apiHost;
            }
            set { RegistryRoot.SetValue(API_HOST_KEY, value); }
        }

        public static string ActivateApiURL
        {
            get
            {
                // new Uri throws if ApiHost is not an absolute URI. Only the scheme and host are
                // kept: the path is replaced, and any port is dropped because Uri.Host excludes
                // it.
                Uri uri = new Uri(Preferences.ApiHost);
                return uri.Scheme + "://" + uri.Host + "/member/activateapi.aspx";
            }
            
        }

        public static string MemberConsoleURL
        {
            get
            {
                // Same scheme-and-host rebuild as ActivateApiURL, with a different page path.
                Uri uri = new Uri(Preferences.ApiHost);
                return uri.Scheme + "://" + uri.Host + "/member/memberlogin.aspx";
            }

        }

        /// <summary>
        /// Takes the host as a parameter, so a caller can build the logout URL for a host other
        /// than the current ApiHost.
        /// </summary>
        public static string GetMemberConsoleLogoutURL(string apiHost)
        {
            Uri uri = new Uri(apiHost);
            return uri.Scheme + "://" + uri.Host + "/member/MemberConsole.aspx?dologout=true";
        }

        public static string MemberConsoleLoginURL
        {
            get
            {
                // Same scheme-and-host rebuild, pointing at the page that starts the console in
                // session.
                Uri uri = new Uri(Preferences.ApiHost);
                return uri.Scheme + "://" + uri.Host + "/member/StartInSession.aspx?StartConsole=1";
            }
        }

        /// <summary>
        /// Unlike the other credential getters, a missing registry value reads as an empty string
        /// rather than null.
        /// </summary>
        public static string ApiAccountId
        {
            get
            {
                if (RememberApiCredentials)
                {
                    return (string)RegistryRoot.GetValue(API_ACCOUNTID_KEY, string.Empty);
                }
                else
                {
                    return m_accountId;
                }
            }
            set
            {
                m_accountId = value;
                if (RememberApiCredentials)
                {
                    RegistryRoot.SetValue(API_ACCOUNTID_KEY, value);
                }
                else
                {
                    RegistryRoot.SetValue(API_ACCOUNTID_KEY, string.Empty);
                }
            }
        }

        /// <summary>
        /// Same remember-or-memory rule as Username. The value has no registry default.
        /// </summary>
        public static string ApiUserId
        {
            get
            {
                if (RememberApiCredentials)
                {
                    return (string)RegistryRoot.GetValue(API_USERID_KEY);
                }
                else
                {
                    return m_userId;
                }
            }
            set
            {
                m_userId = value;
                if (RememberApiCredentials)
                {
                    RegistryRoot.SetValue(API_USERID_KEY, value);
                }
                else
                {
                    RegistryRoot.SetValue(API_USERID_KEY, string.Empty);
                }
            }
        }

        /// <summary>
        /// DocuSign is in the process of moving to ids to guids.  
        /// To support the transition, the guidIds key is used to determine whether to
        /// use the ids as guids, or ignore the contents and assign a generated number.
        /// This key is not settable from the UI, but only by access to the registry.
        /// </summary>
        public static bool MustBeGuids
        {
            get
            {
                // The cast requires a string value; a value of another registry type would throw
                // here.
                string guidIds = (string)RegistryRoot.GetValue(API_ID_MUSTBEGUIDS);

                // A missing value, or anything other than "false" in any letter case, keeps GUID
                // ids on.
                if (!String.IsNullOrEmpty(guidIds) && guidIds.ToLower() == "false")
                {
                    return false;
                }

                return true;
            }
        }
        
        public static string CredentialApiHost
        {
            get
            {
                return ApiHost.Substring(0, ApiHost.LastIndexOf("/", StringComparison.InvariantCultureIgnoreCase)) + "/Credential.asmx";
            }
        }

        public static string UpdateURL
        {
            get
            {
                // The value must be a registry string; other value types fail the cast before the
                // empty check runs.
                string url = (string)RegistryRoot.GetValue(UPDATE_URL);
                if (string.IsNullOrEmpty(url))
                {
                    return @"https://www.vendor.example/manifests/pro-v2.xml";
                }

                return url;
            }
        }

        /// <summary>
        /// The user's DPI setting is ignored, but the registry can override it for debugging/edge cases.
        /// </summary>
        public static uint RenderDpi
        {
            get
            {
                // Used both when nothing is stored and when the stored value fails parsing or the
                // range check.
                uint DEFAULT_DPI = 120;
                string dpi = (string)RegistryRoot.GetValue(RENDER_DPI);
                if (string.IsNullOrEmpty(dpi))
                {
                    return DEFAULT_DPI;
                }

                // Non-numeric text makes uint.Parse throw, and the empty catch leaves n at 120.
                // The range check then applies: "96" gives 96, while "10" or "800" give 120.
                uint n = DEFAULT_DPI;
                try
                {
                    n = uint.Parse(dpi);
                }
                catch { }

                // Sanity bounds
                if (n < 20 || n > 600)
                {
                    return DEFAULT_DPI;
                }
                else
                {
                    return n;
                }
            }
        }

        /// <summary>
        /// How many recipients are allowed on a single envelope
        /// The registry can override it for debugging
        /// </summary>        
        public static uint BulkSendingLimit
        {
            get
            {
                // The default also serves as the lower bound, so the override can only raise the
                // limit. "500" gives 1000, "5000" gives 5000, and "20000" gives 1000.
                uint DEFAULT_RECIPIENTS = 1000;

                string recipients = (string)RegistryRoot.GetValue(BULK_SENDINGLIMIT);
                if (string.IsNullOrEmpty(recipients))
                {
                    return DEFAULT_RECIPIENTS;
                }

                uint n = DEFAULT_RECIPIENTS;
                try
                {
                    n = uint.Parse(recipients);
                }
                catch { }

                // Sanity bounds
                if (n < DEFAULT_RECIPIENTS || n > 10000)
                {
                    return DEFAULT_RECIPIENTS;
                }
                else
                {
                    return n;
                }
            }
        }

        /// <summary>
        /// Maximum size of a bulk envelope (in bytes)
        /// </summary>        
        public static uint MaxBulkEnvelopeSize
        {
            get
            {
                // Both bounds are this default. A stored "30000000" or "1000" therefore resolves
                // to 25000000.
                uint DEFAULT_MAX_BULK_ENVELOPE_SIZE = 25000000;
                string maxBulkEnvelope = (string)RegistryRoot.GetValue(BULK_MAXBULKENVELOPE);
                if (string.IsNullOrEmpty(maxBulkEnvelope))
                {
                    return DEFAULT_MAX_BULK_ENVELOPE_SIZE;
                }

                uint n = DEFAULT_MAX_BULK_ENVELOPE_SIZE;
                try
                {
                    n = uint.Parse(maxBulkEnvelope);
                }
                catch { }

                // Sanity bounds
                if (n < DEFAULT_MAX_BULK_ENVELOPE_SIZE || n > 25000000)
                {
                    return DEFAULT_MAX_BULK_ENVELOPE_SIZE;
                }
                else
                {
                    return n;
                }
            }
        }


        /// <summary>
        /// The API password, stored protected in the registry when credentials are remembered, and
        /// otherwise held only in memory.
        /// </summary>
        public static string ApiPassword
        {
            get
            {
                if (RememberApiCredentials)
                {
                    string passwd = string.Empty;
                    try
                    {
                        // When credentials are not remembered, the setter stores an empty string.
                        // If the flag is later turned on, this cast throws InvalidCastException,
                        // which is caught and gives an empty password.
                        byte[] encrypted = (byte[])RegistryRoot.GetValue(API_PASSWORD_KEY);
                        if (encrypted != null)
                        {

                            // Reverses the setter's Cryptography.Protect. The bytes are then
                            // decoded as UTF-16 to match the Encoding.Unicode.GetBytes call in the
                            // setter.
                            byte[] decrypted = Cryptography.Unprotect(encrypted);
                            passwd = Encoding.Unicode.GetString(decrypted);
                        }
                    }
                    catch (InvalidCastException)
                    { }
                    catch (ArgumentNullException)
                    { }
                    return passwd;
                }
                else
                {
                    return m_apiPassword;
                }
            }
            set
            {
                m_apiPassword = value;

                if (RememberApiCredentials)
                {
                    // Encoding.Unicode.GetBytes throws ArgumentNullException for null, so the
                    // password must not be null while credentials are remembered.
                    byte[] before = Encoding.Unicode.GetBytes(value);
                    byte[] encrypted = Cryptography.Protect(before);

                    RegistryRoot.SetValue(API_PASSWORD_KEY, encrypted);
                }
                else
                {
                    // Store an empty string to keep the schema consistant
                    RegistryRoot.SetValue(API_PASSWORD_KEY, string.Empty);
                }
            }
        }

        /// <summary>
        /// Controls where the credential properties keep their values. Change it before setting
        /// them, because their setters decide what to write based on its value at that moment.
        /// </summary>
        public static bool RememberApiCredentials
        {
            get {
                string rememberApiCredentials = (string)RegistryRoot.GetValue(REMEMBER_API_CREDENTIALS_KEY, string.Empty);
                bool result = true;
                // TryParse sets result to false on failure. The explicit reassignment is what
                // makes a missing or unparsable value mean true.
                if (!Boolean.TryParse(rememberApiCredentials, out result))
                {
                    result = true;
                }
                return result;
            }
            set { RegistryRoot.SetValue(REMEMBER_API_CREDENTIALS_KEY, value.ToString()); } 
        }

        public static string ApiCredentialsLastError
        {
            // Null when nothing has been stored.
            get { return (string)RegistryRoot.GetValue(API_CREDENTIALS_LAST_ERROR); }
            set { RegistryRoot.SetValue(API_CREDENTIALS_LAST_ERROR, value); }
        }

        public static bool ApiCredentialsValid
        {
            get
            {
                // Only an explicit "false" marks the credentials invalid. A missing value counts
                // as valid.
                string apiCredentialsValid = (string)RegistryRoot.GetValue(API_CREDENTIALS_VALID);

                if (!String.IsNullOrEmpty(apiCredentialsValid) && apiCredentialsValid.ToLower() == "false")
                {
                    return false;
                }

                return true;
            }
            set { RegistryRoot.SetValue(API_CREDENTIALS_VALID, value.ToString().ToLower()); }
        }

        #endregion API Configuration

        #region RecipientsAutoload

        public static string RecipientsAutoloadType
        {
            // These two use inline value names rather than constants. Both read as the text "None"
            // when unset.
            get { return (string)RegistryRoot.GetValue("recipientsAutoloadType", "None"); }
            set { RegistryRoot.SetValue("recipientsAutoloadType", value); }
        }

        public static string RecipientsAutoloadCsvFile
        {
            get { return (string)RegistryRoot.GetValue("recipientsAutoloadCSVFilename", "None"); }
            set { RegistryRoot.SetValue("recipientsAutoloadCSVFilename", value); }
        }

        #endregion RecipientsAutoload

        #region UI customization

        public static string EnvelopeColumns
        {
            // Returned as stored, or empty when unset. The views that consume these strings define
            // their format.
            get { return (string)RegistryRoot.GetValue(ENVELOPE_COLUMNS_KEY, string.Empty); }
            set { RegistryRoot.SetValue(ENVELOPE_COLUMNS_KEY, value); }
        }

        public static string EnvelopeArrangeBy
        {
            get { return (string)RegistryRoot.GetValue(ENVELOPE_ARRANGEBY_KEY, string.Empty); }
            set { RegistryRoot.SetValue(ENVELOPE_ARRANGEBY_KEY, value); }
        }

      
        public static string TemplateColumns
        {
            get { return (string)RegistryRoot.GetValue(TEMPLATE_COLUMNS_KEY, string.Empty); }
            set { RegistryRoot.SetValue(TEMPLATE_COLUMNS_KEY, value); }
        }

        public static string TemplateArrangeBy
        {
            get { return (string)RegistryRoot.GetValue(TEMPLATE_ARRANGEBY_KEY, string.Empty); }
            set { RegistryRoot.SetValue(TEMPLATE_ARRANGEBY_KEY, value); }
        }

    
        public static string ContactColumns
        {
            get { return (string)RegistryRoot.GetValue(CONTACT_COLUMNS_KEY, string.Empty); }
            set { RegistryRoot.SetValue(CONTACT_COLUMNS_KEY, value); }
        }

        public static string ContactArrangeBy
        {
            get { return (string)RegistryRoot.GetValue(CONTACT_ARRANGEBY_KEY, string.Empty); }
            set { RegistryRoot.SetValue(CONTACT_ARRANGEBY_KEY, value); }
        }


        public static string CustomTabColumns
        {
            get { return (string)RegistryRoot.GetValue(CUSTOMTABS_COLUMNS_KEY, string.Empty); }
            set { RegistryRoot.SetValue(CUSTOMTABS_COLUMNS_KEY, value); }
        }

        public static string CustomTabArrangeBy
        {
            get { return (string)RegistryRoot.GetValue(CUSTOMTABS_ARRANGEBY_KEY, string.Empty); }
            set { RegistryRoot.SetValue(CUSTOMTABS_ARRANGEBY_KEY, value); }
        }


        public static string DocuSignFileColumns
        {
            get { return (string)RegistryRoot.GetValue(DOCUSIGNFILES_COLUMNS_KEY, string.Empty); }
            set { RegistryRoot.SetValue(DOCUSIGNFILES_COLUMNS_KEY, value); }
        }

        public static string DocuSignFileArrangeBy
        {
            get { return (string)RegistryRoot.GetValue(DOCUSIGNFILES_ARRANGEBY_KEY, string.Empty); }
            set { RegistryRoot.SetValue(DOCUSIGNFILES_ARRANGEBY_KEY, value); }
        }

        public static DateTime LastEnvelopeProcessed
        {
            get 
            {
                // Starts at DateTime.MinValue so that a failed parse leaves that value.
                DateTime time = DateTime.MinValue;
                // The default is DateTime.MinValue written as text, so TryParse can read it back.
                // An unparsable stored string also gives DateTime.MinValue, because TryParse sets
                // its out value on failure.
                DateTime.TryParse((string)Preferences.RegistryRoot.GetValue(LAST_ENVELOPE_PROCESSED_KEY, DateTime.MinValue.ToString()), out time);
                return time;
            }
            // SetValue stores the DateTime through its ToString in the current culture. A culture
            // change between writing and reading can make the getter fall back to MinValue.
            set { Preferences.RegistryRoot.SetValue(LAST_ENVELOPE_PROCESSED_KEY, value); }
        }

        public static bool PromptAddRecipients
        {
            get
            {
                bool retVal = true;
                // A missing value reads as empty, fails TryParse, and is reset to true, so the
                // prompt shows until "False" is stored.
                if (!Boolean.TryParse((string)RegistryRoot.GetValue(PROMPT_ADDRECIPIENTS,string.Empty), out retVal))
                {
                    retVal = true;
                }
                return retVal;
            }
            set { RegistryRoot.SetValue(PROMPT_ADDRECIPIENTS, value.ToString()); }
        }

        public static string LastDocumentFolder
        {
            get { return (string)RegistryRoot.GetValue(DOCUMENT_LASTFOLDER, string.Empty); }
            set { RegistryRoot.SetValue(DOCUMENT_LASTFOLDER, value); }
        }
        
        public static string LastBulkRecipientFolder
        {
            get { return (string)RegistryRoot.GetValue(BULKRECIPIENT_LASTFOLDER, string.Empty); }
            set { RegistryRoot.SetValue(BULKRECIPIENT_LASTFOLDER, value); }
        }

        #endregion UI customization

        #region Local Settings

        /// <summary>
        /// Application data folder on the local computer - not synced and not backed up.
        /// </summary>
        public static string LocalSettingsFolder
        {
            // Built from the all-users application data folder on each call.
            // VerifyEverythingCreated creates this directory.
            get { return Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), LOCAL_SETTINGS_FOLDER); }
        }

        public static string AutoUpdateConfigPath
        {
            // Both config file paths live in LocalSettingsFolder and differ only in file name.
            get { return Path.Combine(LocalSettingsFolder, AUTO_UPDATE_CONFIG_FILE_PATH); }
        }

        public static string AutoUpdateConfigPathOld
        {
            get { return Path.Combine(LocalSettingsFolder, AUTO_UPDATE_CONFIG_FILE_PATH_OLD); }
        }

        /// <summary>
        /// Holds the version of the updater that last checked for updates.
        /// </summary>
        public static string LastUpdaterVersion
        {
            get { return (string)RegistryRoot.GetValue(LAST_UPDATER_VERSION, "0.0.0.0"); }
            set { RegistryRoot.SetValue(LAST_UPDATER_VERSION, value); }
        }

        #endregion Local Settings

        #region Intelligent Template Recognition
        public static bool IntelligentDocumentRecognition
        {
            get
            {
                bool retVal = true;
                // Unset or unparsable means true, as it does for ActiveTemplateCreation and
                // PageLevelAutoTemplateMatching below.
                if (!Boolean.TryParse((string)RegistryRoot.GetValue(INTELLIGENT_DOCUMENT_RECOGNITION_KEY), out retVal))
                {
                    retVal = true;
                }
                return retVal;
            }
            set { RegistryRoot.SetValue(INTELLIGENT_DOCUMENT_RECOGNITION_KEY, value.ToString()); }
        }

        public static bool ActiveTemplateCreation
        {
            get
            {
                bool retVal = true;
                if (!Boolean.TryParse((string)RegistryRoot.GetValue(ACTIVE_TEMPLATE_CREATION_KEY), out retVal))
                {
                    retVal = true;
                }
                return retVal;
            }
            set { RegistryRoot.SetValue(ACTIVE_TEMPLATE_CREATION_KEY, value.ToString()); }
        }

        public static uint AutomaticTemplateMatchingSensitivity
        {
            get
            {
                // The cast and the conversion are both inside the try. A non-string registry
                // value, non-numeric text or a negative number therefore leaves 80. No upper bound
                // is applied.
                uint retVal = 80; // Default
                try
                {
                    string sensitivity = (string)RegistryRoot.GetValue(AUTOMATIC_TEMPLATE_MATCHING_SENSITIVITY_KEY);
                    if (!string.IsNullOrEmpty(sensitivity))
                    {
                        retVal = Convert.ToUInt32(sensitivity);
                    }
                }
                catch { }

                return retVal;
            }
            // Stored as decimal text, which the getter converts back.
            set { RegistryRoot.SetValue(AUTOMATIC_TEMPLATE_MATCHING_SENSITIVITY_KEY, value.ToString()); }
        }

        public static bool PageLevelAutoTemplateMatching
        {
            get
            {
                bool retVal = true;
                if (!Boolean.TryParse((string)RegistryRoot.GetValue(PAGE_LEVEL_AUTO_TEMPLATE_MATCHING_KEY), out retVal))
                {
                    retVal = true;
                }
                return retVal;
            }
            set { RegistryRoot.SetValue(PAGE_LEVEL_AUTO_TEMPLATE_MATCHING_KEY, value.ToString()); }
        }

        #endregion

        #region Role Sets

        public static bool RoleSetsEnabled
        {
            get
            {
                bool retVal = false;
                // Off unless "True" is stored.
                if (!Boolean.TryParse((string)RegistryRoot.GetValue(ROLE_SETS_ENABLED_KEY), out retVal))
                {
                    retVal = false;
                }
                return retVal;
            }
            set { RegistryRoot.SetValue(ROLE_SETS_ENABLED_KEY, value.ToString()); }
        }

        public static string DefaultRoleSetName
        {
            // Null when no default set has been named. Nothing checks that the name exists in
            // RoleSets.
            get { return RegistryRoot.GetValue(DEFAULT_ROLE_SET_NAME_KEY) as String; }
            set { RegistryRoot.SetValue(DEFAULT_ROLE_SET_NAME_KEY, value); }
        }

        /// <summary>
        /// Role sets, each a named list of role names, loaded from the RoleSets subkey on first
        /// read and cached in roleSets.
        /// </summary>
        public static Dictionary<string, List<string>> RoleSets
        {

            get
            {
                if (roleSets == null)
                {
                    roleSets = new Dictionary<string, List<string>>();
                     
                    // Each subkey under RoleSets is one set, named after the subkey. Its string
                    // values are the roles in that set, and their value names are ignored on read.
                    string[] roleSetListKeyNames = RoleSetsRootKey.GetSubKeyNames();

                    foreach (string roleSetListKeyName in roleSetListKeyNames)
                    {
                        RegistryKey roleSetListKey = GetRoleSetsKey(roleSetListKeyName);

                        List<string> values = new List<string>();

                        string[] valueNames = roleSetListKey.GetValueNames();

                        foreach (string valueName in valueNames)
                        {
                            string value = roleSetListKey.GetValue(valueName) as String;
                            // Values of non-string registry types are skipped.
                            if (value != null)
                            {
                                values.Add(value);
                            }
                        }
                        roleSets[roleSetListKeyName] = values;
                    }
                }

                // The cached dictionary itself is returned. A caller's changes to it show up in
                // later reads but reach the registry only when the dictionary is assigned back
                // through the setter.
                return roleSets;
            }

            set
            {
                // The cache is replaced before the registry is rewritten, so reads see the new
                // sets even if writing fails partway through.
                roleSets = value;

                try
                {
                    // The whole stored tree is removed first, so sets dropped from the dictionary
                    // disappear; the exception for an absent tree is swallowed. The value must not
                    // be null, because the loop below dereferences it after this deletion.
                    RegistryRoot.DeleteSubKeyTree(ROLE_SETS_KEY);
                }
                catch (Exception) { }

                foreach (string key in roleSets.Keys)
                {
                    RegistryKey roleSetKey = GetRoleSetsKey(key);
                    // Roles are numbered from 1 as value names. A set with roles Signer and
                    // Witness is written as 1=Signer and 2=Witness.
                    int i = 1;
                    foreach (string role in roleSets[key])
                    {
                        roleSetKey.SetValue(i.ToString(), role);
                        i++;
                    }
                }
            }
        }

        #endregion Role Sets

        #region Envelope Defaults
        public static bool AddRecipientsToListOfContacts
        {
            get
            {
                // Unset or unparsable means true.
                bool retVal = true;
                if (!Boolean.TryParse((string)RegistryRoot.GetValue(ADD_RECIPIENTS_TO_LIST_OF_CONTACTS), out retVal))
                {
                    retVal = true;
                }
                return retVal;
            }
            set { RegistryRoot.SetValue(ADD_RECIPIENTS_TO_LIST_OF_CONTACTS, value.ToString()); }
        }

        /// <summary>
        /// Legacy flat values, read only by the migration in GetEnvelopeFieldName.
        /// </summary>
        private static string EnvelopeField1Name
        {
            get { return (string)RegistryRoot.GetValue(ENVELOPE_FIELD_1_NAME, string.Empty); }
        }

        private static string EnvelopeField2Name
        {
            get { return (string)RegistryRoot.GetValue(ENVELOPE_FIELD_2_NAME, string.Empty); }
        }

        public static bool E_VaultingForTheAccount
        {
            get
            {
                bool retVal = false;
                // Off unless "True" is stored.
                if (!Boolean.TryParse((string)RegistryRoot.GetValue(E_VAULTING), out retVal))
                {
                    retVal = false;
                }
                return retVal;
            }
            set { RegistryRoot.SetValue(E_VAULTING, value.ToString()); }
        }

        public static VaultingModeCode E_VaultingDefaultForNewEnvelopesAndTemplates
        {
            // Unset reads as None. Stored text that is not a VaultingModeCode member name makes
            // Enum.Parse throw.
            get { return (VaultingModeCode)Enum.Parse(typeof(VaultingModeCode), (string)RegistryRoot.GetValue(E_VAULTING_DEFAULT, VaultingModeCode.None.ToString())); }
            set { RegistryRoot.SetValue(E_VAULTING_DEFAULT, value.ToString()); }
        }
        #endregion Envelope Defaults

        #region Subject-Message Defaults
        public static string DefaultSubject
        {
            // Plain strings with empty defaults and no length check. MaxEmailMessageLength is a
            // separate constant.
            get { return (string)RegistryRoot.GetValue(DEFAULT_SUBJECT, string.Empty); }
            set { RegistryRoot.SetValue(DEFAULT_SUBJECT, value); }
        }

        public static string DefaultMessage
        {
            get { return (string)RegistryRoot.GetValue(DEFAULT_MESSAGE, string.Empty); }
            set { RegistryRoot.SetValue(DEFAULT_MESSAGE, value); }
        }
        #endregion

        #region Check for Updates
        public static bool CheckForUpdates
        {
            get
            {
                // Has no setter in this class. It is true unless the registry holds text that
                // parses as false.
                bool retVal = true;
                if (!Boolean.TryParse((string)RegistryRoot.GetValue(CHECK_FOR_UPDATES_KEY), out retVal))
                {
                    retVal = true;
                }
                return retVal;
            }
        }
        #endregion Check for Updates
        #region Notification Defaults
        /// <summary>
        /// Assembles a Notification from the Notification, Expirations and Reminders subkeys, with
        /// defaults for anything missing. The setter writes the same values back.
        /// </summary>
        public static Notification NotificationDefaults
        {
            get
            {
                // Defaults
                Notification notification = new Notification();
                notification.Reminders = new Reminders();
                notification.Expirations = new Expirations();

                bool useAccountDefaults;
                // When the value is unset, account defaults apply. The expiration and reminder
                // switches below default to off.
                if (!Boolean.TryParse((string)NotificationKey.GetValue(NOTIFICATIONS_USE_ACCOUNT_DEFAULTS_KEY), out useAccountDefaults))
                {
                    useAccountDefaults = true;
                }

                notification.UseAccountDefaults = useAccountDefaults;

                bool expirationEnabled;
                if (!Boolean.TryParse((string)ExpirationsKey.GetValue(EXPIRE_ENABLED_KEY), out expirationEnabled))
                {
                    expirationEnabled = false;
                }

                notification.Expirations.ExpireEnabled = expirationEnabled; 

                int expireAfter;
                // Int32.TryParse sets its out value to 0 on failure, so a missing or non-numeric
                // ExpireAfter becomes "0". The number is turned back into text because these
                // members are strings.
                Int32.TryParse((string)ExpirationsKey.GetValue(EXPIRE_AFTER_KEY), out expireAfter);
                notification.Expirations.ExpireAfter = expireAfter.ToString();

                int expireWarn;
                Int32.TryParse((string)ExpirationsKey.GetValue(EXPIRE_WARN_KEY), out expireWarn);
                notification.Expirations.ExpireWarn = expireWarn.ToString();


                bool reminder;
                if (!Boolean.TryParse((string)RemindersKey.GetValue(REMINDER_ENABLED_KEY), out reminder))
                {
                    reminder = false;
                }

                notification.Reminders.ReminderEnabled = reminder;

                int reminderDelay = 0;
                // Same zero-on-failure parsing as the expiration counts, so an unset delay becomes
                // "0".
                Int32.TryParse((string)RemindersKey.GetValue(REMINDER_DELAY_KEY), out reminderDelay);
                notification.Reminders.ReminderDelay = reminderDelay.ToString();

                int frequency = 0;
                Int32.TryParse((string)RemindersKey.GetValue(REMINDER_FREQUENCY_KEY), out frequency);
                notification.Reminders.ReminderFrequency = frequency.ToString();

                return notification;
            }

            set
            {
                // Switches are written as True/False text. ExpireEnabled is passed as a bool,
                // which SetValue also stores in its text form. value, its Expirations and its
                // Reminders must be non-null, and so must the string counts, because SetValue
                // rejects null.
                NotificationKey.SetValue(NOTIFICATIONS_USE_ACCOUNT_DEFAULTS_KEY, value.UseAccountDefaults.ToString());
                ExpirationsKey.SetValue(EXPIRE_ENABLED_KEY, value.Expirations.ExpireEnabled);
                ExpirationsKey.SetValue(EXPIRE_AFTER_KEY, value.Expirations.ExpireAfter);
                ExpirationsKey.SetValue(EXPIRE_WARN_KEY, value.Expirations.ExpireWarn);
                RemindersKey.SetValue(REMINDER_ENABLED_KEY, value.Reminders.ReminderEnabled.ToString());
                RemindersKey.SetValue(REMINDER_DELAY_KEY, value.Reminders.ReminderDelay);
                RemindersKey.SetValue(REMINDER_FREQUENCY_KEY, value.Reminders.ReminderFrequency);

            }
        }

        public static bool NotificationDefaultsOverrideEnabled
        {
            get
            {
                bool retVal = false;
                // Stored under the Notification subkey, not the root. Off unless "True" is stored.
                if (!Boolean.TryParse((string)NotificationKey.GetValue(NOTIFICATION_DEFAULTS_OVERRIDE_ENABLED_KEY), out retVal))
                {
                    retVal = false;
                }
                return retVal;
            }
            set { NotificationKey.SetValue(NOTIFICATION_DEFAULTS_OVERRIDE_ENABLED_KEY, value.ToString()); }
        }

        #endregion

        #region Proxy Settings
        public static bool WebProxySendDefaultCredentials
        {
            get
            {
                bool retVal = false;
                // Off unless "True" is stored.
                if (!Boolean.TryParse((string)RegistryRoot.GetValue(WEB_PROXY_USE_DEFAULT_CREDENTIALS), out retVal))
                {
                    retVal = false;
                }
                return retVal;
            }
            set { RegistryRoot.SetValue(WEB_PROXY_USE_DEFAULT_CREDENTIALS, value.ToString()); }
        }

        public static ProxySettingTypes WebProxySettingsType
        {
            // Unset reads as Default. Stored text that is not a member name makes Enum.Parse
            // throw.
            get { return (ProxySettingTypes)Enum.Parse(typeof(ProxySettingTypes), (string)RegistryRoot.GetValue(WEB_PROXY_SETTINGS, ProxySettingTypes.Default.ToString())); }
            set { RegistryRoot.SetValue(WEB_PROXY_SETTINGS, value.ToString()); }
        }
        #endregion

        #region Document Visibility
        public static bool CanSetDocumentSignerVisibility
        {
            get
            {
                bool retVal = false;
                // Both visibility switches are off unless "True" is stored.
                if (!Boolean.TryParse((string)RegistryRoot.GetValue(CAN_SET_DOCUMENT_SIGNER_VISIBILITY), out retVal))
                {
                    retVal = false;
                }
                return retVal;
            }
            set { RegistryRoot.SetValue(CAN_SET_DOCUMENT_SIGNER_VISIBILITY, value.ToString()); }
        }
        public static bool AccountForcesSignerVisibility
        {
            get
            {
                bool retVal = false;
                if (!Boolean.TryParse((string)RegistryRoot.GetValue(ACCOUNT_FORCES_SIGNER_VISIBILITY), out retVal))
                {
                    retVal = false;
                }
                return retVal;
            }
            set { RegistryRoot.SetValue(ACCOUNT_FORCES_SIGNER_VISIBILITY, value.ToString()); }
        }
        #endregion

        #region Salesforce API
        public static string SalesforceUsername
        {
            // Stored as plain text regardless of RememberApiCredentials.
            get { return (string)RegistryRoot.GetValue(SALESFORCE_USERNAME, string.Empty); }
            set { RegistryRoot.SetValue(SALESFORCE_USERNAME, value); }
        }

        /// <summary>
        /// Always stored protected, regardless of RememberApiCredentials, and never kept in memory.
        /// </summary>
        public static string SalesforcePassword
        {
            get
            {
                // Any failure while reading, casting or unprotecting yields an empty string.
                string passwd = string.Empty;
                try
                {
                    byte[] encrypted = (byte[])RegistryRoot.GetValue(SALESFORCE_API_PASSWORD);
                    if (encrypted != null)
                    {
                        byte[] decrypted = Cryptography.Unprotect(encrypted);
                        passwd = Encoding.Unicode.GetString(decrypted);
                    }
                }
                catch (Exception)
                { }

                return passwd;
            }
            set
            {
                // Uses the same UTF-16 encoding as ApiPassword, so the getter decodes it the same
                // way. A null value throws in GetBytes.
                byte[] before = Encoding.Unicode.GetBytes(value);
                byte[] encrypted = Cryptography.Protect(before);

                RegistryRoot.SetValue(SALESFORCE_API_PASSWORD, encrypted);
            }
        }

        public static string SalesforceApiHost
        {
            get
            {
                string apiHost = (string)RegistryRoot.GetValue(SALESFORCE_API_HOST_KEY);
                if (String.IsNullOrEmpty(apiHost))
                {
                    // The fallback comes from the application settings, not from a constant in
                    // this class.
                    apiHost = DocuSign.BraroRia.Common.Properties.Settings.Default.DocuSign_BraroRia_Common_SforceService_SforceService;
                }

                return apiHost;
            }
            set { RegistryRoot.SetValue(SALESFORCE_API_HOST_KEY, value); }
        }

        public static bool SalesforceEnabled
        {
            get
            {
                bool retVal = false;
                // Stored under the show-contacts-button value name. Off unless "True" is stored.
                if (!Boolean.TryParse((string)RegistryRoot.GetValue(SALESFORCE_SHOW_CONTACTS_BUTTON), out retVal))
                {
                    retVal = false;
                }
                return retVal;
            }
            set { RegistryRoot.SetValue(SALESFORCE_SHOW_CONTACTS_BUTTON, value.ToString()); }
        }

        public static bool SalesforceAssociateAccounts
        {
            get
            {
                bool retVal = false;
                // Each association switch is independent and is off unless "True" is stored.
                if (!Boolean.TryParse((string)RegistryRoot.GetValue(SALESFORCE_ASSOCIATE_ACCOUNTS), out retVal))
                {
                    retVal = false;
                }
                return retVal;
            }
            set { RegistryRoot.SetValue(SALESFORCE_ASSOCIATE_ACCOUNTS, value.ToString()); }
        }

        public static bool SalesforceAssociateOpportunities
        {
            get
            {
                bool retVal = false;
                if (!Boolean.TryParse((string)RegistryRoot.GetValue(SALESFORCE_ASSOCIATE_OPPORTUNITIES), out retVal))
                {
                    retVal = false;
                }
                return retVal;
            }
            set { RegistryRoot.SetValue(SALESFORCE_ASSOCIATE_OPPORTUNITIES, value.ToString()); }
        }

        public static bool SalesforceAssociateContracts
        {
            get
            {
                bool retVal = false;
                if (!Boolean.TryParse((string)RegistryRoot.GetValue(SALESFORCE_ASSOCIATE_CONTRACTS), out retVal))
                {
                    retVal = false;
                }
                return retVal;
            }
            set { RegistryRoot.SetValue(SALESFORCE_ASSOCIATE_CONTRACTS, value.ToString()); }
        }

        public static bool SalesforceAssociateCases
        {
            get
            {
                bool retVal = false;
                if (!Boolean.TryParse((string)RegistryRoot.GetValue(SALESFORCE_ASSOCIATE_CASES), out retVal))
                {
                    retVal = false;
                }
                return retVal;
            }
            set { RegistryRoot.SetValue(SALESFORCE_ASSOCIATE_CASES, value.ToString()); }
        }

        #endregion Salesforce API

        #region In Person Signing

        public static bool InPersonSigningSupported
        {
            get
            {
                bool retVal = false;
                // Off unless "True" is stored.
                if (!Boolean.TryParse((string)RegistryRoot.GetValue(IN_PERSON_SIGNING_KEY), out retVal))
                {
                    retVal = false;
                }
                return retVal;
            }
            set { RegistryRoot.SetValue(IN_PERSON_SIGNING_KEY, value.ToString()); }
        }

        #endregion

        #region Enable Attachments
        public static bool EnableSignerAttachments
        {
            get
            {
                bool retVal = false;
                // Off unless "True" is stored.
                if (!Boolean.TryParse((string)RegistryRoot.GetValue(ENABLE_SIGNER_ATTACHMENTS), out retVal))
                {
                    retVal = false;
                }
                return retVal;
            }
            set { RegistryRoot.SetValue(ENABLE_SIGNER_ATTACHMENTS, value.ToString()); }
        }
        #endregion

        #region EnableWetSign
        public static bool EnableWetSign
        {
            get
            {
                bool retVal = false;
                // EnableWetSign and EnableWetSignOverride are separate values, read and written
                // independently.
                if (!Boolean.TryParse((string)RegistryRoot.GetValue(ENABLE_WET_SIGN), out retVal))
                {
                    retVal = false;
                }
                return retVal;
            }
            set { RegistryRoot.SetValue(ENABLE_WET_SIGN, value.ToString()); }
        }

        public static bool EnableWetSignOverride
        {
            get
            {
                bool retVal = false;
                if (!Boolean.TryParse((string)RegistryRoot.GetValue(ENABLE_WET_SIGN_OVERRIDE), out retVal))
                {
                    retVal = false;
                }
                return retVal;
            }
            set { RegistryRoot.SetValue(ENABLE_WET_SIGN_OVERRIDE, value.ToString()); }
        }
        #endregion

        public static ServerSideTemplatesPermissionType ServerSideTemplatesPermission
        {
            // Unset reads as TemplateNone. Stored text that is not a member name makes Enum.Parse
            // throw.
            get { return (ServerSideTemplatesPermissionType)Enum.Parse(typeof(ServerSideTemplatesPermissionType), (string)RegistryRoot.GetValue(SERVER_SIDE_TEMPLATES_PERMISSION, ServerSideTemplatesPermissionType.TemplateNone.ToString())); }
            set { RegistryRoot.SetValue(SERVER_SIDE_TEMPLATES_PERMISSION, value.ToString()); }
        }

        public static bool CollapseTemplateRecipients
        {
            get
            {
                bool retVal = false;
                // TryParse resets retVal to false on failure, so the fallback assignment is what
                // makes an unset or unparsable value mean true. Only a stored "False" turns
                // collapsing off.
                if (!Boolean.TryParse((string)RegistryRoot.GetValue(COLLAPSE_TEMPLATE_RECIPIENTS, string.Empty), out retVal))
                {
                    retVal = true; //by Empty default, its true
                }
                return retVal;
            }
            set { RegistryRoot.SetValue(COLLAPSE_TEMPLATE_RECIPIENTS, value.ToString()); }
        }

        /// <summary>
        /// The maximum characters allowed in the email message.
        /// </summary>
        public static int MaxEmailMessageLength
        {
            // A fixed limit that is not read from the registry.
            get { return 7000; }
        }		
		
		/// <summary>
		/// Each form field library path is its own value name under the Form Fields subkey. Unset
		/// paths read as expanded.
		/// </summary>
		public static bool IsFormFieldLibraryCollapsed(string path)
        {
            bool retVal = false;
            if (!Boolean.TryParse((string)CustomFormFieldsKey.GetValue(path, string.Empty), out retVal))
            {
                retVal = false; //by Empty default, its false
            }
            return retVal;
        }

        public static void SetFormFieldLibraryCollapsed(string path, bool collapsed)
        {
            // Stored as True/False text under the path's value name, which the getter parses back.
            CustomFormFieldsKey.SetValue(path, collapsed.ToString());
        }

        #region Server Locations Sets

        public static string DefaultServerLocationsSetName
        {
            // Falls back to the name of the built-in production set, which ServerLocationSets
            // always contains.
            get { return RegistryRoot.GetValue(DEFAULT_SERVER_LOCATIONS_SET_NAME_KEY, "Production (Default)") as String; }
            set { RegistryRoot.SetValue(DEFAULT_SERVER_LOCATIONS_SET_NAME_KEY, value); }
        }

        /// <summary>
        /// Named server location sets, loaded once from the ServerLocationSets subkey, with the
        /// production set always present.
        /// </summary>
        public static Dictionary<string, ServerLocationsSet> ServerLocationSets
        {

            get
            {
                if (serverLocationSets == null)
                {
                    serverLocationSets = new Dictionary<string, ServerLocationsSet>();
                     
                    string[] serverLocationsSetNames = ServerLocationSetsRootKey.GetSubKeyNames();

                    foreach (string serverLocationsSetName in serverLocationsSetNames)
                    {
                        // Each set has two URLs and two verified flags. A missing or unparsable
                        // flag leaves the field false, because TryParse writes directly into it.
                        RegistryKey serverLocationsSetKey = GetServerLocationSetsKey(serverLocationsSetName);

                        ServerLocationsSet serverLocationSet = new ServerLocationsSet();
                        
                        serverLocationSet.DocuSignApiUrl = serverLocationsSetKey.GetValue(API_HOST_KEY) as String;
                        bool.TryParse(serverLocationsSetKey.GetValue(API_HOST_VERIFIED_KEY) as String, out serverLocationSet.DocuSignApiUrlVerified);
                        serverLocationSet.SalesforceApiUrl = serverLocationsSetKey.GetValue(SALESFORCE_API_HOST_KEY) as String;
                        bool.TryParse(serverLocationsSetKey.GetValue(SALESFORCE_API_HOST_VERIFIED_KEY) as String, out serverLocationSet.SalesforceApiUrlVerified);
                        
                        serverLocationSets[serverLocationsSetName] = serverLocationSet;
                    }
                }

                // Make sure the Production entry is in there.  
                // Its always there, even if it is deleted
                if (!serverLocationSets.ContainsKey("Production (Default)"))
                {
                    // The production check runs on every read, not only when loading. Removing the
                    // production entry from the returned dictionary is undone on the next access,
                    // and it overwrites nothing when the entry exists.
                    ServerLocationsSet serverLocationSet = new ServerLocationsSet();
                    serverLocationSet.DocuSignApiUrl = PRODUCTION_API_HOST;
                    serverLocationSet.DocuSignApiUrlVerified = true;
                    serverLocationSet.SalesforceApiUrl = PRODUCTION_SALESFORCE_API_HOST;
                    serverLocationSet.SalesforceApiUrlVerified = true;
                    serverLocationSets["Production (Default)"] = serverLocationSet;
                }

                return serverLocationSets;
            }

            set
            {
                // The cache is replaced first; the stored tree is then deleted and rebuilt from
                // the new dictionary. The value must not be null, because the loop dereferences
                // it.
                serverLocationSets = value;

                try
                {
                    RegistryRoot.DeleteSubKeyTree(SERVER_LOCATIONS_SETS_KEY);
                }
                catch (Exception) { }

                foreach (string key in serverLocationSets.Keys)
                {
                    // Don't save the default, its always there
                    if (!key.Equals("Production (Default)"))
                    {

                        // The production entry is skipped, so any edits to it are kept only in the
                        // cache for this process.
                        ServerLocationsSet set = serverLocationSets[key];

                        RegistryKey serverLocationSetKey = GetServerLocationSetsKey(key);

                        // The URLs must be non-null, because SetValue rejects null. The verified
                        // flags are bools stored as True/False text, which the getter's
                        // bool.TryParse reads back.
                        serverLocationSetKey.SetValue(API_HOST_KEY, set.DocuSignApiUrl);
                        serverLocationSetKey.SetValue(API_HOST_VERIFIED_KEY, set.DocuSignApiUrlVerified);
                        serverLocationSetKey.SetValue(SALESFORCE_API_HOST_KEY, set.SalesforceApiUrl);
                        serverLocationSetKey.SetValue(SALESFORCE_API_HOST_VERIFIED_KEY, set.SalesforceApiUrlVerified);
                    }
                }
            }
        }

        #endregion Server Locations Sets
    }
}
