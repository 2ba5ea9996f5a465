// Stand-in server (stubs/Server): the API service (path .../api.asmx), the operations the program calls,
// each authorised by the wsse:Security UsernameToken the client puts in the SOAP header.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using DocuSign.BraroRia.Common.DocuSignApi;

namespace BraroRia.Server
{
    public class StoredAddressBookItem
    {
        public string OwnerUserID;
        public AddressBookItem Item;
    }

    public class StoredTemplate
    {
        public string OwnerUserID;
        public EnvelopeTemplate Template;
    }

    class ApiService
    {
        const string Ns = "http://www.docusign.net/API/3.0";
        const string BadUser = "One or both of Username and Password are invalid.";
        const string NotMember = "The specified User is not a member of the specified Account.";
        const string Incomplete = "The Envelope is not Complete. A Complete Envelope Requires Documents, Recipients, Tabs, and a Subject Line.";

        readonly Data data;

        public ApiService(Data data)
        {
            this.data = data;
        }

        /// <summary>
        /// The member named by the UsernameToken ("[integrator id]" + user id, plain-text password) and the account
        /// it names in its AccountId element; the account must be the one the call is about.
        /// </summary>
        Member Authorize(Call call, string accountId, out Account account)
        {
            data.Reload();
            XmlElement token = call.HeaderElement("UsernameToken");
            if (token == null || Call.Child(token, "Username") == null)
                throw new SoapFault("An error was discovered processing the <Security> header");
            string userId = Data.WithoutIntegrator(Call.Child(token, "Username"));
            Member member = data.Members.FirstOrDefault(m => string.Equals(m.UserID, userId, StringComparison.OrdinalIgnoreCase));
            if (member == null || member.Password != Call.Child(token, "Password"))
                throw new SoapFault(BadUser);
            string tokenAccount = Call.Child(token, "AccountId");
            account = data.Account(tokenAccount);
            if (account == null)
                throw new SoapFault("The AccountID did not identify an Account in the system.");
            if (!account.Members.Contains(member) || (accountId != null && !string.Equals(accountId, tokenAccount, StringComparison.OrdinalIgnoreCase)))
                throw new SoapFault(NotMember);
            return member;
        }

