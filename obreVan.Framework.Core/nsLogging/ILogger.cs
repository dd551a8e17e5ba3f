/*
 * Logging contract with six Write overloads: an object or string, alone or paired with a category
 * string or a System.Diagnostics.TraceEventType.
 */
namespace nsvalviZo.nsFramework.nsCore.nsLogging
{
    public interface ILogger
    {
        void Write(object AIValue);

        void Write(string AIMessage);

        void Write(object AIValue, string AICategory);

        void Write(string AIMessage, string AICategory);

        void Write(object AIValue, global::System.Diagnostics.TraceEventType AIEventType);

        void Write(string AIMessage, global::System.Diagnostics.TraceEventType AIEventType);
    }
}
