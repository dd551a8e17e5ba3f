/*
 * Collects the messages of exceptions that pass through an Enterprise Library exception-handling
 * policy into one list shared by the whole process, so a caller can read them afterwards.
 * HandleException adds each message and returns the exception unchanged. GetErrorList hands out
 * the live list, and ResetErrorList swaps in a new one.
 */
namespace nsvalviZo.nsFramework.nsCore.nsExceptionHandling {
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Security.Permissions;
    using System.Windows;
    using System.Windows.Markup;
    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
    using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration;

    [ConfigurationElementType(typeof(CustomHandlerData))]
    public class TCollectingExceptionHandler : IExceptionHandler {
        private static List<string> _errorList = new List<string>();

        public static List<string> GetErrorList() {
            return _errorList;
        }

        public static void ResetErrorList() {
            // This assigns a new list instead of clearing the old one, so a list obtained earlier
            // from GetErrorList keeps its old messages and receives no new ones.
            _errorList = new List<string>();
        }

        public TCollectingExceptionHandler(NameValueCollection AIIgnore) {
        }

        public Exception HandleException(Exception AIException, Guid AIHandlingInstanceId) {
            if (AIException == null) {
                throw new ArgumentNullException("AIException");
            }
            _errorList.Add(AIException.Message);
            return AIException;
        }
    }
}