        [SoapDocumentMethod(Ns + "/CreateAndSendEnvelope", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public EnvelopeStatus CreateAndSendEnvelope(Call call, Envelope Envelope)
        {
            Account account;
            Authorize(call, Envelope.AccountId ?? "", out account);
            if (string.IsNullOrEmpty(Envelope.Subject) || Envelope.Documents == null || Envelope.Documents.Length == 0
                || Envelope.Recipients == null || Envelope.Recipients.Length == 0 || Envelope.Tabs == null || Envelope.Tabs.Length == 0)
                throw new SoapFault(Incomplete);
            foreach (Document d in Envelope.Documents)
            {
                if (d.PDFBytes == null || d.PDFBytes.Length == 0)
                    throw new SoapFault("The document element did not contain the encoded document, or there is a problem with the encoding.");
                if (d.PDFBytes.Length < 5 || System.Text.Encoding.ASCII.GetString(d.PDFBytes, 0, 5) != "%PDF-")
                    throw new SoapFault("Unable to load the document.");
            }
            foreach (Recipient r in Envelope.Recipients)
            {
                if (string.IsNullOrEmpty(r.UserName))
                    throw new SoapFault("The user name for the recipient is invalid.");
                if (string.IsNullOrEmpty(r.Email) || r.Email.IndexOf('@') < 1)
                    throw new SoapFault("The email address for the recipient is invalid. The recipient Id follows. " + r.ID);
            }
            foreach (Tab t in Envelope.Tabs)
            {
                if (!Envelope.Recipients.Any(r => r.ID == t.RecipientID))
                    throw new SoapFault("The RecipientId specified in the tab element does not refer to a recipient of this envelope.");
                if (!Envelope.Documents.Any(d => d.ID == t.DocumentID))
                    throw new SoapFault("The DocumentId specified in the tab element does not refer to a document in this envelope.");
            }
            // Nothing is sent here, because the envelope is only written to disk and an empty
            // EnvelopeStatus comes back, whereas the DocuSign API sends the envelope to its
            // recipients and returns its new envelope id and status.
            string id = Guid.NewGuid().ToString();
            data.Write(data.Path("envelopes", id + ".xml"), Envelope);
            Console.WriteLine("  envelope {0} \"{1}\" stored", id, Envelope.Subject);
            return new EnvelopeStatus();
        }

        [SoapDocumentMethod(Ns + "/GetAccountMembershipFeaturesList", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AccountMembershipFeaturesList GetAccountMembershipFeaturesList(Call call, string AccountId)
        {
            Account account;
            Member member = Authorize(call, AccountId, out account);
            return new AccountMembershipFeaturesList { Email = member.Email, UserName = member.UserName, EnabledFeaturesSet = account.Features.ToArray() };
        }

        [SoapDocumentMethod(Ns + "/GetAccountSettingsList", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArrayItem(IsNullable = false)]
        public AccountSetting[] GetAccountSettingsList(Call call, string AccountId)
        {
            Account account;
            Authorize(call, AccountId, out account);
            return account.Settings.ToArray();
        }

        /// <summary>The names known for an email: the members with that email and the recipients the account has sent to.</summary>
        [SoapDocumentMethod(Ns + "/GetRecipientList", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RecipientList GetRecipientList(Call call, string SenderAccountId, string RecipientEmail)
        {
            Account account;
            Authorize(call, SenderAccountId, out account);
            List<string> names = data.Members.Where(m => string.Equals(m.Email, RecipientEmail, StringComparison.OrdinalIgnoreCase)).Select(m => m.UserName).ToList();
            bool reserved = names.Count > 0;
            if (Directory.Exists(data.Path("envelopes")))
                foreach (string file in Directory.GetFiles(data.Path("envelopes"), "*.xml"))
                {
                    Envelope sent = data.Read<Envelope>(file);
                    if (string.Equals(sent.AccountId, SenderAccountId, StringComparison.OrdinalIgnoreCase))
                        names.AddRange(sent.Recipients.Where(r => string.Equals(r.Email, RecipientEmail, StringComparison.OrdinalIgnoreCase)).Select(r => r.UserName));
                }
            names = names.Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            return new RecipientList { RecipientName = names.ToArray(), ReservedRecipientEmail = reserved, ReservedRecipientEmailSpecified = true, MultipleUsers = names.Count > 1, MultipleUsersSpecified = true };
        }

        string AddressBookPath(Account account)
        {
            return data.Path("addressbook", account.AccountID + ".xml");
        }

        /// <summary>The account's shared items and the caller's own.</summary>
        [SoapDocumentMethod(Ns + "/GetAddressBookItems", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AddressBookItem[] GetAddressBookItems(Call call, string AccountID)
        {
            Account account;
            Member member = Authorize(call, AccountID, out account);
            List<AddressBookItem> items = new List<AddressBookItem>();
            foreach (StoredAddressBookItem stored in data.Read<List<StoredAddressBookItem>>(AddressBookPath(account)))
            {
                bool owner = stored.OwnerUserID == member.UserID;
                if (!owner && !stored.Item.Shared) continue;
                stored.Item.Owner = owner;
                stored.Item.OwnerSpecified = true;
                items.Add(stored.Item);
            }
            return items.ToArray();
        }

        /// <summary>Adds the items without an id (under a new one) and replaces those with one; only the owner may change an item.</summary>
        [SoapDocumentMethod(Ns + "/UpdateAddressBookItems", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public UpdateAddressBookResult UpdateAddressBookItems(Call call, AddressBookItem[] AddressBookItems, bool ReturnAddressBook)
        {
            Account account;
            Member member = Authorize(call, null, out account);
            List<StoredAddressBookItem> book = data.Read<List<StoredAddressBookItem>>(AddressBookPath(account));
            bool success = true;
            foreach (AddressBookItem item in AddressBookItems ?? new AddressBookItem[0])
            {
                StoredAddressBookItem stored = book.FirstOrDefault(s => !string.IsNullOrEmpty(item.AddressBookID) && s.Item.AddressBookID == item.AddressBookID);
                if (stored == null)
                {
                    item.AddressBookID = Guid.NewGuid().ToString();
                    book.Add(stored = new StoredAddressBookItem { OwnerUserID = member.UserID });
                }
                else if (stored.OwnerUserID != member.UserID)
                {
                    success = false;
                    continue;
                }
                stored.Item = item;
            }
            data.Write(AddressBookPath(account), book);
            return new UpdateAddressBookResult { Success = success };
        }

        [SoapDocumentMethod(Ns + "/RemoveAddressBookItems", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public UpdateAddressBookResult RemoveAddressBookItems(Call call, AddressBookRemoveItem[] AddressBookRemoveItems, bool ReturnAddressBook)
        {
            Account account;
            Member member = Authorize(call, null, out account);
            List<StoredAddressBookItem> book = data.Read<List<StoredAddressBookItem>>(AddressBookPath(account));
            bool success = true;
            foreach (AddressBookRemoveItem item in AddressBookRemoveItems ?? new AddressBookRemoveItem[0])
                success &= book.RemoveAll(s => s.Item.AddressBookID == item.AddressBookID && s.OwnerUserID == member.UserID) > 0;
            data.Write(AddressBookPath(account), book);
            return new UpdateAddressBookResult { Success = success };
        }

        /// <summary>The account's templates the caller may see: its own and the shared ones.</summary>
        List<StoredTemplate> Templates(Account account, Member member)
        {
            List<StoredTemplate> templates = new List<StoredTemplate>();
            if (Directory.Exists(data.Path("templates", account.AccountID)))
                foreach (string file in Directory.GetFiles(data.Path("templates", account.AccountID), "*.xml"))
                {
                    StoredTemplate stored = data.Read<StoredTemplate>(file);
                    if (stored.OwnerUserID == member.UserID || stored.Template.EnvelopeTemplateDefinition.Shared)
                        templates.Add(stored);
                }
            return templates;
        }

        [SoapDocumentMethod(Ns + "/RequestTemplates", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArrayItem(IsNullable = false)]
        public EnvelopeTemplateDefinition[] RequestTemplates(Call call, string AccountID)
        {
            Account account;
            Member member = Authorize(call, AccountID, out account);
            return Templates(account, member).Select(t => t.Template.EnvelopeTemplateDefinition).ToArray();
        }

        [SoapDocumentMethod(Ns + "/RequestTemplate", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public EnvelopeTemplate RequestTemplate(Call call, string TemplateID, bool IncludeDocumentBytes)
        {
            Account account;
            Member member = Authorize(call, null, out account);
            StoredTemplate stored = Templates(account, member).FirstOrDefault(t => string.Equals(t.Template.EnvelopeTemplateDefinition.TemplateID, TemplateID, StringComparison.OrdinalIgnoreCase));
            if (stored == null)
                throw new SoapFault("The template specified either does not exist or you have no rights to it.");
            if (!IncludeDocumentBytes && stored.Template.Envelope.Documents != null)
                foreach (Document d in stored.Template.Envelope.Documents)
                    d.PDFBytes = null;
            return stored.Template;
        }

        /// <summary>Stores the template under its id (a new one when it has none), owned by the caller unless another member owns that id.</summary>
        [SoapDocumentMethod(Ns + "/SaveTemplate", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public SaveTemplateResult SaveTemplate(Call call, EnvelopeTemplate EnvelopeTemplate)
        {
            Account account;
            Member member = Authorize(call, EnvelopeTemplate.Envelope.AccountId, out account);
            return new SaveTemplateResult { Success = Store(account, member, EnvelopeTemplate) };
        }

        bool Store(Account account, Member member, EnvelopeTemplate template)
        {
            EnvelopeTemplateDefinition definition = template.EnvelopeTemplateDefinition;
            Guid id;
            definition.TemplateID = (Guid.TryParse(definition.TemplateID, out id) ? id : Guid.NewGuid()).ToString();
            definition.LastModified = DateTime.UtcNow;
            string path = data.Path("templates", account.AccountID, definition.TemplateID + ".xml");
            if (File.Exists(path) && data.Read<StoredTemplate>(path).OwnerUserID != member.UserID)
                return false;
            data.Write(path, new StoredTemplate { OwnerUserID = member.UserID, Template = template });
            Console.WriteLine("  template {0} \"{1}\" stored", definition.TemplateID, definition.Name);
            return true;
        }

        /// <summary>
        /// Takes a template file as the program saves it (.dpd): its header, documents, recipients and their tabs
        /// become an envelope template (anchored tabs are left out).
        /// </summary>
        [SoapDocumentMethod(Ns + "/UploadTemplate", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public SaveTemplateResult UploadTemplate(Call call, string TemplateXML, string AccountID, bool Shared)
        {
            Account account;
            Member member = Authorize(call, AccountID, out account);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(TemplateXML);
            XmlElement root = doc.DocumentElement;
            Func<XmlNode, string, string> text = (node, name) =>
            {
                XmlNode n = node.ChildNodes.Cast<XmlNode>().FirstOrDefault(c => c.LocalName == name);
                return n == null ? null : n.InnerText;
            };
            Func<XmlNode, string, IEnumerable<XmlElement>> children = (node, name) =>
                node == null ? Enumerable.Empty<XmlElement>() : node.ChildNodes.OfType<XmlElement>().Where(c => c.LocalName == name);
            XmlNode header = children(root, "Header").FirstOrDefault();
            if (root.LocalName != "DocuSignDocumentTemplate" || header == null)
                throw new SoapFault("Schema validation Failed. Additional Errors follow. The template has no header.");
            EnvelopeTemplate template = new EnvelopeTemplate
            {
                EnvelopeTemplateDefinition = new EnvelopeTemplateDefinition { Name = text(header, "Name"), TemplateID = text(header, "ID"), Shared = Shared },
                Envelope = new Envelope { AccountId = account.AccountID, Subject = text(header, "Subject"), EmailBlurb = text(header, "Message") }
            };
            template.Envelope.Documents = children(children(root, "Documents").FirstOrDefault(), "Document")
                .Select(d => new Document { ID = text(d, "ID"), Name = text(d, "Name"), TransformPdfFields = text(d, "TransformPdfFields") == "true" }).ToArray();
            foreach (XmlElement bytes in children(children(root, "PDFBytes").FirstOrDefault(), "Document"))
                foreach (Document d in template.Envelope.Documents.Where(d => d.ID == bytes.GetAttribute("id")))
                    d.PDFBytes = Convert.FromBase64String(bytes.InnerText);
            List<Recipient> recipients = new List<Recipient>();
            List<Tab> tabs = new List<Tab>();
            foreach (XmlElement r in children(children(root, "Recipients").FirstOrDefault(), "Recipient"))
            {
                string recipientId = (recipients.Count + 1).ToString();
                RecipientTypeCode type;
                Enum.TryParse(text(r, "Type"), out type);
                ushort routingOrder;
                recipients.Add(new Recipient
                {
                    ID = recipientId, UserName = text(r, "UserName"), Email = text(r, "Email"), SignerName = text(r, "SignerName"),
                    RoleName = text(r, "RoleName"), Type = type, AccessCode = text(r, "AccessCode"), Note = text(r, "Note"),
                    RoutingOrderSpecified = ushort.TryParse(text(r, "RoutingOrder"), out routingOrder), RoutingOrder = routingOrder
                });
                foreach (XmlElement t in children(children(r, "Tabs").FirstOrDefault(), "Tab"))
                {
                    TabTypeCode tabType;
                    Enum.TryParse(text(t, "Type"), out tabType);
                    tabs.Add(new Tab
                    {
                        RecipientID = recipientId, DocumentID = text(t, "DocumentID"), PageNumber = text(t, "PageNumber"),
                        XPosition = text(t, "XPosition"), YPosition = text(t, "YPosition"), Type = tabType,
                        Name = text(t, "Name"), TabLabel = text(t, "TabLabel")
                    });
                }
            }
            template.Envelope.Recipients = recipients.ToArray();
            template.Envelope.Tabs = tabs.ToArray();
            return new SaveTemplateResult { Success = Store(account, member, template) };
        }
    }
}
