// Stand-in server for the web services BraroRia talks to (the service's API and credential services,
// Salesforce, and plain files such as the update manifest), run on this machine with
//     mono BraroRiaServer.exe PORT DATAFILE DATAFOLDER
// It answers SOAP 1.1 (document/literal, wrapped) in the XmlSerializer form of the classes the client
// compiles. Accounts, passwords, features, settings and Salesforce contacts come from DATAFILE (XML, see
// example-data.xml); what the program sends is kept in DATAFOLDER; GET requests are answered from
// DATAFOLDER/files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace BraroRia.Server
{
    /// <summary>A SOAP fault with the text the client reads from faultstring.</summary>
    class SoapFault : Exception
    {
        public readonly string Code;
        public SoapFault(string message) : this("soap:Client", message) { }
        public SoapFault(string code, string message) : base(message) { Code = code; }
    }

    /// <summary>What a service method sees of the request it answers.</summary>
    class Call
    {
        public XmlElement Header;
        public Uri Url;

        public XmlElement HeaderElement(string localName)
        {
            if (Header == null) return null;
            foreach (XmlElement e in Header.GetElementsByTagName("*"))
                if (e.LocalName == localName) return e;
            return null;
        }

        public static string Child(XmlElement parent, string localName)
        {
            foreach (XmlNode n in parent.ChildNodes)
                if (n is XmlElement && n.LocalName == localName) return n.InnerText;
            return null;
        }
    }

    static class Program
    {
        const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";

        static Data data;
        static object[] services;
        static readonly Dictionary<string, XmlSerializer> serializers = new Dictionary<string, XmlSerializer>();

        static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: mono BraroRiaServer.exe PORT DATAFILE DATAFOLDER");
                return 1;
            }
            int port = int.Parse(args[0]);
            data = new Data(args[1], args[2]);
            services = new object[] { new ApiService(data), new CredentialService(data), new SalesforceService(data) };

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("Listening on http://localhost:{0}/ (data file {1}, data folder {2})", port, args[1], args[2]);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                // One request at a time: the data file and folder need no further locking.
                try
                {
                    if (context.Request.HttpMethod == "POST")
                        Soap(context);
                    else
                        ServeFile(context);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        /// <summary>The service a URL path names: the API and credential services by their .asmx, Salesforce by /services/Soap/.</summary>
        static object ServiceFor(string path)
        {
            if (path.EndsWith("/api.asmx", StringComparison.OrdinalIgnoreCase)) return services[0];
            if (path.EndsWith("/Credential.asmx", StringComparison.OrdinalIgnoreCase)) return services[1];
            if (path.StartsWith("/services/Soap/", StringComparison.OrdinalIgnoreCase)) return services[2];
            return null;
        }

        static void Soap(HttpListenerContext context)
        {
            object service = ServiceFor(context.Request.Url.AbsolutePath);
            if (service == null)
            {
                context.Response.StatusCode = 404;
                return;
            }
            XmlDocument request = new XmlDocument();
            request.Load(context.Request.InputStream);
            Call call = new Call { Url = context.Request.Url };
            XmlElement body = null;
            foreach (XmlNode n in request.DocumentElement.ChildNodes)
            {
                if (!(n is XmlElement) || n.NamespaceURI != SoapNs) continue;
                if (n.LocalName == "Header") call.Header = (XmlElement)n;
                if (n.LocalName == "Body") body = (XmlElement)n;
            }
            XmlElement operation = body == null ? null : body.ChildNodes.OfType<XmlElement>().FirstOrDefault();
            MethodInfo method = null;
            SoapDocumentMethodAttribute wire = null;
            // The SOAPAction header is ignored here, and the operation is chosen from the name and
            // namespace of the first element in the Body. ASMX services route on SOAPAction by
            // default.
            foreach (MethodInfo m in service.GetType().GetMethods())
            {
                SoapDocumentMethodAttribute a = (SoapDocumentMethodAttribute)Attribute.GetCustomAttribute(m, typeof(SoapDocumentMethodAttribute));
                if (a != null && operation != null && operation.LocalName == ElementName(a.RequestElementName, m.Name) && operation.NamespaceURI == a.RequestNamespace)
                {
                    method = m;
                    wire = a;
                }
            }
            Console.WriteLine("{0} {1} {2}", DateTime.Now.ToString("HH:mm:ss"), context.Request.Url.AbsolutePath, operation == null ? "-" : operation.LocalName);
            try
            {
                if (method == null)
                    throw new SoapFault("The method specified is not implemented.");
                object[] arguments = (object[])Serializer(method, wire, false).Deserialize(new XmlNodeReader(operation));
                object result;
                try
                {
                    result = method.Invoke(service, new object[] { call }.Concat(arguments).ToArray());
                }
                catch (TargetInvocationException ex)
                {
                    throw ex.InnerException;
                }
                WriteEnvelope(context, 200, w => Serializer(method, wire, true).Serialize(w, method.ReturnType == typeof(void) ? new object[0] : new object[] { result }));
            }
            catch (Exception ex)
            {
                SoapFault fault = ex as SoapFault;
                if (fault == null) Console.Error.WriteLine(ex);
                WriteEnvelope(context, 500, w =>
                {
                    w.WriteStartElement("soap", "Fault", SoapNs);
                    if (fault != null && fault.Code.StartsWith("sf:"))
                        w.WriteAttributeString("xmlns", "sf", null, "urn:fault.partner.soap.sforce.com");
                    w.WriteElementString("faultcode", fault != null ? fault.Code : "soap:Server");
                    w.WriteElementString("faultstring", ex.Message);
                    w.WriteElementString("detail", "");
                    w.WriteEndElement();
                });
            }
        }

        static string ElementName(string name, string methodName)
        {
            return string.IsNullOrEmpty(name) ? methodName : name;
        }

        /// <summary>
        /// The serializer of a method's request (its parameters after the Call) or response (its return value),
        /// built the way a SOAP client proxy builds its own from the same attributes.
        /// </summary>
        static XmlSerializer Serializer(MethodInfo method, SoapDocumentMethodAttribute wire, bool response)
        {
            string key = method.DeclaringType.Name + "." + method.Name + (response ? "Response" : "");
            XmlSerializer serializer;
            if (serializers.TryGetValue(key, out serializer)) return serializer;
            List<XmlReflectionMember> members = new List<XmlReflectionMember>();
            if (!response)
            {
                foreach (ParameterInfo p in method.GetParameters().Skip(1))
                    members.Add(new XmlReflectionMember { MemberName = p.Name, MemberType = p.ParameterType, XmlAttributes = new XmlAttributes(p) });
            }
            else if (method.ReturnType != typeof(void))
            {
                members.Add(new XmlReflectionMember { MemberName = method.Name + "Result", MemberType = method.ReturnType, XmlAttributes = new XmlAttributes(method.ReturnTypeCustomAttributes) });
            }
            string ns = response ? wire.ResponseNamespace : wire.RequestNamespace;
            string element = response ? ElementName(wire.ResponseElementName, method.Name + "Response") : ElementName(wire.RequestElementName, method.Name);
            XmlMembersMapping mapping = new XmlReflectionImporter(ns).ImportMembersMapping(element, ns, members.ToArray(), true);
            serializer = XmlSerializer.FromMappings(new XmlMapping[] { mapping })[0];
            serializers[key] = serializer;
            return serializer;
        }

        static void WriteEnvelope(HttpListenerContext context, int status, Action<XmlWriter> body)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            MemoryStream buffer = new MemoryStream();
            using (XmlWriter w = XmlWriter.Create(buffer, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartDocument();
                w.WriteStartElement("soap", "Envelope", SoapNs);
                w.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                w.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                w.WriteStartElement("soap", "Body", SoapNs);
                body(w);
                w.WriteEndElement();
                w.WriteEndElement();
            }
            context.Response.ContentLength64 = buffer.Length;
            buffer.WriteTo(context.Response.OutputStream);
        }

        /// <summary>GET: a plain file from DATAFOLDER/files (for example the update manifest).</summary>
        static void ServeFile(HttpListenerContext context)
        {
            string root = Path.GetFullPath(Path.Combine(data.Folder, "files"));
            string path = Path.GetFullPath(Path.Combine(root, Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/')));
            Console.WriteLine("{0} GET {1}", DateTime.Now.ToString("HH:mm:ss"), context.Request.Url.AbsolutePath);
            if (!path.StartsWith(root) || !File.Exists(path))
            {
                context.Response.StatusCode = 404;
                return;
            }
            byte[] bytes = File.ReadAllBytes(path);
            context.Response.ContentType = path.EndsWith(".xml", StringComparison.OrdinalIgnoreCase) ? "text/xml" : "application/octet-stream";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
