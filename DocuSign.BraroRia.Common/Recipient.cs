/*
 * Wraps the web service's recipient object with editing rules, and groups and merges recipients
 * across an envelope and its templates. Each property setter normalizes its input and writes it to
 * the wrapped API object or to a local field. It then reports the change to the parent file
 * through SetDirty unless dirty events are suppressed, so batch updates such as Clone and
 * CombineRecipients switch events off first and back on at the end. GetGroupedandSortedRecipients
 * merges matching recipients that share a role and buckets them by the Key string;
 * RecipientsMergedByRole, GetRecipientGroup, GetTempMergedRecipient and GetRecipientById each
 * rebuild that grouping before picking or combining groups. Static helpers assign default role
 * names, check e-mail syntax and ask the service which names it knows for an address, and nested
 * classes hold name and e-mail rows with their own ordering and equality rules.
 */
using System;
using System.Collections.Generic;
using DocuSignAPI=DocuSign.BraroRia.Common.DocuSignApi;
using DocuSign.BraroRia.Common.Properties;
using System.Globalization;
using System.Security.Cryptography;


namespace DocuSign.BraroRia.Common
{		
	/// <summary>
	/// Holds one recipient of a parent file. Most values live in the wrapped API object; the lock
	/// flags, the template ID check, bulk state and the dirty-event switch live only in this
	/// instance.
	/// </summary>
	public class Recipient
	{
		/// <summary>
		/// Receives SetDirty notifications; when it is null, changes raise no event.
		/// </summary>
		private DocuSignFile m_parent;
		/// <summary>
		/// Backing API object; the third constructor replaces this default instance with the one it
		/// is given.
		/// </summary>
		private DocuSignAPI.Recipient m_recipient = new DocuSign.BraroRia.Common.DocuSignApi.Recipient();
		private Guid m_id = Guid.Empty;
		private bool m_lockedUserName = false;
		private bool m_lockedEmail = false;
		private bool m_lockedAccessCode = false;
        /// <summary>
        /// Template-level ID check, kept apart from the API object's RequireIDLookup; Clone copies
        /// it and CombineRecipients ORs it across members.
        /// </summary>
        private bool m_templateRequiredIDCheck = false;
		private TabCollection m_tabs;
		private bool m_bulkRecipient = false;
		/// <summary>
		/// Zero-based; BulkRecipientNumber exposes it plus one, so index 0 is bulk recipient 1.
		/// </summary>
		private int m_bulkRecipientIndex = 0;
		/// <summary>
		/// Starts false so setters called during construction raise no dirty events; the first two
		/// constructors switch it on only at their end.
		/// </summary>
		private bool m_generatesDirtyEvents = false;
		private bool m_isInsertedDuringTabReassignment = false;
		private bool m_saveUsernameAndEmailInTemplates = true;

		#region static methods
		/// <summary>
		/// Culture-invariant and case-insensitive, so names differing only in case compare as 0;
		/// NameComparer and OneNameEmail.CompareTo rely on it.
		/// </summary>
		public static int CompareName(string x, string y)
		{
			return StringComparer.InvariantCultureIgnoreCase.Compare(x, y);
		}

		#endregion

		#region constructors

		/// <summary>
		/// Events stay off while the defaults go in, so creating a recipient does not mark its
		/// parent dirty. The Specified flags are set so the matching routing and template values
		/// count as present on the API object.
		/// </summary>
		public Recipient(DocuSignFile parent)
		{
			this.m_parent = parent;
			this.m_generatesDirtyEvents = false;
			this.Id = System.Guid.NewGuid();
			m_tabs = new TabCollection(this);
			this.m_recipient.RoutingOrder = 1;
			this.m_recipient.RoutingOrderSpecified = true;
			this.m_recipient.Note = string.Empty;
			this.m_recipient.RoleName = string.Empty;
			this.Name = string.Empty;
			this.Email = string.Empty;
			this.SignerName =string.Empty;
			this.m_generatesDirtyEvents = true;
			this.m_recipient.TemplateAccessCodeRequiredSpecified = true;
			this.m_recipient.TemplateRequiredSpecified = true;
			this.m_recipient.TemplateLockedSpecified = true;
		}

		/// <summary>
		/// The setters here run while m_generatesDirtyEvents still holds its false initializer, so
		/// construction raises no event; events are enabled only at the end. Clone builds on this
		/// overload.
		/// </summary>
		public Recipient(DocuSignFile parent, Guid id, string name, DocuSignAPI.RecipientTypeCode recipientType)
		{
			this.m_parent = parent;
			this.Id = id;
			this.Name = name;
			this.Email = String.Empty;
			this.SignerName = String.Empty;
			this.RecipientType = recipientType;
			m_tabs = new TabCollection(this);
			this.m_recipient.RoutingOrder = 1;
			this.m_recipient.RoutingOrderSpecified = true;
			this.m_recipient.Note = String.Empty;
			this.m_recipient.RoleName = String.Empty;
			this.m_generatesDirtyEvents = true;
			this.m_recipient.TemplateAccessCodeRequiredSpecified = true;
			this.m_recipient.TemplateRequiredSpecified = true;
			this.m_recipient.TemplateLockedSpecified = true;
		}
		
		/// <summary>
		/// Adopts the given API object in place of the default one and turns its null strings into
		/// empty ones, so the getters and the string comparisons elsewhere see empty rather than
		/// null. This constructor never switches dirty events on, so the recipient stays silent
		/// until SuppressDirtyEvents is set to false.
		/// </summary>
		public Recipient(DocuSignFile parent, DocuSignAPI.Recipient webRecipient)
		{
			this.m_parent = parent;
			this.m_recipient = webRecipient;
			this.Id = System.Guid.NewGuid();
			this.m_tabs = new TabCollection(this);
			if (webRecipient.RoleName == null)
			{
				this.m_recipient.RoleName = string.Empty;
			}
			if (webRecipient.UserName == null)
			{
				this.m_recipient.UserName = string.Empty;
			}
			if (webRecipient.Email == null)
			{
				this.m_recipient.Email = string.Empty;
			}
			if (webRecipient.SignerName == null)
			{
				this.m_recipient.SignerName = string.Empty;
			}
			m_recipient.TemplateAccessCodeRequiredSpecified = true;
			m_recipient.TemplateRequiredSpecified = true;
			m_recipient.TemplateLockedSpecified = true;
			m_recipient.RoutingOrderSpecified = true;
		}

		#endregion

		#region properties
		public DocuSignFile Parent
		{
			get
			{
				return m_parent;
			}
			set
			{
				m_parent = value;
			}
		}

		/// <summary>
		/// Returns the backing object itself; writes made through it skip the trimming and dirty
		/// tracking of the properties here.
		/// </summary>
		public DocuSignAPI.Recipient WebRecipient
		{
			get
			{
				return m_recipient;
			}
		}

	
		public TabCollection Tabs
		{
			get
			{
				return m_tabs;
			}
			// Replaces the collection without comparing, so it reports dirty on every assignment
			// while events are on.
			set
			{
				m_tabs = value;
				SetDirty();
			}
		}

		public Guid Id
		{
			get
			{
				return m_id;
			}
			set
			{
				if (m_id != value)
				{
					m_id = value;
					SetDirty();
				}
			}
		}

		/// <summary>
		/// Mirrors the API object's string ID as a number: "7" gives 7, while a null or non-numeric
		/// ID such as "abc" gives -1.
		/// </summary>
		public int SequentialId
		{
			get
			{
				int sequentialId;
				if (!int.TryParse(m_recipient.ID, out sequentialId))
				{
					return -1;
				}
				return sequentialId;
			}
			// Stores the decimal text, so 7 becomes "7", and marks dirty only when that text
			// changes.
			set
			{
				string v = value.ToString();
				if (m_recipient.ID != v)
				{
					m_recipient.ID = v;
					SetDirty();
				}
			}
		}

