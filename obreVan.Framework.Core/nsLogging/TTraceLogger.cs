/*
 * Implements ILogger by forwarding every overload to Trace.WriteLine, so the output goes to
 * whatever trace listeners the application has configured.
 */
namespace nsvalviZo.nsFramework.nsCore.nsLogging
{
    using System.Diagnostics;

    /// <summary>ILogger that writes through System.Diagnostics.Trace (to the configured trace listeners).</summary>
    public class TTraceLogger : ILogger
    {
        public void Write(object AIValue)
        {
            Trace.WriteLine(AIValue);
        }

        public void Write(string AIMessage)
        {
            Trace.WriteLine(AIMessage);
        }

        public void Write(object AIValue, string AICategory)
        {
            // With a category, Trace.WriteLine writes the category in front of the value.
            Trace.WriteLine(AIValue, AICategory);
        }

        public void Write(string AIMessage, string AICategory)
        {
            Trace.WriteLine(AIMessage, AICategory);
        }

        /// <summary>
        /// The event type's enum name becomes the category, e.g. TraceEventType.Warning gives the
        /// category "Warning"; it is not a trace level and no filtering by type happens.
        /// </summary>
        public void Write(object AIValue, TraceEventType AIEventType)
        {
            Trace.WriteLine(AIValue, AIEventType.ToString());
        }

        public void Write(string AIMessage, TraceEventType AIEventType)
        {
            Trace.WriteLine(AIMessage, AIEventType.ToString());
        }
    }
}
