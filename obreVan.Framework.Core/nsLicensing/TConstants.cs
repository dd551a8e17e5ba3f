/*
 * Shared internal strings: a day-first date-time format and a row of equals signs that separates
 * request and response text.
 */
namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
    internal static class TConstants
    {
        internal const string cDATETIME_FORMAT = "dd-MM-yyyy, HH:mm:ss";

        internal const string cREQUEST_RESPONSE_DELIMITER = "========================================";
    }
}
