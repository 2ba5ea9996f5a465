/*
 * Follows the same flow as the local handler, differing only in the Stop icon and the
 * global-handler message: the exception is shown in a dialog, then returned unchanged so later
 * handlers in the chain receive it.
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
	public class UnhandledExceptionUI : ExceptionUI, IExceptionHandler
	{
		/// <summary>
		/// The attribute collection passed in from configuration is not read.
		/// </summary>
		public UnhandledExceptionUI(NameValueCollection ignore)
		{
		}

        public Exception HandleException(Exception exception, Guid handlingInstanceId)
        {
            ShowThreadExceptionDialog(exception);

            return exception;
        }

		protected override MessageBoxIcon Icon()
		{
			return MessageBoxIcon.Stop;
		}
		protected override string ErrorMsg()
		{
			return Properties.Resources.Exception_CaughtByGlobalExceptionHandler;
		}
	}
}
