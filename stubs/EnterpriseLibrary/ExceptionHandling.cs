// Stand-in for Microsoft.Practices.EnterpriseLibrary.ExceptionHandling: exception policies read from the
// program's .config file (section "exceptionHandling"), their handlers built with a (NameValueCollection)
// constructor and run in order; and the text formatter the program's own formatter derives from.
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Xml;

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling
{
    /// <summary>A handler of an exception policy.</summary>
    public interface IExceptionHandler
    {
        Exception HandleException(Exception exception, Guid handlingInstanceId);
    }

    public static class ExceptionPolicy
    {
        /// <summary>
        /// Runs the handlers that the policy configures for the exception's type (or its nearest base type)
        /// and returns whether the caller should rethrow (postHandlingAction NotifyRethrow). A policy
        /// whose action is ThrowNewException throws what its last handler returned.
        /// </summary>
        public static bool HandleException(Exception exceptionToHandle, string policyName)
        {
            if (exceptionToHandle == null)
                throw new ArgumentNullException("exceptionToHandle");
            XmlNode section = ConfigurationManager.GetSection("exceptionHandling") as XmlNode;
            XmlElement policy = section == null ? null
                : section.SelectSingleNode("exceptionPolicies/add[@name='" + policyName + "']") as XmlElement;
            if (policy == null)
                throw new ConfigurationErrorsException("The exception policy '" + policyName + "' is not configured.");

            XmlElement entry = null;
            for (Type type = exceptionToHandle.GetType(); type != null && entry == null; type = type.BaseType)
            {
                foreach (XmlElement candidate in policy.SelectNodes("exceptionTypes/add"))
                {
                    Type configured = Type.GetType(candidate.GetAttribute("type"), false);
                    if (configured == type)
                    {
                        entry = candidate;
                        break;
                    }
                }
            }
            if (entry == null)
                return false;

            Guid handlingInstanceId = Guid.NewGuid();
            Exception current = exceptionToHandle;
            foreach (XmlElement handlerNode in entry.SelectNodes("exceptionHandlers/add"))
            {
                NameValueCollection attributes = new NameValueCollection();
                foreach (XmlAttribute attribute in handlerNode.Attributes)
                    attributes.Add(attribute.Name, attribute.Value);
                Type handlerType = Type.GetType(handlerNode.GetAttribute("type"), true);
                IExceptionHandler handler = (IExceptionHandler)Activator.CreateInstance(handlerType, attributes);
                current = handler.HandleException(current, handlingInstanceId);
            }

            // The library also wraps failures thrown by handlers in its own exception. This stub
            // lets them pass straight to the caller.
            switch (entry.GetAttribute("postHandlingAction"))
            {
                case "NotifyRethrow":
                    return true;
                case "ThrowNewException":
                    throw current;
                default:
                    return false;
            }
        }
    }

    /// <summary>Writes an exception as text: its type, message and stack trace, then its inner exceptions.</summary>
    public class TextExceptionFormatter
    {
        private readonly TextWriter writer;
        private readonly Exception exception;
        private int indentLevel;

        public TextExceptionFormatter(TextWriter writer, Exception exception)
        {
            if (writer == null)
                throw new ArgumentNullException("writer");
            if (exception == null)
                throw new ArgumentNullException("exception");
            this.writer = writer;
            this.exception = exception;
        }

        public TextWriter Writer
        {
            get { return writer; }
        }

        public Exception Exception
        {
            get { return exception; }
        }

        /// <summary>
        /// The library's text formatter also writes further details such as the exception's other
        /// properties and additional information. This stub writes only the type, message and stack
        /// trace of each exception in the chain.
        /// </summary>
        public virtual void Format()
        {
            for (Exception current = exception; current != null; current = current.InnerException)
            {
                if (current != exception)
                {
                    Indent();
                    Writer.WriteLine("Inner Exception");
                    Indent();
                    Writer.WriteLine("---------------");
                }
                WriteExceptionType(current.GetType());
                WriteMessage(current.Message);
                WriteStackTrace(current.StackTrace);
                indentLevel++;
            }
            indentLevel = 0;
        }

        protected virtual void WriteExceptionType(Type exceptionType)
        {
            Indent();
            Writer.WriteLine("Type : " + exceptionType.AssemblyQualifiedName);
        }

        protected virtual void WriteMessage(string message)
        {
            Indent();
            Writer.WriteLine("Message : " + message);
        }

        protected virtual void WriteStackTrace(string stackTrace)
        {
            Indent();
            Writer.WriteLine("Stack Trace : " + stackTrace);
        }

        protected virtual void Indent()
        {
            for (int i = 0; i < indentLevel; i++)
                Writer.Write("\t");
        }
    }
}
