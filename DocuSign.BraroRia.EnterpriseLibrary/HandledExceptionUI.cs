/*
 * Custom Enterprise Library exception handler that shows the exception in a dialog with the Hand
 * icon and the local-handler message, then returns the same exception unchanged.
 */
using System;
using System.Collections.Specialized;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration;
using System.Windows.Forms;



namespace DocuSign.BraroRia.EnterpriseLibrary
{
   	[ConfigurationElementType(typeof(CustomHandlerData))]
	public class HandledExceptionUI : ExceptionUI, IExceptionHandler
	{
		public HandledExceptionUI(NameValueCollection ignore)
		{
		}

		public Exception HandleException(Exception exception, Guid handlingInstanceId)
		{
			// Blocks until the user presses OK; the dialog result is discarded.
			ShowThreadExceptionDialog(exception);

			return exception;
		}

		protected override MessageBoxIcon Icon()
		{
			return MessageBoxIcon.Hand;
		}
		protected override string ErrorMsg()
		{
			return Properties.Resources.Exception_CaughtByLocalExceptionHandler;
		}
	}
}
