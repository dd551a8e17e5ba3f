/*
 * Sends an error report in three steps: ask the user for details, write the report as a XAML file
 * in the temp folder, and start a separate reporting executable with that file's path. The
 * SendErrorReport overloads show TErrorReportingUserInfoWindow and go on only when the user
 * confirms. SendErrorReportInternal then raises BeforSendErrorReport so subscribers can add files,
 * builds the definition file and launches the process.
 */
namespace nsvalviZo.nsFramework.nsCore.nsExceptionHandling {
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Markup;
    using System.Windows;
    using System.Collections.Generic;

    public class TErrorReportingClient {
        #region ' Fields '
        string _applictaionName;
        string _companyName;
        string _version;
        /// <summary>
        /// True only while the parameterless SendErrorReport runs, and passed to the window as its
        /// input-required flag.
        /// </summary>
        bool _isManuelSend;
        #endregion

        #region ' Events (BeforSendErrorReport) '
        public event EventHandler<TErrorReportingClientEventArgs> BeforSendErrorReport;

        private void RaiseBeforSendErrorReport(TErrorReportingClientEventArgs AIArgs) {
            // Copying the delegate to a local means that a handler removed between the null check
            // and the call cannot cause a null invocation.
            EventHandler<TErrorReportingClientEventArgs> LTempEventHandler = this.BeforSendErrorReport;
            if (LTempEventHandler != null) {
                LTempEventHandler(this, AIArgs);
            }
        }
        #endregion

        #region '  Helper (SendErrorReportInternal)  '
        private void SendErrorReportInternal(
            string AISender,
            string AISenderMail,
            string AISenderMessage,
            string AIErrorMessage,
            string AIFullErrorDescription) {

            // Handlers fill LArgs.IncludingFiles during the event, and the list is read only after
            // the event returns, so the files they add go into the report.
            TErrorReportingClientEventArgs LArgs = new TErrorReportingClientEventArgs();

            //Aufruf des Events: Aufruf, vor dem Senden eines Fehlers
            RaiseBeforSendErrorReport(LArgs);
            string LDefinitionFilePath = BuildErrorReportDefinitionFile(
                AISender,
                AISenderMail,
                AISenderMessage,
                AIErrorMessage,
                AIFullErrorDescription,
                LArgs.IncludingFiles);

            ProcessStartInfo LProcessInfo = BuildProcessStartInfo(LDefinitionFilePath);
            // The started process is not waited on. Process.Start may return null, which is why
            // the null-conditional is used, and a returned Process object is disposed right away.
            Process.Start(LProcessInfo)?.Dispose();
        }

        private string BuildErrorReportDefinitionFile(
            string AISender,
            string AISenderMail,
            string AISenderMessage,
            string AIErrorMessage,
            string AIFullErrorDescription,
            List<string> AIFilesToInclude) {

            // Defintion Inhalt erstellen
            TErrorReportDefinition LDefinition = new TErrorReportDefinition();
            LDefinition.ApplicationName = _applictaionName;
            LDefinition.CompanyName = _companyName;
            LDefinition.Version = _version;

            LDefinition.Sender = AISender;
            LDefinition.SenderMail = AISenderMail;
            LDefinition.SenderMessage = AISenderMessage;

            LDefinition.ErrorMessage = AIErrorMessage;
            LDefinition.FullErrorDescription = AIFullErrorDescription;
            if (AIFilesToInclude.Count > 0) {
                LDefinition.OptionalFiles.AddRange(AIFilesToInclude.ToArray());
            }

            // Speichert Definition als serialisiertes Xaml Objekt am TempPath
            string LFilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".xaml");
            FileStream LStream = File.Open(LFilePath, FileMode.Create, FileAccess.Write);
            try {
                XamlWriter.Save(LDefinition, LStream);
                LStream.Flush();
                return LFilePath;
            }
            finally {
                // Closing in finally releases the file handle even if XamlWriter.Save throws. The
                // file is also closed before its path reaches the child process.
                LStream.Close();
            }
        }

        private ProcessStartInfo BuildProcessStartInfo(string AIErrorReportingDefinitionFilePath) {
            string LPathToExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "obreVan.ErrorReporting.Client.exe");
            return new ProcessStartInfo {
                WindowStyle = ProcessWindowStyle.Hidden,
                FileName = LPathToExe,
                CreateNoWindow = true,
                Arguments = string.Format(
                TErrorReportingClientRES.Value_CommandLineFormat,
                AIErrorReportingDefinitionFilePath)
            };
        }
        #endregion

        #region ' Constructor (TErrorReportingClient) '
        public TErrorReportingClient(string AIApplicationName, string AICompanyName, string AIVersion) {
            // All three values go into every report, so empty ones are rejected here, at
            // construction.
            if (string.IsNullOrEmpty(AIApplicationName)) {
                throw new ArgumentNullException("AIApplicationName");
            }
            if (string.IsNullOrEmpty(AICompanyName)) {
                throw new ArgumentNullException("AICompanyName");
            }
            if (string.IsNullOrEmpty(AIVersion)) {
                throw new ArgumentNullException("AIVersion");
            }

            _applictaionName = AIApplicationName;
            _companyName = AICompanyName;
            _version = AIVersion;
        }
        #endregion

        #region ' SendErrorReport (Overloads) '
        public void SendErrorReport() {
            // The flag is set before the call and cleared in finally. This makes the window demand
            // contact, e-mail and description for a user-started report, and the default returns
            // even if sending throws.
            _isManuelSend = true;
            try {
                // The same resource text serves as both message and description, so the overload's
                // two emptiness checks pass as long as that resource is not empty.
                SendErrorReport(TErrorReportingClientRES.Value_OnlyUserMessage, TErrorReportingClientRES.Value_OnlyUserMessage);
            }
            finally {
                _isManuelSend = false;
            }
        }

        public void SendErrorReport(string AIErrorMessage, string AIFullErrorDescription) {
            if (string.IsNullOrEmpty(AIErrorMessage)) {
                throw new ArgumentNullException("AIErrorMessage");
            }
            if (string.IsNullOrEmpty(AIFullErrorDescription)) {
                throw new ArgumentNullException("AIFullErrorDescription");
            }

            TErrorReportingUserInfoWindow LUserWindow = new TErrorReportingUserInfoWindow(_isManuelSend);
            // ShowDialog gives false or null when the user cancels or closes the window; only an
            // explicit true sends the report.
            if (LUserWindow.ShowDialog() != true) {
                return;
            }

            SendErrorReportInternal(
                LUserWindow.Contact,
                LUserWindow.EMail,
                LUserWindow.Description,
                AIErrorMessage,
                AIFullErrorDescription);
        }
        #endregion
    }
}