		public string Name
		{
			get
			{
				return m_recipient.UserName;
			}
			// Null becomes empty and surrounding spaces are trimmed, so "  Lee " is stored as
			// "Lee". Email, SignerName, AccessCode, RoleName and Note follow the same rule, and
			// each marks dirty only on a real change.
			set
			{
				string v = (value==null?string.Empty:value.Trim() );
				if (m_recipient.UserName != v)
				{
					m_recipient.UserName = v;
					SetDirty();
				}
			}
		}

		public string Email
		{
			get
			{
				return m_recipient.Email;
			}
			set
			{
				string v = (value == null ? string.Empty : value.Trim());
				if (m_recipient.Email != v)
				{
					m_recipient.Email = v;
					SetDirty();
				}
			}
		}

		public string SignerName
		{
			get
			{
				return m_recipient.SignerName;
			}
			set
			{
				string v = (value == null ? string.Empty : value.Trim());
				if (m_recipient.SignerName != v)
				{
					m_recipient.SignerName = v;
					SetDirty();
				}
			}
		}
		

		public string AccessCode
		{
			get
			{
				return m_recipient.AccessCode;
			}
			set
			{
				string v = (value == null ? string.Empty : value.Trim());
				if (m_recipient.AccessCode != v)
				{
					m_recipient.AccessCode = v;
					SetDirty();
				}
			}
		}
		/// <summary>
		/// Backed by the API object's template access-code flag, not by AccessCode itself.
		/// </summary>
		public bool RequireAccessCode
		{
			get
			{
				return m_recipient.TemplateAccessCodeRequired;
			}
			set
			{
				if (m_recipient.TemplateAccessCodeRequired != value)
				{
					m_recipient.TemplateAccessCodeRequired = value;
					SetDirty();
				}
			}
		}
		public bool RequireIdLookup
		{
			get
			{
				return m_recipient.RequireIDLookup;
			}
			set
			{
				if (m_recipient.RequireIDLookup != value)
				{
					m_recipient.RequireIDLookup = value;
					SetDirty();
				}
			}
        }
        /// <summary>
        /// This signer specifies at the template level if the ID Lookup is required, This is differnt from the requireIdLookup field
        /// </summary>
        public bool TemplateRequiresIdLookup
        {
            get
            {
                return m_templateRequiredIDCheck;
            }
            set
            {
                if (m_templateRequiredIDCheck != value)
                {
                    m_templateRequiredIDCheck = value;
                    SetDirty();
                }
            }
        }
		/// <summary>
		/// Backed by the API object's template flags; these and the lock flags are ORed together
		/// when recipients are combined.
		/// </summary>
		public bool Required
		{
			get
			{
				return m_recipient.TemplateRequired;
			}
			set
			{
				if (m_recipient.TemplateRequired != value)
				{
					m_recipient.TemplateRequired = value;
					SetDirty();
				}
			}
		}

		public bool Locked
		{
			get
			{
				return m_recipient.TemplateLocked;
			}
			set
			{
				if (m_recipient.TemplateLocked != value)
				{
					m_recipient.TemplateLocked = value;
					SetDirty();
				}
			}
		}

		/// <summary>
		/// Local flag only. Unlike most setters it marks dirty even when the value is unchanged, as
		/// LockedEmail and LockedAccessCode also do.
		/// </summary>
		public bool LockedUserName
		{
			get
			{
				return m_lockedUserName;
			}
			set
			{
				m_lockedUserName = value;
				SetDirty();
			}
		}

		public bool LockedEmail
		{
			get
			{
				return m_lockedEmail;
			}
			set
			{
				m_lockedEmail = value;
				SetDirty();
			}
		}

		public bool LockedAccessCode
		{
			get
			{
				return m_lockedAccessCode;
			}
			set
			{
				m_lockedAccessCode = value;
				SetDirty();
			}
		}

		/// <summary>
		/// For a bulk recipient, the getter rewrites the stored role name to the bulk format for
		/// the current number before returning it. Reading the role can therefore change the API
		/// object.
		/// </summary>
		public string RoleName
		{
			get
			{
				if (BulkRecipient)
				{
					m_recipient.RoleName = GetBulkRecipientRoleName(BulkRecipientNumber);
				}
				return m_recipient.RoleName;
			}
			set
			{
				string v = (value == null ? string.Empty : value.Trim());
				if (m_recipient.RoleName != v)
				{
					m_recipient.RoleName = v;
					SetDirty();
				}
			}
		}

		/// <summary>
		/// Turning bulk on replaces the role name with the formatted bulk name. Turning it off
		/// removes every "Bulk" from a role name that starts with it, and the RoleName setter trims
		/// the rest, so "Bulk X" becomes "X".
		/// </summary>
		public bool BulkRecipient
		{
			get
			{
				return m_bulkRecipient;
			}
			set
			{
				if (m_bulkRecipient != value)
				{
					// Updated before the role name is touched, so the RoleName reads below already
					// follow the new state.
					m_bulkRecipient = value;
					if (m_bulkRecipient)
					{
						RoleName = GetBulkRecipientRoleName(BulkRecipientNumber);
					}
					else
					{
                        if (!string.IsNullOrEmpty(RoleName) && RoleName.StartsWith("Bulk"))
						{
							RoleName = RoleName.Replace("Bulk", "");
						}
					}
					SetDirty();
				}
			}
		}

		/// <summary>
		/// Fills the number into the BulkFile_BulkRecipients resource format, which DisplayName,
		/// BulkRecipientIndex and the role-name helpers also use.
		/// </summary>
		public static string GetBulkRecipientRoleName(int bulkRecipientNumber)
		{
			return string.Format(Resources.BulkFile_BulkRecipients, bulkRecipientNumber);
		}

		/// <summary>
		/// Reverses GetBulkRecipientRoleName. The prefix is the resource text up to the character
		/// before its first '{'. If the role name starts with that prefix and the rest parses to a
		/// number above zero, the recipient becomes bulk with that number; otherwise nothing
		/// changes. int.TryParse accepts surrounding whitespace in the rest.
		/// </summary>
		public void SetBulkRecipientNumberFromRoleName()
		{
			string roleNameStart = Resources.BulkFile_BulkRecipients.Substring(0, Resources.BulkFile_BulkRecipients.IndexOf('{') - 1);
			int bulkNum;
			if (RoleName.StartsWith(roleNameStart) && int.TryParse(RoleName.Substring(roleNameStart.Length), out bulkNum) && bulkNum > 0)
			{
				BulkRecipient = true;
				BulkRecipientNumber = bulkNum;
			}
		}
		public int BulkRecipientIndex
		{
			get
			{
				return m_bulkRecipientIndex;
			}
			set
			{
				// A changed index always rewrites the role name to the bulk format for index plus
				// one, whether or not BulkRecipient is set.
				if (m_bulkRecipientIndex != value)
				{
					m_bulkRecipientIndex = value;
					RoleName = string.Format(Resources.BulkFile_BulkRecipients, BulkRecipientNumber);
					SetDirty();
				}
			}
		}

		/// <summary>
		/// One-based view of the index: setting 3 stores index 2.
		/// </summary>
		public int BulkRecipientNumber
		{
			get
			{
				return m_bulkRecipientIndex + 1;
			}
			set
			{
				BulkRecipientIndex = value - 1;
			}
		}
		public ushort RoutingOrder
		{
			get
			{
				return m_recipient.RoutingOrder;
			}
			set
			{
				// Zero is ignored, so the order keeps its previous value, which is 1 after the
				// first two constructors.
				if (value == 0)
				{
					return;
				}
				if (m_recipient.RoutingOrder != value)
				{
					m_recipient.RoutingOrder = value;
					SetDirty();
				}
			}
		}

