/*
 * Modal window that shows one exception through the exception view control, titled with the
 * configured application name and showing the main executable's icon. The user can send the
 * exception as an error report. ShowDialog builds the window, hands it a one-element array and
 * returns the dialog result. Any failure while building or showing the window goes to the
 * exception policy and yields false. Sending reads application name and company from
 * TExceptionDialogSettings and the version from the entry assembly. It then reports the message
 * and full text of the first exception.
 */
namespace nsvalviZo.nsFramework.nsCore.nsExceptionHandling.nsExceptionDialog {
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Interop;
    using System.Windows.Media.Imaging;

    /// <summary>
    ///     Zeigt eine Exception an und sendet auf Wunsch einen Fehlerbericht (TErrorReportingClient).
    /// </summary>
    public partial class TExceptionDialog : Window {
        #region ' ShowDialog '
        /// <summary>
        /// A null exception returns false without opening a window; OK sets DialogResult to true.
        /// </summary>
        public static bool? ShowDialog(Exception AIException) {
            if (AIException == null) {
                return false;
            }
            try {
                TExceptionDialog LDialog = new TExceptionDialog();
                LDialog._exceptionViewControl.Exceptions = new Exception[] { AIException };
                return LDialog.ShowDialog();
            }
            catch (Exception LException) {
                TExceptionPolicy.HandleException(LException, TExceptionDialogRES.Exception_PolicyName);
            }
            return false;
        }
        #endregion

        #region ' Constructor '
        public TExceptionDialog() {
            InitializeComponent();
            this.Title = TExceptionDialogSettings.Default.ApplicationName;
            _exceptionCollectionMessage.Text = TExceptionDialogRES.UI_ExceptionCollectionMessage;

            // Without a main module the constructor throws, and ShowDialog then catches it and
            // routes it to the policy.
            Process LCurrentProcess = Process.GetCurrentProcess();
            ProcessModule LMainModule = LCurrentProcess.MainModule;
            LCurrentProcess.Dispose();
            if (LMainModule == null) {
                throw new InvalidOperationException(TExceptionDialogRES.Exception_MainModuleNotExist);
            }
            // The icon associated with the running executable becomes a WPF bitmap source; the GDI
            // icon is disposed once that source has been created.
            Icon LAppIcon = System.Drawing.Icon.ExtractAssociatedIcon(LMainModule.FileName);
            _applicationImage.Source = Imaging.CreateBitmapSourceFromHIcon(
                LAppIcon.Handle,
                new Int32Rect(0, 0, LAppIcon.Width, LAppIcon.Height),
                BitmapSizeOptions.FromEmptyOptions());
            LAppIcon.Dispose();
        }
        #endregion

        #region ' Event handler '
        /// <summary>
        /// Empty ApplicationName or Company throws before any sending, and that exception, like any
        /// failure of the send itself, ends in the message box below. The button stays enabled in
        /// that case.
        /// </summary>
        private void OnSendErrorReportClick(object AISender, RoutedEventArgs AIArgs) {
            try {
                TExceptionDialogSettings LSettings = TExceptionDialogSettings.Default;
                if (string.IsNullOrEmpty(LSettings.ApplicationName)) {
                    throw new InvalidOperationException(TExceptionDialogRES.Exception_ApplicationNameIsNotSet);
                }
                if (string.IsNullOrEmpty(LSettings.Company)) {
                    throw new InvalidOperationException(TExceptionDialogRES.Exception_CompanyNameIsNotSet);
                }
                // GetEntryAssembly can return null, for example when the process was not started
                // from a managed executable; this library's assembly then supplies the version.
                Assembly LEntryAssembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
                // Index 0 relies on Exceptions having been set, as ShowDialog does; an empty array
                // throws here and is reported in the message box.
                Exception LException = _exceptionViewControl.Exceptions[0];

                // The send runs synchronously on the UI thread, so the wait text and cursor are
                // set first and the finally block restores both even when sending throws.
                _waitingMessage.Text = TExceptionDialogRES.UI_WaitingByDumpProcessMessage;
                Mouse.OverrideCursor = Cursors.Wait;
                try {
                    new TErrorReportingClient(
                        LSettings.ApplicationName,
                        LSettings.Company,
                        LEntryAssembly.GetName().Version.ToString()).SendErrorReport(LException.Message, LException.ToString());
                }
                finally {
                    Mouse.OverrideCursor = null;
                    _waitingMessage.Text = string.Empty;
                }
                // Disabled only after a successful send, so each dialog sends at most one report
                // while failed attempts can be retried.
                _sendErrorReportButton.IsEnabled = false;
            }
            catch (Exception LErrorReportException) {
                MessageBox.Show(
                    this,
                    string.Format(TExceptionDialogRES.UI_MessageBoxMessage_ErrorReportException, LErrorReportException.Message),
                    TExceptionDialogRES.UI_MessageBoxCaption_ErrorReportException,
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        private void OnOkClick(object AISender, RoutedEventArgs AIArgs) {
            this.DialogResult = true;
        }
        #endregion
    }
}
