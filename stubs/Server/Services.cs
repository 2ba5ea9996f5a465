// Stand-in server (stubs/Server): the credential service (path .../Credential.asmx: Login, Ping) and the
// Salesforce partner API (path /services/Soap/u/...: login, query, logout) with a small SOQL evaluator over
// the contacts of the data file. The wire names match the client proxies DocuSignCredentialApi/CredentialWse.cs
// and SforceService/SforceService.cs of DocuSign.BraroRia.Common.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace BraroRia.Server
{
    [XmlType(AnonymousType = true, Namespace = CredentialService.Ns)]
    public class LoginResponseLoginResult
    {
        public bool Success;
        public string AuthenticationMessage;
        [XmlArrayItem("Account", IsNullable = false)]
        public ArrayOfAccountAccount[] Accounts;
    }

    [XmlType(AnonymousType = true, Namespace = CredentialService.Ns)]
    public class ArrayOfAccountAccount
    {
        public string AccountID, AccountName, UserID, UserName;
    }

    class CredentialService
    {
        public const string Ns = "http://www.signing-service.example/API/Credential";
        readonly Data data;

        public CredentialService(Data data)
        {
            this.data = data;
        }

        /// <summary>The accounts in which the email ("[integrator id]" + email) is a member with that password.</summary>
        [SoapDocumentMethod(Ns + "/Login", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public LoginResponseLoginResult Login(Call call, string Email, string Password)
        {
            data.Reload();
            string email = Data.WithoutIntegrator(Email);
            List<ArrayOfAccountAccount> accounts = new List<ArrayOfAccountAccount>();
            foreach (Account a in data.Accounts)
                foreach (Member m in a.Members.Where(m => string.Equals(m.Email, email, StringComparison.OrdinalIgnoreCase) && m.Password == Password))
                    accounts.Add(new ArrayOfAccountAccount { AccountID = a.AccountID, AccountName = a.AccountName, UserID = m.UserID, UserName = m.UserName });
            if (accounts.Count == 0)
                return new LoginResponseLoginResult { Success = false, AuthenticationMessage = "The email address or password is not valid.", Accounts = new ArrayOfAccountAccount[0] };
            return new LoginResponseLoginResult { Success = true, AuthenticationMessage = "Login succeeded.", Accounts = accounts.ToArray() };
        }

        [SoapDocumentMethod(Ns + "/Ping", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool Ping(Call call)
        {
            return true;
        }
    }

    [XmlType(Namespace = SalesforceService.Ns)]
    public class LoginResult
    {
        public string serverUrl, sessionId;
    }

    [XmlType(Namespace = SalesforceService.Ns)]
    public class QueryResult
    {
        public bool done;
        [XmlElement("records", IsNullable = true)]
        public sObject[] records;
        public int size;
    }

    [XmlType(Namespace = SalesforceService.SObjectNs)]
    public class sObject
    {
        public string type;
        [XmlElement(IsNullable = true)]
        public string Id;
        [XmlAnyElement]
        public XmlElement[] Any;
    }

    class SalesforceService
    {
        public const string Ns = "urn:partner.soap.sforce.com";
        public const string SObjectNs = "urn:sobject.partner.soap.sforce.com";
        readonly Data data;
        readonly HashSet<string> sessions = new HashSet<string>();

        public SalesforceService(Data data)
        {
            this.data = data;
        }

        /// <summary>A user of the data file's Salesforce element gets a new session; the server URL is the one called.</summary>
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("result")]
        public LoginResult login(Call call, string username, string password)
        {
            data.Reload();
            if (!data.Salesforce.SelectNodes("User").Cast<XmlElement>().Any(u => u.GetAttribute("Username") == username && u.GetAttribute("Password") == password))
                throw new SoapFault("sf:INVALID_LOGIN", "INVALID_LOGIN: Invalid username, password, security token; or user locked out.");
            string session = Guid.NewGuid().ToString("N");
            sessions.Add(session);
            return new LoginResult { serverUrl = call.Url.ToString(), sessionId = session };
        }

        void CheckSession(Call call)
        {
            XmlElement header = call.HeaderElement("SessionHeader");
            if (header == null || !sessions.Contains(Call.Child(header, "sessionId") ?? ""))
                throw new SoapFault("sf:INVALID_SESSION_ID", "INVALID_SESSION_ID: Invalid Session ID found in SessionHeader: Illegal Session");
        }

        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void logout(Call call)
        {
            CheckSession(call);
            sessions.Remove(Call.Child(call.HeaderElement("SessionHeader"), "sessionId"));
        }

        /// <summary>
        /// Runs "select FIELDS from Contact [where CONDITION] [order by FIELDS]" over the data file's contacts; the
        /// condition is made of field = value, field != value, field LIKE 'pattern', AND, OR and parentheses. The
        /// first batch (QueryOptions batchSize) is returned; size counts all matches.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("result")]
        public QueryResult query(Call call, string queryString)
        {
            CheckSession(call);
            data.Reload();
            Soql soql = new Soql(queryString);
            // Only Contact can be queried in this stub, whereas Salesforce accepts other sObject
            // types.
            if (!soql.From.Equals("Contact", StringComparison.OrdinalIgnoreCase))
                throw new SoapFault("sf:INVALID_TYPE", "INVALID_TYPE: sObject type '" + soql.From + "' is not supported.");
            List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
            int number = 0;
            foreach (XmlElement c in data.Salesforce.SelectNodes("Contact"))
            {
                Dictionary<string, string> row = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                row["Id"] = c.HasAttribute("Id") ? c.GetAttribute("Id") : "003" + (++number).ToString("D12");
                row["Email"] = c.GetAttribute("Email");
                row["FirstName"] = c.GetAttribute("FirstName");
                row["LastName"] = c.GetAttribute("LastName");
                row["Name"] = (row["FirstName"] + " " + row["LastName"]).Trim();
                row["Account.Name"] = c.GetAttribute("Account");
                // Contacts marked IsDeleted are returned unless the condition filters them out,
                // unlike Salesforce, whose query leaves deleted records out.
                row["IsDeleted"] = c.GetAttribute("IsDeleted") == "true" ? "true" : "false";
                if (soql.Where == null || soql.Where(row))
                    rows.Add(row);
            }
            foreach (string field in Enumerable.Reverse(soql.OrderBy))
                rows = rows.OrderBy(r => r.ContainsKey(field) ? r[field] : "", StringComparer.OrdinalIgnoreCase).ToList();
            XmlElement options = call.HeaderElement("QueryOptions");
            // The batchSize is used as given, while Salesforce treats it as a hint between 200 and
            // 2000; without the header the batch is 500, as in Salesforce.
            int batch = options != null && Call.Child(options, "batchSize") != null ? int.Parse(Call.Child(options, "batchSize")) : 500;
            XmlDocument doc = new XmlDocument();
            List<sObject> records = new List<sObject>();
            foreach (Dictionary<string, string> row in rows.Take(batch))
            {
                List<XmlElement> fields = new List<XmlElement>();
                foreach (string field in soql.Fields)
                {
                    int dot = field.IndexOf('.');
                    if (dot < 0)
                    {
                        fields.Add(Field(doc, field, row[field]));
                        continue;
                    }
                    // A relationship field (Account.Name) is a child of the related record's element.
                    string relation = field.Substring(0, dot);
                    XmlElement related = fields.FirstOrDefault(f => f.LocalName == relation);
                    if (related == null)
                    {
                        fields.Add(related = Field(doc, relation, null));
                        related.AppendChild(Field(doc, "type", relation));
                    }
                    related.AppendChild(Field(doc, field.Substring(dot + 1), row[field]));
                }
                records.Add(new sObject { type = soql.From, Id = row["Id"], Any = fields.ToArray() });
            }
            // No queryLocator is returned when done is false, so the remaining rows cannot be
            // fetched with queryMore as they can from Salesforce.
            return new QueryResult { done = rows.Count <= batch, size = rows.Count, records = records.ToArray() };
        }

        static XmlElement Field(XmlDocument doc, string name, string value)
        {
            XmlElement e = doc.CreateElement("sf", name, SObjectNs);
            if (value != null) e.InnerText = value;
            return e;
        }
    }

    /// <summary>The parsed form of a SOQL select statement.</summary>
    class Soql
    {
        public readonly List<string> Fields = new List<string>();
        public readonly string From;
        public readonly Func<Dictionary<string, string>, bool> Where;
        public readonly List<string> OrderBy = new List<string>();
        readonly List<string> tokens;
        int position;

        public Soql(string query)
        {
            tokens = Regex.Matches(query, @"'(?:[^'\\]|\\.)*'|!=|[=(),]|[^\s=!(),']+").Cast<Match>().Select(m => m.Value).ToList();
            Expect("select");
            do Fields.Add(Next()); while (Accept(","));
            Expect("from");
            From = Next();
            for (int i = 0; i < Fields.Count; i++) Fields[i] = Field(Fields[i]);
            if (Accept("where")) Where = Or();
            if (Accept("order"))
            {
                Expect("by");
                do
                {
                    OrderBy.Add(Field(Next()));
                    // Only ASC is accepted, so DESC, NULLS FIRST or LAST and LIMIT end in
                    // MALFORMED_QUERY here, though SOQL supports them.
                    Accept("asc");
                } while (Accept(","));
            }
            if (position < tokens.Count) throw Error();
        }

        SoapFault Error()
        {
            return new SoapFault("sf:MALFORMED_QUERY", "MALFORMED_QUERY: unexpected token: " + (position < tokens.Count ? tokens[position] : "end of query"));
        }

        string Next()
        {
            if (position >= tokens.Count) throw Error();
            return tokens[position++];
        }

        bool Accept(string token)
        {
            if (position < tokens.Count && tokens[position].Equals(token, StringComparison.OrdinalIgnoreCase))
            {
                position++;
                return true;
            }
            return false;
        }

        void Expect(string token)
        {
            if (!Accept(token)) throw Error();
        }

        /// <summary>A field name without the queried object's name in front (Contact.Account.Name is Account.Name).</summary>
        string Field(string name)
        {
            return From != null && name.StartsWith(From + ".", StringComparison.OrdinalIgnoreCase) ? name.Substring(From.Length + 1) : name;
        }

        Func<Dictionary<string, string>, bool> Or()
        {
            Func<Dictionary<string, string>, bool> left = And();
            while (Accept("or"))
            {
                Func<Dictionary<string, string>, bool> l = left, right = And();
                left = r => l(r) || right(r);
            }
            return left;
        }

        Func<Dictionary<string, string>, bool> And()
        {
            Func<Dictionary<string, string>, bool> left = Comparison();
            while (Accept("and"))
            {
                Func<Dictionary<string, string>, bool> l = left, right = Comparison();
                left = r => l(r) && right(r);
            }
            return left;
        }

        Func<Dictionary<string, string>, bool> Comparison()
        {
            if (Accept("("))
            {
                Func<Dictionary<string, string>, bool> inner = Or();
                Expect(")");
                return inner;
            }
            string field = Field(Next());
            string op = Next().ToLowerInvariant();
            string literal = Next();
            string value = literal.StartsWith("'") ? Regex.Replace(literal.Substring(1, literal.Length - 2), @"\\(.)", "$1") : literal;
            Func<Dictionary<string, string>, string> get = r =>
            {
                // An unknown field in the condition is reported only when a row is tested, so with
                // no contacts the query succeeds, whereas Salesforce rejects it with
                // INVALID_FIELD.
                if (!r.ContainsKey(field)) throw new SoapFault("sf:INVALID_FIELD", "INVALID_FIELD: No such column '" + field + "' on entity '" + From + "'.");
                return r[field];
            };
            // Only =, != and LIKE are understood, so SOQL's <, >, IN and NOT give MALFORMED_QUERY
            // in this stub.
            switch (op)
            {
                case "=": return r => string.Equals(get(r), value, StringComparison.OrdinalIgnoreCase);
                case "!=": return r => !string.Equals(get(r), value, StringComparison.OrdinalIgnoreCase);
                case "like":
                    Regex pattern = new Regex("^" + Regex.Escape(value).Replace("%", ".*").Replace("_", ".") + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    return r => pattern.IsMatch(get(r));
                default:
                    position -= 2;
                    throw Error();
            }
        }
    }
}