		public DocuSignAPI.RecipientTypeCode RecipientType
		{
			get
			{
				return m_recipient.Type;
			}
			set
			{
				if (m_recipient.Type != value)
				{
					m_recipient.Type = value;
					SetDirty();
				}
			}
		}

		/// <summary>
		/// This is the name that appears in the UI
		/// </summary>
		public string DisplayName
		{
			// Priority: the bulk name first; then the role name when Name is empty; then
			// SignerName for in-person signers and Name for every other type.
			get
			{
				if (BulkRecipient)
				{
					return string.Format(Resources.BulkFile_BulkRecipients, BulkRecipientNumber);
				}
				//After envelope import, name will be empty for un-named recipients
				if (string.IsNullOrEmpty(this.Name))
				{
					return this.RoleName;
				}
				if (this.RecipientType != DocuSignAPI.RecipientTypeCode.InPersonSigner)
				{
					return this.Name;
				}
				else
				{
					return this.SignerName;
				}
			}
		}

		/// <summary>
		/// Prefixes the routing order in parentheses, e.g. order 2 and display name Lee give "(2)
		/// Lee".
		/// </summary>
		public string DisplayNameWithRoutingOrder
		{
			get
			{
				return string.Format("({0}) {1}", this.RoutingOrder, this.DisplayName);
			}
		}

		public string Note
		{
			get
			{
				return m_recipient.Note;
			}
			set
			{
				string v =( value == null?string.Empty:value.Trim() );
				if (m_recipient.Note != v)
				{
					m_recipient.Note = v;
					SetDirty();
				}
			}
		}

		/// <summary>
		/// Single path for change notification: nothing is reported without a parent or while
		/// events are suppressed.
		/// </summary>
		private void SetDirty()
		{
			if (this.m_parent != null && m_generatesDirtyEvents)
			{
				m_parent.SetDirty(this);
			}
		}

		/// <summary>
		/// Inverted view of m_generatesDirtyEvents; callers set it true before batch updates and
		/// false afterwards.
		/// </summary>
		public bool SuppressDirtyEvents
		{
			get
			{
				return !m_generatesDirtyEvents;
			}
			set
			{
				m_generatesDirtyEvents = !value;
			}
		}

		/// <summary>
		/// Plain flag; unlike the other setters it does not notify the parent, and neither does
		/// SaveUsernameAndEmailInTemplates, which defaults to true.
		/// </summary>
		public bool IsInsertedDuringTabReassignment
		{
			get
			{
				return this.m_isInsertedDuringTabReassignment;
			}
			set
			{
				m_isInsertedDuringTabReassignment = value;
			}
		}
		public bool SaveUsernameAndEmailInTemplates
		{
			get
			{
				return m_saveUsernameAndEmailInTemplates;
			}
			set
			{
				m_saveUsernameAndEmailInTemplates = value;
			}
		}
		/// <summary>
		/// The e-mail must match ignoring case, but the user name must match exactly, so a name
		/// differing only in case is not treated as the sender.
		/// </summary>
		public bool IsSenderAccount
		{
			get
			{
				return Preferences.UserEmail.Equals(Email, StringComparison.InvariantCultureIgnoreCase) &&
					Preferences.Username.Equals(Name, StringComparison.InvariantCulture );
			}
		}


		#endregion


		#region public methods


		
		

		/// <summary>
		/// Counts tabs by label, falling back to the tab name and then the tab type when it is
		/// blank. The counts are listed in the SortedList's key order, so labels Sign, Sign, Date
		/// give "Date (1), Sign (2)". No tabs give an empty string.
		/// </summary>
		public string GetTabsSummary()
		{
			SortedList<string, int> tabsDictionary = new SortedList<string, int>();
			foreach (Tab t in Tabs)
			{
				string l = t.Label;
				if(string.IsNullOrEmpty(l))
				{
					l = t.Name;
				}
				if(string.IsNullOrEmpty(l))
				{
					l = t.TabType.ToString();
				}
				if(tabsDictionary.ContainsKey(l))
				{
					tabsDictionary[l]++;
				}
				else
				{
					tabsDictionary.Add(l,1);
				}
			}
			string retStr = string.Empty;
			for (int i = 0; i < tabsDictionary.Count; i++)
			{
				retStr += tabsDictionary.Keys[i] + " (" + tabsDictionary.Values[i].ToString() + "), ";
			}
			if(!string.IsNullOrEmpty(retStr) )
			{
				// Drops the separator left after the last entry.
				retStr = retStr.TrimEnd(',',' ');
			}
			return retStr;

		}

