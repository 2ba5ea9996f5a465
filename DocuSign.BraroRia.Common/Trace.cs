/*
 * Console trace output; calls vanish from builds that do not define OUTPUT_CONSOLE.
 */
using System;
using System.Web;
using System.Diagnostics;

namespace DocuSign.BraroRia.Common
{
    public class Trace
    {
        [Conditional("OUTPUT_CONSOLE")]
        public static void WriteLine(string message)
        {
            Console.WriteLine(message);
        }
    }
}
