namespace nsvalviZo.nsFramework.nsCore.nsExceptionHandling {
    using System;
    using System.Configuration;
    using System.Diagnostics;
    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

    public static class TExceptionPolicy {
        private const string cDEFAULT_POLICYNAME = "Default-Policy";

        private static void LogException(Exception AIExceptionToLog) {
            // The trace category is "Error".
            Trace.Write(AIExceptionToLog.ToString(), TraceEventType.Error.ToString());
        }
        /// <summary>
        /// Returns the policy's rethrow recommendation. When the exception could only be traced the
        /// result is true, so callers rethrow.
        /// </summary>
        public static bool HandleException(Exception AIExceptionToHandle, string AIPolicyName) {
            try {
                return ExceptionPolicy.HandleException(AIExceptionToHandle, AIPolicyName);
            }
            //Wenn die Policy nicht gefunden wird, versuche mit der DefaultPolicy zu Loggen
            catch (ConfigurationErrorsException) {
                try {
                    return ExceptionPolicy.HandleException(AIExceptionToHandle, cDEFAULT_POLICYNAME);
                }
                //Wenn die Default-Policy nicht gefunden wird, logge die Exception per Trace
                catch (ConfigurationErrorsException) {
                    LogException(AIExceptionToHandle);
                }
            }
            return true;
        }
    }
}
