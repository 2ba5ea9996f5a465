/*
 * These tests check how DocuSignExceptionFormatter writes an exception's message and stack trace.
 * TracedException supplies any trace text, including empty and null. Format runs the formatter
 * into a StringWriter and returns the text that the tests search. The tests expect a "Stack Trace
 * : " label, later frames on new lines indented by a tab, a cut after 300 characters, and fixed
 * text when the trace is empty or null.
 */
using System;
using System.IO;
using DocuSign.BraroRia.EnterpriseLibrary;
using Xunit;

namespace BraroRia.Tests
{
    public class ExceptionFormatterTests
    {
        private class TracedException : Exception
        {
            private readonly string trace;
            public TracedException(string trace) : base("boom") { this.trace = trace; }
            /// <summary>
            /// Overriding StackTrace lets a test set the trace text directly, without throwing the
            /// exception.
            /// </summary>
            public override string StackTrace { get { return trace; } }
        }

        private static string Format(Exception ex)
        {
            StringWriter writer = new StringWriter();
            new DocuSignExceptionFormatter(writer, ex).Format();
            return writer.ToString();
        }

        [Fact]
        public void StackTraceIsLabelledAndFramesIndented()
        {
            string text = Format(new TracedException("at A()\nat B()"));
            Assert.Contains("Message : boom", text);
            // The second frame, "at B()", follows the newline with a tab inserted before it.
            Assert.Contains("Stack Trace : at A()\n\tat B()", text);
        }

        [Fact]
        public void LongStackTraceIsCutAt300Characters()
        {
            // This trace is 304 characters long: 300 "a" characters followed by TAIL. Only the
            // first 300 may appear in the output.
            string trace = new string('a', 300) + "TAIL";
            string text = Format(new TracedException(trace));
            Assert.Contains("Stack Trace : " + new string('a', 300), text);
            Assert.DoesNotContain("TAIL", text);
        }

        [Fact]
        public void EmptyStackTraceShowsUnavailableText()
        {
            Assert.Contains("Stack Trace : The stack trace is unavailable.", Format(new TracedException("")));
            Assert.Contains("Stack Trace : The stack trace is unavailable.", Format(new TracedException(null)));
        }
    }
}
