// Stand-in for Microsoft.Web.Services3 (WSE 3.0): the SOAP envelope, the filter base and the client
// protocol whose policy runs its client output filter over every outgoing SOAP message.
using System.IO;
using System.Text;
using System.Web.Services.Protocols;
using System.Xml;

namespace Microsoft.Web.Services3
{
    /// <summary>A SOAP message as an XML document.</summary>
    public class SoapEnvelope : XmlDocument
    {
        public const string Namespace = "http://schemas.xmlsoap.org/soap/envelope/";

        /// <summary>The soap:Header element; made as the envelope's first child when the message has none.</summary>
        public XmlElement Header
        {
            get
            {
                XmlElement header = (XmlElement)DocumentElement.SelectSingleNode("*[local-name()='Header' and namespace-uri()='" + Namespace + "']");
                if (header == null)
                {
                    header = CreateElement("soap", "Header", Namespace);
                    DocumentElement.PrependChild(header);
                }
                return header;
            }
        }
    }

    /// <summary>Processes a SOAP message on its way out or in.</summary>
    public abstract class SoapFilter
    {
        public abstract void ProcessMessage(SoapEnvelope envelope);
    }

    /// <summary>A SOAP client whose policy filters each request it sends.</summary>
    public class WebServicesClientProtocol : SoapHttpClientProtocol
    {
        private Design.Policy m_policy;

        public void SetPolicy(Design.Policy policy)
        {
            m_policy = policy;
        }

        protected override XmlWriter GetWriterForMessage(SoapClientMessage message, int bufferSize)
        {
            return m_policy == null ? base.GetWriterForMessage(message, bufferSize) : CreatePolicyWriter(m_policy, message.Stream);
        }

        /// <summary>
        /// A writer for the outgoing message: it collects the serialized envelope, and when the serializer
        /// flushes the finished message, runs the policy's client output filter over it and writes it to the stream.
        /// </summary>
        public static XmlWriter CreatePolicyWriter(Design.Policy policy, Stream requestStream)
        {
            return new PolicyWriter(policy, requestStream, new MemoryStream());
        }

        private class PolicyWriter : XmlTextWriter
        {
            private readonly Design.Policy m_policy;
            private readonly Stream m_target;
            private readonly MemoryStream m_buffer;
            private int m_depth;

            public PolicyWriter(Design.Policy policy, Stream target, MemoryStream buffer)
                : base(buffer, new UTF8Encoding(false))
            {
                m_policy = policy;
                m_target = target;
                m_buffer = buffer;
            }

            public override void WriteStartElement(string prefix, string localName, string ns)
            {
                base.WriteStartElement(prefix, localName, ns);
                m_depth++;
            }

            public override void WriteEndElement()
            {
                base.WriteEndElement();
                m_depth--;
            }

            public override void WriteFullEndElement()
            {
                base.WriteFullEndElement();
                m_depth--;
            }

            public override void Flush()
            {
                base.Flush();
                if (m_depth > 0 || m_buffer.Length == 0)
                    return;
                SoapEnvelope envelope = new SoapEnvelope();
                envelope.Load(new MemoryStream(m_buffer.ToArray()));
                m_buffer.SetLength(0);
                SoapFilter filter = m_policy.Assertion.CreateClientOutputFilter(new Design.FilterCreationContext());
                if (filter != null)
                    filter.ProcessMessage(envelope);
                using (XmlWriter writer = XmlWriter.Create(m_target, new XmlWriterSettings { Encoding = new UTF8Encoding(false), CloseOutput = false }))
                {
                    envelope.Save(writer);
                }
                m_target.Flush();
            }
        }
    }
}
