/*
 * Writes exception reports through the Enterprise Library text formatter, labelling the stack
 * trace and writing a fixed message instead when the trace is null or empty.
 */
using System;
using System.IO;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace DocuSign.BraroRia.EnterpriseLibrary
{
	class DocuSignExceptionFormatter : TextExceptionFormatter
	{
		public DocuSignExceptionFormatter(TextWriter writer, Exception exception) : base( writer, exception )
		{
		}

		protected override void WriteStackTrace(string stackTrace)
		{
			Indent();
			Writer.Write(Properties.Resources.Exception_StackTrace);
			Writer.Write(" : ");

			if (stackTrace == null || stackTrace.Length == 0)
			{
				Writer.WriteLine(Properties.Resources.Exception_StackTraceUnavailable);
			}
			else
			{
				// The cut comes before tabs are inserted, so a 1000-character trace yields its
				// first 300 characters plus one tab after each newline in them.
				if (stackTrace.Length > 300)
					stackTrace = stackTrace.Substring(0, 300);

				Writer.WriteLine(stackTrace.Replace("\n", "\n\t"));
				Writer.WriteLine();
			}
		}
	}
}
