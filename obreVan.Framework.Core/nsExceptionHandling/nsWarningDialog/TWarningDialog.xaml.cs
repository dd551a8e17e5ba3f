/*
 * Modal WPF window that lists exceptions under the application's icon, name and company. The
 * static ShowDialog overloads turn a single exception into an array and take a missing name and
 * company from TExceptionDialogSettings.Default. They return false for empty input, and they send
 * any failure while building or showing the window through TExceptionPolicy instead of throwing
 * it. BuildExceptions turns plain messages into exceptions for the dialog.
 */
namespace nsvalviZo.nsFramework.nsCore.nsExceptionHandling.nsWarningDialog {
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Diagnostics;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Media.Imaging;
    using System.Windows.Interop;
    using System.Windows.Media;

    using nsvalviZo.nsFramework.nsCore.nsExceptionHandling.nsExceptionDialog;

    public partial class TWarningDialog : Window {
        /// <summary>
        /// Dependency properties with an empty-string default, read and written through the Company
        /// and ApplicationName wrappers.
        /// </summary>
        public static readonly DependencyProperty CompanyProperty =
            DependencyProperty.Register(
                "Company",
                typeof(string),
                typeof(TWarningDialog),
                new UIPropertyMetadata(string.Empty));

        public static readonly DependencyProperty ApplicationNameProperty =
            DependencyProperty.Register(
                "ApplicationName",
                typeof(string),
                typeof(TWarningDialog),
                new UIPropertyMetadata(string.Empty));

        public static bool? ShowDialog(Exception AIException) {
            if (AIException == null) {
                return false;
            }
            return ShowDialog(new Exception[] { AIException });
        }

        /// <summary>
        /// If the settings hold an empty name or company, the four-argument overload returns false
        /// and shows nothing.
        /// </summary>
        public static bool? ShowDialog(Exception[] AIExceptions) {
            if (AIExceptions == null || AIExceptions.Length < 1) {
                return false;
            }
            return ShowDialog( 
                AIExceptions,
                TExceptionDialogSettings.Default.ApplicationName,
                TExceptionDialogSettings.Default.Company);
        }

        public static bool? ShowDialog(Exception AIException, string AIApplicationName, string AICompanyName) {
            if (AIException == null) {
                return false;
            }
            return ShowDialog(new Exception[] { AIException }, AIApplicationName, AICompanyName);
        }

        /// <summary>
        /// False covers both a rejected input and a dialog that was shown but not confirmed, so
        /// callers cannot tell these apart.
        /// </summary>
        public static bool? ShowDialog(Exception[] AIExceptions, string AIApplicationName, string AICompanyName) {

            if (AIExceptions == null || AIExceptions.Length < 1) {
                return false;
            }
            if (string.IsNullOrEmpty(AIApplicationName)) {
                return false;
            }
            if (string.IsNullOrEmpty(AICompanyName)) {
                return false;
            }

            // Construction can throw, for example when there is no main module or when the main
            // module cannot be loaded as an assembly. Such an exception goes to the dialog's
            // resource-named policy, and false is returned.
            try {
                TWarningDialog LDialog = new TWarningDialog();
                LDialog.ApplicationName = AIApplicationName;
                LDialog.Company = AICompanyName;
                LDialog.DisplayExceptions = AIExceptions;
                return LDialog.ShowDialog();
            }
            catch (Exception LException) {
                TExceptionPolicy.HandleException(LException, TWarningDialogRES.Exception_PolicyName);
            }
            return false;
        }

        /// <summary>
        /// Each message becomes one Exception, in the same order. An empty array yields an empty
        /// array, which ShowDialog rejects with false.
        /// </summary>
        public static Exception[] BuildExceptions(string[] AIMessages) {
            if (AIMessages == null) {
                throw new ArgumentNullException("AIMessages");
            }

            List<Exception> Result = new List<Exception>();
            foreach (string LMessage in AIMessages) {
                Result.Add(new Exception(LMessage));
            } 
            return Result.ToArray();
        }

        public TWarningDialog() {
            InitializeComponent();
            // These defaults come from settings, and the static ShowDialog overwrites them with
            // its own arguments.
            this.Company = TExceptionDialogSettings.Default.Company;
            this.ApplicationName = TExceptionDialogSettings.Default.ApplicationName;

            Process LCurrentProess = Process.GetCurrentProcess();
            ProcessModule LMainModule = LCurrentProess.MainModule;
            LCurrentProess.Dispose();
            if (LMainModule == null) {
                throw new InvalidOperationException(TWarningDialogRES.Exception_MainModuleNotExist);
            }

            // Assembly.LoadFile throws if the main module is not a managed assembly. The icon is
            // the one associated with the loaded file's path.
            Assembly LAssembly = Assembly.LoadFile(LMainModule.FileName);
            Icon LAppIcon = System.Drawing.Icon.ExtractAssociatedIcon(LAssembly.Location);
            // Converts the GDI icon to a WPF ImageSource at the icon's full width and height.
            ImageSource LImageSource = Imaging.CreateBitmapSourceFromHIcon(
                LAppIcon.Handle,
                new Int32Rect(0, 0, LAppIcon.Width, LAppIcon.Height),
                BitmapSizeOptions.FromEmptyOptions());
            LAppIcon.Dispose();
            _applicationImage.Source = LImageSource;
        }

        public string Company {
            get {
                return (string)GetValue(CompanyProperty);
            }
            set {
                SetValue(CompanyProperty, value);
            }
        }

        public string ApplicationName {
            get {
                return (string)GetValue(ApplicationNameProperty);
            }
            set {
                this.SetValue(ApplicationNameProperty, value);
            }
        }

        public Exception[] DisplayExceptions {
            get {
                return _exceptionViewControl.Exceptions;
            }
            set {
                // Null is rejected, while an empty array is passed through to the view control.
                if (value == null) {
                    throw new ArgumentNullException("DisplayExceptions");
                }
                _exceptionViewControl.Exceptions = value;
            }
        }

        private void OnOkClick(object sender, RoutedEventArgs e) {
            // Setting DialogResult closes the modal window and makes ShowDialog return true.
            this.DialogResult = true;
        }
    }
}