		/// <summary>
		/// Null or empty input is rejected before the pattern runs. The trimmed text must have a
		/// local part of dot-separated runs without spaces or special characters, or a quoted
		/// string. After the @ it needs either a bracketed four-number address or dot-separated
		/// labels ending in two or more letters.
		/// </summary>
		public static bool IsValidEmail(string inputEmail)
		{
			if(string.IsNullOrEmpty(inputEmail))
			{
				return false;
			}
			inputEmail = (inputEmail == null) ? "" : inputEmail.Trim();
			string strRegex = @"^((([^<>()[\]\\.,;:\s@\""]+(\.[^<>()[\]\\.,;:\s@\""]+)*)|(\"".+\""))@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\])|(([a-zA-Z\-0-9]+\.)+[a-zA-Z]{2,})))$"; 
			System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(strRegex);
			if (re.IsMatch(inputEmail))
			{
				return (true);
			}
			else
			{
                return (false);
			}
		}

		/// <summary>
		/// Trims the e-mail first, so a null e-mail throws there; the proxy is disposed when the
		/// call returns.
		/// </summary>
		public static DocuSignAPI.RecipientList GetRecipientList(string userId, string password, string accountId, string recipientEmail)
		{
			recipientEmail = recipientEmail.Trim();
			using (DocuSignAPI.APIServiceWse apiProxy = ApiProxy.CreateApiProxy(userId, password, accountId))
			{
				return apiProxy.GetRecipientList(accountId, recipientEmail);
			}
		}

		/// <summary>
		/// Result codes returned by DoesRecipientExist.
		/// </summary>
		public enum LookupResult
		{
			NoMatch = 0,
			Match = 1,
			WrongName = 2,
			BadAPICredentials = 3
		}

		/// <summary>
		/// A null list is read as failed credentials, and a list with no name array as no match. A
		/// non-empty name array gives WrongName unless one name equals the given name ignoring case
		/// under the current culture, which returns Match; an empty array stays NoMatch.
		/// </summary>
		public static LookupResult DoesRecipientExist(string userId, string password, string accountId, OneNameEmail oneNameEmail)
		{
			LookupResult result = LookupResult.NoMatch;
			DocuSignAPI.RecipientList recipientList = GetRecipientList(userId, password,accountId, oneNameEmail.Email);
			if (recipientList == null)
			{
				result = LookupResult.BadAPICredentials;
				return result;
			}
			if (recipientList.RecipientName == null)
			{
				result = LookupResult.NoMatch;
				return result;
			}
			if (recipientList.RecipientName.Length > 0)
			{
				result = LookupResult.WrongName;
			}
			foreach (string name in recipientList.RecipientName)
			{
				if (StringComparer.CurrentCultureIgnoreCase.Compare(name, oneNameEmail.Name) == 0)
				{
					return LookupResult.Match;
				}
			}
			return result;
		}

		

		/// <summary>
		/// Delegate type with the same signature as GetDefaultRoleNames.
		/// </summary>
		public delegate List<string> GetRoleNames(List<Recipient> recipients);

		/// <summary>
		/// Returns one name per recipient, in order, without changing any recipient. Bulk
		/// recipients get the bulk format and named recipients keep their role. The rest get a
		/// numbered default whose counter advances only for them, so [named X, unnamed, unnamed]
		/// gives X, default 1, default 2.
		/// </summary>
		public static System.Collections.Generic.List<string> GetDefaultRoleNames(System.Collections.Generic.List<Recipient> recipients)
		{			
			List<string> result = new System.Collections.Generic.List<string>();
			int i = 1;
			foreach(Recipient r in recipients)
			{
				string roleName = string.Empty;
				if (r.BulkRecipient)
				{
					roleName = string.Format(Resources.BulkFile_BulkRecipients, r.BulkRecipientNumber);
				}
                else if (!string.IsNullOrEmpty(r.RoleName))
				{
					roleName = r.RoleName;
				}
				else 
				{
					roleName = string.Format(Resources.Default_RoleName, i++);
				}
				result.Add(roleName);
			}
			return result;
		}

		/// <summary>
		/// Blanks each role name; bulk recipients still report the bulk name because the RoleName
		/// getter rebuilds it.
		/// </summary>
		public static void ClearRoleNames(RecipientCollection recipients)
		{
			foreach(Recipient r in recipients)
			{
				r.RoleName = string.Empty;
			}
		}



		/// <summary>
		/// Two passes: the first finds the highest number already used after each type's prefix,
		/// and the second numbers blank roles from one above it. Signer numbering never starts
		/// below startSignerNumber, e.g. start 0 with Signer 3 and one blank signer gives the blank
		/// one Signer 4. Bulk recipients get their bulk name, types outside the four listed keep a
		/// blank role, and the result is always true.
		/// </summary>
		public static bool AssignDefaultRoleNames(RecipientCollection recipients, int startSignerNumber)
		{
			int signerNum = startSignerNumber;
			string signer = "Signer";
			int agentNum = 0;
			string agent = "In Person Signer";
			int cdNum = 0;
			string cd = "CD";
			int ccNum = 0;
			string cc = "CC";
			int bulkNum = 0;  // Don't write *to* these num's just to determine count
			

			//Count existing roles
			foreach (Recipient r in recipients)
			{
				// Bulk recipients are left out of the count because their names follow the bulk
				// format, not these prefixes.
				if (r.BulkRecipient)
				{
					bulkNum++;
					continue;
				}
                if (string.IsNullOrEmpty(r.RoleName))
				{
					continue;
				}
				switch (r.RecipientType)
				{
					case DocuSignAPI.RecipientTypeCode.Signer:
						signerNum = getRoleNumberFromRoleName(r.RoleName,  signer,  signerNum);
						break;
					case DocuSignAPI.RecipientTypeCode.InPersonSigner:
						agentNum = getRoleNumberFromRoleName(r.RoleName,  agent,  agentNum);
						break;
					case DocuSignAPI.RecipientTypeCode.CertifiedDelivery:
						cdNum = getRoleNumberFromRoleName(r.RoleName,  cd,  cdNum);
						break;
					case DocuSignAPI.RecipientTypeCode.CarbonCopy:
						ccNum = getRoleNumberFromRoleName(r.RoleName,  cc,  ccNum);
						break;
				}
			}
			// Moves each counter from the highest used number to the first free one; with no
			// existing roles, counting starts at 1.
			signerNum++;
			agentNum++;
			cdNum++;
			ccNum++;


			//Set roles with empty names
			foreach(Recipient r in recipients)
			{
				if (r.BulkRecipient)
				{
					r.RoleName = string.Format(Resources.BulkFile_BulkRecipients, r.BulkRecipientNumber);
					continue;
				}
				if(!string.IsNullOrEmpty(r.RoleName))
				{
					continue;
				}
				switch (r.RecipientType)
				{
					case DocuSignAPI.RecipientTypeCode.Signer:
						r.RoleName = string.Format("{0} {1}",signer, signerNum++);
						break;
					case DocuSignAPI.RecipientTypeCode.InPersonSigner:
						r.RoleName = string.Format("{0} {1}",agent, agentNum++);
						break;
					case DocuSignAPI.RecipientTypeCode.CertifiedDelivery:
						r.RoleName = string.Format("{0} {1}",cd, cdNum++);
						break;
					case DocuSignAPI.RecipientTypeCode.CarbonCopy:
						r.RoleName = string.Format("{0} {1}",cc, ccNum++);
						break;
				}
			}
			return true;
		}

		/// <summary>
		/// Returns the larger of currentRoleNumber and the number after the prefix. int.Parse
		/// accepts the leading space, so "Signer 3" yields 3; text such as "Signer A" fails to
		/// parse, the exception is swallowed and the current number is kept.
		/// </summary>
		private static int getRoleNumberFromRoleName(string recipientRoleName, string role, int currentRoleNumber)
		{
			if(recipientRoleName.StartsWith(role) )
			{
				try
				{
					int num = int.Parse(recipientRoleName.Substring(role.Length));
					if(num > currentRoleNumber)
					{
						currentRoleNumber = num;
					}
				}
				catch
				{
				}
			}
			return currentRoleNumber;
		}
		
		/// <summary>
		/// Builds a recipient with the same Id and has it raise no events while the values are
		/// copied. BulkRecipient and BulkRecipientNumber are copied before RoleName because both
		/// setters rewrite the role name; assigning RoleName last lets the source's value stand.
		/// Tabs are cloned one by one only when withTabs is true.
		/// </summary>
		public Recipient Clone(bool withTabs)
		{
			Recipient newRecipient = new Recipient(Parent, Id, Name, RecipientType);
			newRecipient.SuppressDirtyEvents = true;

			//Template data
						
			newRecipient.AccessCode	=	AccessCode;
			newRecipient.BulkRecipient	=	BulkRecipient;
			newRecipient.BulkRecipientNumber	=	BulkRecipientNumber;
			newRecipient.Email	=	Email;
			newRecipient.SignerName	=	SignerName;
			newRecipient.Locked	=	Locked;
			newRecipient.LockedAccessCode	=	LockedAccessCode;
			newRecipient.LockedEmail	=	LockedEmail;
			newRecipient.LockedUserName	=	LockedUserName;
			newRecipient.RequireAccessCode	=	RequireAccessCode;
			newRecipient.Required	=	Required;
			newRecipient.RequireIdLookup	=	RequireIdLookup;
			newRecipient.RoleName	=	RoleName;
			newRecipient.RoutingOrder	=	RoutingOrder;
			newRecipient.SequentialId	=	SequentialId;
			newRecipient.Note	=	Note;
			if (withTabs)
			{
				foreach(Tab t in Tabs)
				{
					newRecipient.Tabs.SuppressDirtyEvents = true;
					newRecipient.Tabs.Add(t.Clone());
					newRecipient.Tabs.SuppressDirtyEvents = false;
				}
			}
			newRecipient.TemplateRequiresIdLookup = TemplateRequiresIdLookup;

			//End Template data


			newRecipient.SuppressDirtyEvents = false;
			return newRecipient;
		}

		/// <summary>
		/// Groups and merges the envelope's recipients first. The return value is the number of
		/// merged groups and carbonCopies the number of those that are CC. maxSigner is the highest
		/// routing order of any non-CC recipient in the merged list, in the envelope itself or in
		/// any tab overlay template.
		/// </summary>
		public static uint CountGroupedRecipients(Envelope envelope, out uint carbonCopies, out uint maxSigner)
		{
			
			List<Recipient> list = RecipientsMergedByRole(envelope);
			carbonCopies = 0;
			maxSigner = 0;
			foreach (Recipient r in list)
			{
				if (r.RecipientType == DocuSignAPI.RecipientTypeCode.CarbonCopy)
				{
					carbonCopies++;
				}
				else if (r.RoutingOrder > maxSigner)
				{
					maxSigner = r.RoutingOrder;
				}
			}
			foreach (Recipient r in envelope.Recipients)
			{
				if (r.RecipientType != DocuSignAPI.RecipientTypeCode.CarbonCopy && r.RoutingOrder > maxSigner)
				{
					maxSigner = r.RoutingOrder;
				}
			}
			foreach (Template tabTemplate in envelope.TabOverlays)
			{
				foreach (Recipient r in tabTemplate.Recipients)
				{
					if (r.RecipientType != DocuSignAPI.RecipientTypeCode.CarbonCopy && r.RoutingOrder > maxSigner)
					{
						maxSigner = r.RoutingOrder;
					}
				}

			}
			return (uint)list.Count ;
		}


		/// <summary>
		/// Reads recipients from the template when one is given, otherwise from the envelope and
		/// its templates, and changes the recipient objects it reads. Each role-named recipient is
		/// compared with others of the same role (ignoring case) and type but a different Id. The
		/// first one judged equal has its values merged in, and both get the lower routing order
		/// when the envelope has more than one pre-tagged document or overlay. The list is then
		/// grouped by Key.
		/// </summary>
		public static IDictionary<string, List<Recipient>> GetGroupedandSortedRecipients(Envelope envelope, Template template)
		{
			List<Recipient> sortedRecipients = new List<Recipient>();
			if(template != null)
			{
				sortedRecipients = template.GetSortedTemplateRecipients();
			}
			else
			{
				sortedRecipients = envelope.GetAllEnvelopeAndTemplateRecipients();
			}

			bool multipleSources = false;
			if (envelope != null && envelope.PreTaggedDocuments.Count + envelope.TabOverlays.Count > 1)
			{
				multipleSources = true;
			}
			for (int i = 0; i < sortedRecipients.Count; i++)
			{
				Recipient r1 = sortedRecipients[i];
				if(string.IsNullOrEmpty(r1.RoleName))
				{
					continue;
				}
				bool containsRecipientsWithSameRoleAndDifferentNameEmails = false;
				if(envelope != null)
				{
					containsRecipientsWithSameRoleAndDifferentNameEmails = envelope.ContainsRecipientsWithSameRoleAndDifferentNameEmails(r1.RoleName);
				}

				// A template's own check replaces the envelope's answer; the flag chooses exact
				// string matching over RecipientCollection.IsEqualOrNull below.
				if(template != null)
				{
					containsRecipientsWithSameRoleAndDifferentNameEmails = template.Recipients.ContainsRecipientsWithSameRoleAndDifferentNameEmails(r1.RoleName);
				}
				for (int j = 0; j < sortedRecipients.Count; j++)
				{
					Recipient r2 = sortedRecipients[j];
					if (r1.RoleName.Equals(r2.RoleName, StringComparison.InvariantCultureIgnoreCase)
						&& r1.Id != r2.Id && r1.RecipientType == r2.RecipientType)
					{
						bool isEqual = false;

						if (containsRecipientsWithSameRoleAndDifferentNameEmails)
						{
							isEqual = string.Equals(r1.Name, r2.Name) && string.Equals(r1.Email, r2.Email) && string.Equals(r1.SignerName, r2.SignerName)
								&& string.Equals(r1.Note, r2.Note) && string.Equals(r1.AccessCode, r2.AccessCode);
							
						}
						else
						{
							isEqual = RecipientCollection.IsEqualOrNull( r1.Name, r2.Name) && RecipientCollection.IsEqualOrNull(r1.Email, r2.Email) && RecipientCollection.IsEqualOrNull(r1.SignerName, r2.SignerName)
								&& RecipientCollection.IsEqualOrNull( r1.Note, r2.Note) && RecipientCollection.IsEqualOrNull(r1.AccessCode, r2.AccessCode);
						}
						if (isEqual)
						{
							r1.SuppressDirtyEvents = true;
							r1.MergeProperties(r2);
							if (multipleSources)
							{
								// Example: orders 3 and 1 both become 1. Only r1 has dirty events
								// suppressed here, so r2's change can still notify its parent.
								ushort minRoutingOrder = Math.Min(r2.RoutingOrder, r1.RoutingOrder);
								r2.RoutingOrder = minRoutingOrder;
								r1.RoutingOrder = minRoutingOrder;
							}
							r1.SuppressDirtyEvents = false;
							// Only the first equal partner is merged into r1.
							break;
						}
					}
				}

			}

			Dictionary<string, List<Recipient>> merged = new Dictionary<string, List<Recipient>>();

			foreach (Recipient r in sortedRecipients)
			{
				// Recipients whose merged values give the same Key land in one group.
				string role = r.Key;
				List<Recipient> group = null;
				if(merged.ContainsKey(role))
				{
					group = merged[role];
				}
				else
				{
					group = new List<Recipient>(1);
					merged.Add(role, group);
				}
				group.Add(r);
			}
			return merged;
		}

		public string Key
		{
			get
			{
				// Bulk recipients use only their number. Others join name, e-mail, role, signer
				// name, access code and note, and non-CC recipients add the routing order. The
				// result is lowercased and trimmed: bulk number 2 at order 1 gives "bulk 2 routing
				// order 1", and Lee with role Signer 1, no e-mail, at order 2 gives "lee signer 1
				// routing order 2". CC recipients that differ only in routing order share a key.
				string key;
				if (this.BulkRecipient)
				{
					key = " bulk " + this.BulkRecipientNumber;
				}
				else
				{
					key = this.Name + this.Email;
					if (!string.IsNullOrEmpty(this.RoleName))
					{
						key += " " + RoleName;
					}
					if (!string.IsNullOrEmpty(this.SignerName))
					{
						key += " signer name " + this.SignerName.Trim();
					}
					if (!string.IsNullOrEmpty(this.AccessCode))
					{
						key += " access code " + this.AccessCode;
					}
					if (!string.IsNullOrEmpty(this.Note))
					{
						key += " note " + this.Note;
					}
				}
				if(this.RecipientType != DocuSignAPI.RecipientTypeCode.CarbonCopy)
				{
					key += " routing order " + this.RoutingOrder;
				}
				key = key.ToLowerInvariant().Trim();
				return key;
			}
		}

		public static List<Recipient> RecipientsMergedByRole(Envelope envelope)
		{
			// Rebuilds the grouping on every call and returns one combined recipient per group.
			List<Recipient> list = new List<Recipient>();
			IDictionary<string, List<Recipient>> merged = GetGroupedandSortedRecipients(envelope, null);
			foreach (List<Recipient> group in merged.Values)
			{
				list.Add(CombineRecipients(group));
			}
			return list;
		}

        public static List<Recipient> GetRecipientGroup(Envelope envelope, Template template, Guid id)
        {
            // Returns the group that contains the recipient with this Id, or null when no group
            // does.
            List<Recipient> recipientGroup = null;
            IDictionary<string, List<Recipient>> merged = GetGroupedandSortedRecipients(envelope, template);
            foreach (List<Recipient> group in merged.Values)
            {
                foreach(Recipient r in group)
                {
                    if(r.Id == id)
                    {
                        recipientGroup = group;
                        break;
                    }
                }
                if(recipientGroup != null)
                {
                    break;
                }
            }
            return recipientGroup;
        }


		/// <summary>
		/// Create a merged recipient for display. The data is not saved back to the Envelope.
		/// </summary>
		/// <param name="envelope"></param>
		/// <param name="id"></param>
		/// <returns></returns>
		public static Recipient GetTempMergedRecipient(Envelope envelope, Template template, Guid id)
		{
			// Null when no group holds the Id; otherwise the whole group is passed to
			// CombineRecipients.
			Recipient mergedRecipient = null;
			IDictionary<string, List<Recipient>> merged = GetGroupedandSortedRecipients(envelope, template);
			foreach (List<Recipient> group in merged.Values)
			{
				foreach (Recipient r in group)
				{
					if (r.Id == id)
					{
						mergedRecipient = CombineRecipients(group);
						break;
					}
				}
                if (mergedRecipient != null)
                {
                    break;
                }
			}
			return mergedRecipient;
		}

		/// <summary>
		/// Returns null for a null or empty list. Otherwise it starts from a fresh recipient
		/// carrying the first member's Id, SequentialId and routing order, then walks every member.
		/// The first non-empty text value wins, each flag is set if any member sets it, the routing
		/// order falls to the lowest, and every member's tabs are cloned in. Dirty events stay off
		/// until the finally block.
		/// </summary>
		public static Recipient CombineRecipients(List<Recipient> recipients)
		{
			Recipient combinedRecipient = null;
			if (recipients != null && recipients.Count > 0)
			{
				combinedRecipient = new Recipient(recipients[0].Parent);
				combinedRecipient.m_generatesDirtyEvents = false;
				try
				{
					combinedRecipient.Id = recipients[0].Id;
					combinedRecipient.SequentialId = recipients[0].SequentialId;

					//Initialize to something that can be accepted by the promote method
					combinedRecipient.RecipientType = DocuSignAPI.RecipientTypeCode.CarbonCopy;

					combinedRecipient.RequireAccessCode = false;
					combinedRecipient.AccessCode = "";
					combinedRecipient.RoutingOrder = recipients[0].RoutingOrder;
					combinedRecipient.BulkRecipient = false;

					for (int i = 0; i < recipients.Count; i++)
					{
						Recipient recip = recipients[i];
						if (string.IsNullOrEmpty(combinedRecipient.RoleName) && !string.IsNullOrEmpty(recip.RoleName))
						{
							combinedRecipient.RoleName = recip.RoleName;
						}
						if (string.IsNullOrEmpty(combinedRecipient.Name) && !string.IsNullOrEmpty(recip.Name))
						{
							combinedRecipient.Name = recip.Name;
						}
						if (string.IsNullOrEmpty(combinedRecipient.Email) && !string.IsNullOrEmpty(recip.Email))
						{
							combinedRecipient.Email = recip.Email;
						}
						if (string.IsNullOrEmpty(combinedRecipient.SignerName) && !string.IsNullOrEmpty(recip.SignerName))
						{
							combinedRecipient.SignerName = recip.SignerName;
						}
						if (string.IsNullOrEmpty(combinedRecipient.AccessCode) && !string.IsNullOrEmpty(recip.AccessCode))
						{
							combinedRecipient.AccessCode = recip.AccessCode;
						}
						if (string.IsNullOrEmpty(combinedRecipient.Note) && !string.IsNullOrEmpty(recip.Note))
						{
							combinedRecipient.Note = recip.Note;
						}
						if (recip.RequireIdLookup)
						{
							combinedRecipient.RequireIdLookup = true;
						}
                        if (recip.TemplateRequiresIdLookup)
                        {
                            combinedRecipient.TemplateRequiresIdLookup = true;
                        }
						if (recip.RequireAccessCode)
						{
							combinedRecipient.RequireAccessCode = true;
						}
						if (recip.Required)
						{
							combinedRecipient.Required = true;
						}
						if (recip.Locked)
						{
							combinedRecipient.Locked = true;
						}
						if (recip.LockedUserName)
						{
							combinedRecipient.LockedUserName = true;
						}
						if (recip.LockedEmail)
						{
							combinedRecipient.LockedEmail = true;
						}
						if (recip.LockedAccessCode)
						{
							combinedRecipient.LockedAccessCode = true;
						}
						if (combinedRecipient.RoutingOrder > recip.RoutingOrder)
						{
							combinedRecipient.RoutingOrder = recip.RoutingOrder;
						}
						// The type only moves up, from CC to CertifiedDelivery to Signer or
						// InPersonSigner. Members CC, CertifiedDelivery, Signer end as Signer; a
						// Signer followed by an InPersonSigner stays Signer, because only CC and
						// CertifiedDelivery are upgraded.
						if (combinedRecipient.RecipientType == DocuSignAPI.RecipientTypeCode.CarbonCopy)
						{
							if (recip.RecipientType == DocuSignAPI.RecipientTypeCode.CertifiedDelivery ||
								recip.RecipientType == DocuSignAPI.RecipientTypeCode.Signer ||
								recip.RecipientType == DocuSignAPI.RecipientTypeCode.InPersonSigner )
							{
								combinedRecipient.RecipientType = recip.RecipientType;
							}
						}
						if (combinedRecipient.RecipientType == DocuSignAPI.RecipientTypeCode.CertifiedDelivery)
						{
							if (recip.RecipientType == DocuSignAPI.RecipientTypeCode.Signer ||
								recip.RecipientType == DocuSignAPI.RecipientTypeCode.InPersonSigner )
							{
								combinedRecipient.RecipientType = recip.RecipientType;
							}
						}
						// Any bulk member makes the result bulk, and turning bulk on rewrites the
						// role name. Among bulk members the highest number is kept, so numbers 2
						// and 5 give 5.
						if (!combinedRecipient.BulkRecipient)
						{
							combinedRecipient.BulkRecipient = recip.BulkRecipient;
						}
						if (combinedRecipient.BulkRecipient && recip.BulkRecipient &&
							combinedRecipient.BulkRecipientNumber < recip.BulkRecipientNumber)
						{
							combinedRecipient.BulkRecipientNumber = recip.BulkRecipientNumber;
						}
						// Tab events are switched back on even if cloning throws.
						try
						{
							combinedRecipient.Tabs.SuppressDirtyEvents = true;
							foreach (Tab t in recip.Tabs)
							{
								combinedRecipient.Tabs.Add(t.Clone());
							}
						}
						finally
						{
							combinedRecipient.Tabs.SuppressDirtyEvents = false;
						}
					}
				}
				finally
				{
					combinedRecipient.m_generatesDirtyEvents = true;
				}
			}
			return combinedRecipient;
		}
		public static Recipient GetRecipientById(Envelope envelope, Template template, Guid id)
		{
			// Returns the grouped instance itself, which the merging inside
			// GetGroupedandSortedRecipients may have changed; null when not found.
			Recipient recipient = null;
			IDictionary<string, List<Recipient>> merged = GetGroupedandSortedRecipients(envelope, template);
			foreach (List<Recipient> group in merged.Values)
			{
				foreach (Recipient r in group)
				{
					if (r.Id == id)
					{
						recipient = r;
						break;
					}
				}
				if(recipient != null)
				{
					break;
				}
			}
			return recipient;

		}

		#region iterators

		/// <summary>
		/// Get all the recipients in the envelope sorted correctly and also add tabs to each recipient per given docId.
		/// Also add CD and CC recipients
		/// </summary>
		/// <param name="envelope"></param>
		/// <param name="documentId"></param>
		/// <returns></returns>
		public static RecipientCollection GetRecipientsByDocumentForTemplate(Envelope envelope, Guid documentId)
		{
			// Works on clones, so the envelope's recipients and tabs are not changed; each source
			// recipient's events are off only while it is cloned.
			List< Recipient> envelopeRecipientListUnsorted = new List<Recipient>();
			foreach (Recipient r in envelope.Recipients)
			{
				r.SuppressDirtyEvents = true;
				envelopeRecipientListUnsorted.Add(r.Clone(true));
				r.SuppressDirtyEvents = false;
			}

			// RecipientComparer sets the order in which the filtered copies are added.
			envelopeRecipientListUnsorted.Sort(new RecipientComparer());
			RecipientCollection recipients = new RecipientCollection(envelope);
			recipients.SuppressDirtyEvents = true;

			foreach (Recipient r in envelopeRecipientListUnsorted)
			{
				r.SuppressDirtyEvents = true;
				r.Tabs.SuppressDirtyEvents = true;
				// CertifiedDelivery and CC recipients are kept even with no tab on this document;
				// any other recipient needs at least one tab there. The kept copy loses every tab
				// that has no document or belongs to another document.
				if (r.Tabs.ContainsTabsForDocument(documentId) || r.RecipientType == DocuSignAPI.RecipientTypeCode.CertifiedDelivery || r.RecipientType == DocuSignAPI.RecipientTypeCode.CarbonCopy)
				{
					Recipient selectRecp = r.Clone(true);
					selectRecp.SuppressDirtyEvents = true;
					selectRecp.Tabs.SuppressDirtyEvents = true;
					foreach(Tab t in new List<Tab>(selectRecp.Tabs))
					{
						// A copy is enumerated, since tabs are removed from the collection.
						if(t.Document == null)
						{
							selectRecp.Tabs.Remove(t);
						}
						else if(t.Document.Id != documentId)
						{
							selectRecp.Tabs.Remove(t);
						}
					}
					selectRecp.Tabs.SuppressDirtyEvents = false;
					selectRecp.SuppressDirtyEvents = false;
					//Adding tabless recipients (CCs) is clumsy, but if we don't do add them here, we don't get them later...
					recipients.Add(selectRecp);
				}
				r.Tabs.SuppressDirtyEvents = false;
				r.SuppressDirtyEvents = false;
			}
			//Ensure there are as many Recipients as Tabs
			if (envelope.Tabs.ContainsTabsForDocument(documentId))
			{
				// Envelope-level tabs for the document are cloned onto their recipient; a tab-less
				// clone of that envelope recipient is added first when the collection lacks it.
				TabCollection tabs = envelope.Tabs.SelectTabsForDocument(documentId);
				foreach (Tab t in tabs)
				{
					if (!recipients.ContainsKey(t.RecipientId))
					{
						recipients.Add(envelope.Recipients[t.RecipientId].Clone(false));
					}
					recipients[t.RecipientId].Tabs.SuppressDirtyEvents = true;
					recipients[t.RecipientId].Tabs.Add(t.Clone());
					recipients[t.RecipientId].Tabs.SuppressDirtyEvents = false;
				}
			}

			recipients.SuppressDirtyEvents = false;

			// The returned order is whatever RecipientCollection.GetRecipientsSorted produces.
			return recipients.GetRecipientsSorted();
		}

		#endregion

		/// <summary>
		/// Copies e-mail, name, note and access code from other only when they are non-empty, so
		/// blanks never erase values here, and ORs the four template flags. Role, signer name,
		/// type, routing order, the lock flags and tabs are left as they are.
		/// </summary>
		public void MergeProperties(Recipient other)
		{
			if (!string.IsNullOrEmpty(other.Email))
			{
				Email = other.Email;
			}
			if (!string.IsNullOrEmpty(other.Name))
			{
				Name = other.Name;
			}
			if (!string.IsNullOrEmpty(other.Note))
			{
				Note = other.Note;
			}
			Locked = Locked || other.Locked;
			Required = Required || other.Required;
			RequireIdLookup = RequireIdLookup || other.RequireIdLookup;
			RequireAccessCode = RequireAccessCode || other.RequireAccessCode;
			if (!string.IsNullOrEmpty(other.AccessCode))
			{
				AccessCode = other.AccessCode;
			}
		}

		/// <summary>
		/// An in-person signer may only meet another in-person signer; otherwise this throws
		/// ApplicationException. Any other type becomes Signer when other is a Signer, and CC
		/// becomes CertifiedDelivery when other is CertifiedDelivery; every other pair leaves the
		/// type unchanged.
		/// </summary>
		public void PromoteTypeTo(Recipient other)
		{
			if (RecipientType == DocuSignAPI.RecipientTypeCode.InPersonSigner && other.RecipientType != DocuSignAPI.RecipientTypeCode.InPersonSigner)
			{
				throw new ApplicationException(string.Format("Cannot merge InPersonSigner {0} with {1} which is {2}.", Name, other.Name, other.RecipientType));
			}
			if (other.RecipientType == DocuSignAPI.RecipientTypeCode.Signer)
			{
				RecipientType = DocuSignAPI.RecipientTypeCode.Signer;
				return;
			}
			if (other.RecipientType == DocuSignAPI.RecipientTypeCode.CertifiedDelivery && RecipientType == DocuSignAPI.RecipientTypeCode.CarbonCopy)
			{
				RecipientType = DocuSignAPI.RecipientTypeCode.CertifiedDelivery;
			}
		}

		#endregion

		/// <summary>
		/// Name and e-mail pair, optionally flagged as signing host, ordered by name, then e-mail
		/// (both ignoring case), then the host flag.
		/// </summary>
		public class OneNameEmail : IComparable<OneNameEmail>, IEqualityComparer<OneNameEmail>
		{
			private string m_name;
			private string m_email;
			/// <summary>
			/// Protected so OneNameEmailBulk can fill it; it stays empty otherwise.
			/// </summary>
			protected string m_accessCode = string.Empty;
			protected bool m_signingHost = false;

			public OneNameEmail(string name, string email)
			{
				m_name = name;
				m_email = email;
			}
			public OneNameEmail(string name, string email, bool isSigningHost)
			{
				m_name = name;
				m_email = email;
				m_signingHost = isSigningHost;
			}
			public string Name
			{
				get
				{
					return m_name;
				}
				set
				{
					m_name = value;
				}
			}
			public string Email
			{
				get
				{
					return m_email;
				}
			}
			public string AccessCode
			{
				get
				{
					return m_accessCode;
				}
			}
			public bool IsSigningHost
			{
				get
				{
					return m_signingHost;
				}
			}

			#region IComparable Members

			public int CompareTo(OneNameEmail other)
			{
				// Null names or e-mails are ordered by RecipientComparer.NullComparer; for the
				// host flag, false sorts before true.
				int result = 0;
				if(this.Name == null || other.Name == null)
				{
					result = RecipientComparer.NullComparer<string>(this.Name, other.Name);
				}
				else
				{
					result = Recipient.CompareName(this.Name, other.Name);
				}
				if (result != 0)
				{
					return result;
				}
				if(this.Email == null || other.Email == null)
				{
					result = RecipientComparer.NullComparer<string>(this.Email, other.Email);
				}
				else
				{
					result = Recipient.CompareName(this.Email, other.Email);
				}
				if(result != 0)
				{
					return result;
				}
				result = this.IsSigningHost.CompareTo(other.IsSigningHost);
				return result;
			}
			#endregion

			#region IEqualityComparer Members

			public bool Equals(OneNameEmail x, OneNameEmail y)
			{
				// Delegates to x.CompareTo, so x must not be null.
				if (x.CompareTo(y) == 0)
				{
					return true;
				}
				return false;
			}

			public int GetHashCode(OneNameEmail obj)
			{
				// Lowercases name and e-mail with the invariant culture, so pairs that differ only
				// in case hash alike; both values must be non-null.
				return (obj.Name.ToLower(CultureInfo.InvariantCulture) + obj.Email.ToLower(CultureInfo.InvariantCulture)).GetHashCode();
			}

			#endregion
		}

		public class NameComparer : IComparer<string>
		{

			#region IComparer<string> Members

			/// <summary>
			/// Exposes CompareName to collections that take an IComparer&lt;string&gt;.
			/// </summary>
			public int Compare(string x, string y)
			{
				return Recipient.CompareName(x, y);
			}

			#endregion
		}

		//This class is for a template editing scenario with roleName, unique constraint, and order
		public class OneNameEmailSignerNameRoutingOrder : OneNameEmail, IComparable<OneNameEmailSignerNameRoutingOrder>, IEqualityComparer<OneNameEmailSignerNameRoutingOrder>
		{
			public const ushort ANY_ROUTING_ORDER = 0;

			/// <summary>
			/// This subclass orders by routing order before signer name and the base name and
			/// e-mail rule.
			/// </summary>
			protected string m_signerName;
			protected ushort m_routingOrder = 1;


			/// <summary>
			/// Takes no signing-host flag, so instances of this class and of OneNameEmailBulk keep
			/// IsSigningHost false.
			/// </summary>
			public OneNameEmailSignerNameRoutingOrder(string name, string email, string signerName, ushort routingOrder)
				: base(name, email)
			{
				m_signerName = signerName;
				m_routingOrder = routingOrder;
			}

			public string SignerName
			{
				get
				{
					return m_signerName;
				}
				set
				{
					m_signerName = value;
				}
			}
			public ushort RoutingOrder
			{
				get
				{
					return m_routingOrder;
				}
				set
				{
					m_routingOrder = value;
				}
			}

			public override int GetHashCode()
			{
				// The hash uses the routing order and the name and email under the same
				// case-insensitive comparer that CompareTo uses, so equal instances hash alike.
				return m_routingOrder.GetHashCode()
					^ (Name == null ? 0 : StringComparer.InvariantCultureIgnoreCase.GetHashCode(Name))
					^ (Email == null ? 0 : StringComparer.InvariantCultureIgnoreCase.GetHashCode(Email) * 31);
			}

			#region IComparable Members

			public int CompareTo(OneNameEmailSignerNameRoutingOrder other)
			{
				// Signer names are compared with string.CompareTo, which is culture-sensitive and
				// case-sensitive, unlike the base name rule. Order 1 sorts before order 2 whatever
				// the names.
				int result = m_routingOrder.CompareTo(other.RoutingOrder);
				if (result == 0)
				{
					result = m_signerName.CompareTo(other.SignerName);
					if (result == 0)
					{
						result = base.CompareTo(other);
					}
				}
				return result;
			}

			#endregion

			#region IEqualityComparer Members

			public override bool Equals(object obj)
			{
				// Equal exactly when CompareTo returns 0.
				return (obj is OneNameEmailSignerNameRoutingOrder && (this.CompareTo(obj as OneNameEmailSignerNameRoutingOrder) == 0));
			}

			public bool Equals(OneNameEmailSignerNameRoutingOrder x, OneNameEmailSignerNameRoutingOrder y)
			{
				// Two nulls are equal; a single null is not.
				return (x == null || y == null)? (x == y): (x.CompareTo(y) == 0);
			}

			public int GetHashCode(OneNameEmailSignerNameRoutingOrder obj)
			{
				return (obj == null)?0:obj.GetHashCode();
			}

			#endregion

			#region IComparable<OneNameEmailSignerNameRoutingOrder> Members

			int IComparable<OneNameEmailSignerNameRoutingOrder>.CompareTo(OneNameEmailSignerNameRoutingOrder other)
			{
				// Explicit interface form with the same ordering as the public CompareTo.
				int result = m_routingOrder.CompareTo(other.RoutingOrder);
				if (result == 0)
				{
					result = this.SignerName.CompareTo(other.SignerName);
					if (result == 0)
					{
						result = base.CompareTo(other);
					}
				}
				return result;
			}

			#endregion
		}

		//This class is for use by bulk sending
		public class OneNameEmailBulk : OneNameEmailSignerNameRoutingOrder
		{
			#region Fields
			/// <summary>
			/// Bulk-sending data, filled only by the full constructor; the short constructor leaves
			/// these at their defaults with an empty custom tab list.
			/// </summary>
			private string m_bulkSubject;
			private string m_bulkMessage;
			private string m_note;
			private bool m_idCheck;
			private string[] m_bulkEnvelopeFields;
			private List<BulkCustomTabData> m_bulkCustomTabsData = new List<BulkCustomTabData>();
			#endregion
			
			public OneNameEmailBulk(string name, string email, string signerName, ushort routingOrder)
				: base(name, email, signerName, routingOrder)
			{
			}
			public OneNameEmailBulk(string name, string email, string signerName, ushort routingOrder,
				string accessCode, bool idCheck, string note,
				string bulkSubject, string bulkMessage, string[] bulkEnvelopeFields, List<BulkCustomTabData> bulkCustomTabsData
				)
				: base(name, email, signerName, routingOrder)
			{
				m_bulkSubject = bulkSubject;
				m_bulkMessage = bulkMessage;
				// Fills the access code inherited from OneNameEmail, which only this constructor
				// sets.
				m_accessCode = accessCode;
				m_note = note;
				m_idCheck = idCheck;
				m_bulkEnvelopeFields = bulkEnvelopeFields;
				m_bulkCustomTabsData = bulkCustomTabsData;
			}

			#region Properties
			public string BulkSubject
			{
				get
				{
					return m_bulkSubject;
				}
			}
			public string BulkMessage
			{
				get
				{
					return m_bulkMessage;
				}
			}
			public string Note
			{
				get
				{
					return m_note;
				}
			}
			public bool IdCheck
			{
				get
				{
					return m_idCheck;
				}
			}
			public string[] BulkEnvelopeFields
			{
				get
				{
					return m_bulkEnvelopeFields;
				}
			}
			public List<BulkCustomTabData> BulkCustomTabsData
			{
				get
				{
					return m_bulkCustomTabsData;
				}
			}
			#endregion

			public string GetCustomTabDataValue(string customTabLabel)
			{
				// Returns the data of the first entry whose label matches ignoring case, or an
				// empty string when none does.
				foreach(BulkCustomTabData ctd in m_bulkCustomTabsData)
				{
					if(ctd.Label.Equals(customTabLabel, StringComparison.InvariantCultureIgnoreCase))
					{
						return ctd.Data;
					}
				}
				return string.Empty;
			}

			public override string ToString()
			{
				// Lists the fields one per line with CRLF breaks; the envelope field and custom
				// tab sections appear only when those collections are not null.
				string retVal = "OneNameEmailBulk:\r\nName: "
					+ this.Name + "\r\nEmail: "
					+ this.Email
                    + "\r\nBulkSubject: " + this.BulkSubject
 					+ "\r\nBulkMessage: " + this.BulkMessage
 					+ "\r\nAccessCode: " + this.AccessCode
 					+ "\r\nNote: " + this.Note
					;
				if (this.BulkEnvelopeFields != null)
				{
					retVal += "\r\nBulk envelope fields: ";
					foreach(string s in this.BulkEnvelopeFields)
					{
						retVal += "\r\n\t" + s;
					}
				}
				if (this.BulkCustomTabsData != null)
				{
					retVal += "\r\nBulk custom tabs data: ";
					foreach (BulkCustomTabData bctd in this.BulkCustomTabsData)
					{
						retVal += "\r\n\t" + bctd.Label + ": " + bctd.Data;
					}
				}
				return retVal;
			}
		}
	}
}
