/*
 * Holds an array of exceptions, binds it to a list and shows the full text of the selected
 * exception in a detail box. Setting Exceptions replaces null with an empty array, rebinds the
 * list and selects the first entry, or no entry for an empty array. OnExceptionSelectionChanged
 * then fills the details from the selection, or clears them when nothing is selected.
 */
namespace nsvalviZo.nsFramework.nsCore.nsExceptionHandling.nsExceptionControl {
    using System;
    using System.Windows.Controls;

    /// <summary>
    ///     Listet Exceptions (Meldungen) auf und zeigt die Details der gewählten Exception.
    /// </summary>
    public partial class TExceptionViewControl : UserControl {
        #region ' Fields '
        Exception[] _exceptions = new Exception[0];
        #endregion

        #region ' Constructor '
        public TExceptionViewControl() {
            InitializeComponent();
        }
        #endregion

        #region ' Properties '
        public Exception[] Exceptions {
            get {
                return _exceptions;
            }
            set {
                // Null becomes an empty array, so the getter never returns null and the Length
                // check below always works.
                _exceptions = value ?? new Exception[0];
                _exceptionList.ItemsSource = _exceptions;
                _exceptionList.SelectedIndex = _exceptions.Length > 0 ? 0 : -1;
            }
        }
        #endregion

        #region ' Event handler '
        private void OnExceptionSelectionChanged(object AISender, SelectionChangedEventArgs AIArgs) {
            Exception LException = _exceptionList.SelectedItem as Exception;
            // Exception.ToString gives type, message and stack trace, including inner exceptions,
            // not only the message.
            _exceptionDetails.Text = LException == null ? string.Empty : LException.ToString();
        }
        #endregion
    }
}
