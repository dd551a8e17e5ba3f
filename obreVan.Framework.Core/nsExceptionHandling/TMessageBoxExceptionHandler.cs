/*
 * Enterprise Library exception handler that unwraps a WCF FaultException<T> whose Detail is itself
 * an exception. When a WPF application is running, it shows the result in TExceptionDialog.
 * HandleException returns the possibly replaced exception to the policy.
 */
namespace nsvalviZo.nsFramework.nsCore.nsExceptionHandling {
    using System;
    using System.Collections.Specialized;
    using System.ServiceModel;
    using System.Windows;

    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
    using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration;

    using nsvalviZo.nsFramework.nsCore.nsExceptionHandling.nsExceptionDialog;

    [ConfigurationElementType(typeof(CustomHandlerData))]
    public class TMessageBoxExceptionHandler : IExceptionHandler {
        public delegate void HandleExceptionDelegate(Exception AIException);

        /// <summary>
        /// Recurses to the innermost exception first, and only that innermost one is checked for
        /// FaultException&lt;T&gt;; a fault that still has an inner exception is left as it is. If
        /// the inner chain changes, each outer level is rebuilt as a plain Exception with the same
        /// message and loses its type. Example: Exception("A") wrapping
        /// FaultException&lt;ArgumentException&gt; becomes Exception("A") wrapping that
        /// ArgumentException.
        /// </summary>
        private Exception RemoveAllFaultExceptions(Exception AIException) {
            if (AIException.InnerException != null) {
                Exception LInner = RemoveAllFaultExceptions(AIException.InnerException);
                // This is a reference comparison, so an unchanged inner chain returns the original
                // object untouched.
                return LInner == AIException.InnerException ? AIException : new Exception(AIException.Message, LInner);
            }
            Type LExceptionType = AIException.GetType();
            if (!(LExceptionType.IsGenericType && (LExceptionType.GetGenericTypeDefinition() == typeof(FaultException<>)))) {
                return AIException;
            }

            System.Reflection.PropertyInfo LDetailProperty = LExceptionType.GetProperty("Detail");
            if (LDetailProperty == null) {
                return AIException;
            }

            object LDetailValue = LDetailProperty.GetValue(AIException, null);
            if (LDetailValue == null) {
                return AIException;
            }

            Exception LInnerException = LDetailValue as Exception;
            if (LInnerException == null) {
                return AIException;
            }
            return (LInnerException);
        }

        private void HandleExceptionInternal(Exception AIException) {
            TExceptionDialog.ShowDialog(AIException);
        }

        public TMessageBoxExceptionHandler(NameValueCollection AIIgnore) {
        }

        public Exception HandleException(Exception AIException, Guid AIIdentity) {
            if (AIException == null) {
                throw new ArgumentNullException("AIException");
            }

            Exception Result = RemoveAllFaultExceptions(AIException);
            // Nothing to do if no application
            if (Application.Current == null) {
                return Result;
            }

            HandleExceptionInternal(Result);
            return (Result);
        }
    }
}
