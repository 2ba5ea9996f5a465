// Stand-in for Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Logging.LoggingExceptionHandler: the handler
// of a policy that logs the exception (attributes logCategory, priority, eventId) through Logger.Write.
using System;
using System.Collections.Specialized;
using System.IO;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Logging
{
    public class LoggingExceptionHandler : IExceptionHandler
    {
        private readonly string category;
        private readonly int priority;
        private readonly int eventId;

        /// <summary>
        /// The library's LoggingExceptionHandler also takes a title, a severity and a formatter
        /// type. This stub reads only three attributes, and a missing or bad number becomes 0.
        /// </summary>
        public LoggingExceptionHandler(NameValueCollection attributes)
        {
            category = attributes["logCategory"] ?? "Exception";
            int.TryParse(attributes["priority"], out priority);
            int.TryParse(attributes["eventId"], out eventId);
        }

        public Exception HandleException(Exception exception, Guid handlingInstanceId)
        {
            StringWriter writer = new StringWriter();
            writer.WriteLine("HandlingInstanceID: " + handlingInstanceId);
            new TextExceptionFormatter(writer, exception).Format();
            Logger.Write(writer.ToString(), category, priority, eventId);
            return exception;
        }
    }
}
