/*
 * Holds the data of one error report: the application's name, company and version, the sender's
 * details and message, the error texts, and the paths of extra files. TErrorReportingClient fills
 * it and saves it with XamlWriter.
 */
namespace nsvalviZo.nsFramework.nsCore.nsExceptionHandling {
    using System;
    using System.Collections.Specialized;
    using System.Windows;

    public class TErrorReportDefinition {
        #region ' Constructor '
        public TErrorReportDefinition() {
            // Starts non-null so that AddRange can be called without a check.
            this.OptionalFiles = new StringCollection();
        }
        #endregion
        #region ' Properties '
        public string ApplicationName { get; set; }
        public string CompanyName { get; set; }
        public string Version { get; set; }

        public string Sender { get; set; }
        public string SenderMail { get; set; }
        public string SenderMessage { get; set; }

        public string ErrorMessage { get; set; }
        public string FullErrorDescription { get; set; }
        public StringCollection OptionalFiles { get; set; }
        #endregion

    }
}
