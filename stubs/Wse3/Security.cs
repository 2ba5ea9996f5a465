// Stand-in for Microsoft.Web.Services3.Security (WSE 3.0): the wsse:Security header with its timestamp and
// tokens, the filter that adds it to outgoing messages, and the UsernameToken with a plain-text password.
using System;
using System.Collections.Generic;
using System.Xml;

namespace Microsoft.Web.Services3.Security
{
    /// <summary>The wsse:Security header of one message.</summary>
    public class Security
    {
        public const string WsseNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        public const string WsuNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";

        private readonly List<Tokens.UsernameToken> m_tokens = new List<Tokens.UsernameToken>();

        public List<Tokens.UsernameToken> Tokens
        {
            get { return m_tokens; }
        }

        /// <summary>The header element: a timestamp valid for five minutes, then each token.</summary>
        public XmlElement GetXml(XmlDocument document)
        {
            XmlElement security = document.CreateElement("wsse", "Security", WsseNamespace);
            security.SetAttribute("mustUnderstand", SoapEnvelope.Namespace, "1");
            XmlElement timestamp = (XmlElement)security.AppendChild(document.CreateElement("wsu", "Timestamp", WsuNamespace));
            DateTime now = DateTime.UtcNow;
            timestamp.AppendChild(document.CreateElement("wsu", "Created", WsuNamespace)).InnerText = XmlConvert.ToString(now, "yyyy-MM-ddTHH:mm:ssZ");
            timestamp.AppendChild(document.CreateElement("wsu", "Expires", WsuNamespace)).InnerText = XmlConvert.ToString(now.AddMinutes(5), "yyyy-MM-ddTHH:mm:ssZ");
            foreach (Tokens.UsernameToken token in m_tokens)
                security.AppendChild(token.GetXml(document));
            return security;
        }
    }

    /// <summary>Adds a wsse:Security header, filled by SecureMessage, to each outgoing message.</summary>
    public abstract class SendSecurityFilter : SoapFilter
    {
        /// <summary>
        /// Both arguments are ignored in this stub, while WSE uses the actor to choose which
        /// Security header the filter writes.
        /// </summary>
        protected SendSecurityFilter(string actor, bool isClient)
        {
        }

        public abstract void SecureMessage(SoapEnvelope envelope, Security security);

        public override void ProcessMessage(SoapEnvelope envelope)
        {
            Security security = new Security();
            SecureMessage(envelope, security);
            envelope.Header.AppendChild(security.GetXml(envelope));
        }
    }
}

namespace Microsoft.Web.Services3.Security.Tokens
{
    public enum PasswordOption
    {
        SendPlainText
    }

    /// <summary>A wsse:UsernameToken: user name, password and any extra elements.</summary>
    public class UsernameToken
    {
        private readonly List<XmlElement> m_anyElements = new List<XmlElement>();

        /// <summary>
        /// The passwordOption is ignored, and the password always goes out as plain text, which is
        /// what WSE does for SendPlainText.
        /// </summary>
        public UsernameToken(string username, string password, PasswordOption passwordOption)
        {
            Username = username;
            Password = password;
        }

        public string Username { get; private set; }

        public string Password { get; private set; }

        public List<XmlElement> AnyElements
        {
            get { return m_anyElements; }
        }

        public XmlElement GetXml(XmlDocument document)
        {
            XmlElement token = document.CreateElement("wsse", "UsernameToken", Security.WsseNamespace);
            token.AppendChild(document.CreateElement("wsse", "Username", Security.WsseNamespace)).InnerText = Username;
            XmlElement password = (XmlElement)token.AppendChild(document.CreateElement("wsse", "Password", Security.WsseNamespace));
            password.SetAttribute("Type", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText");
            password.InnerText = Password;
            foreach (XmlElement element in m_anyElements)
                token.AppendChild(document.ImportNode(element, true));
            return token;
        }
    }
}
