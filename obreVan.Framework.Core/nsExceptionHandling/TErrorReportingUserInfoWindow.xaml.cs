/*
 * Modal dialog that collects contact, e-mail and description for an error report. It closes with
 * DialogResult true on Send and false on Cancel. The constructor binds both buttons to new
 * RoutedUICommands. When input is required, Send stays disabled until all three text boxes are
 * non-empty. The properties read the text boxes directly.
 */
namespace nsvalviZo.nsFramework.nsCore.nsExceptionHandling {
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public partial class TErrorReportingUserInfoWindow : Window {

        bool _isInputRequired;

        void AddCommandBindings() {
            // Commands are created per window, so each button reaches only this window's handlers.
            RoutedUICommand LSendCommand = new RoutedUICommand();
            _button_Send.Command = LSendCommand;
            this.CommandBindings.Add(
                new CommandBinding(
                    LSendCommand,
                    OnExecuteSendCommand,
                    OnCanExecuteSendCommand));

            RoutedUICommand LCancelCommand = new RoutedUICommand();
            _button_Cancel.Command = LCancelCommand;
            this.CommandBindings.Add(
                new CommandBinding(
                    LCancelCommand,
                    OnExecuteCancelCommand));
        }

        #region ' OnCanExecute SendCommand '
        private void OnCanExecuteSendCommand(object AISender, CanExecuteRoutedEventArgs AIArgs) {
            // Starts disabled, and each early return below leaves it false. The finally block
            // marks the query handled in every case so it does not route further.
            AIArgs.CanExecute = false;
            try {
                if (!_isInputRequired) {
                    AIArgs.CanExecute = true;
                    return;
                }
                if (string.IsNullOrEmpty(_textBox_Contact.Text)) {
                    return;
                }
                if (string.IsNullOrEmpty(_textBox_EMail.Text)) {
                    return;
                }
                if (string.IsNullOrEmpty(_textBox_Description.Text)){
                    return;
                }
                AIArgs.CanExecute = true;
            }
            finally {
                AIArgs.Handled = true;
            }
        }
        #endregion

        #region ' On Execute Send/Cancel Command '
        private void OnExecuteSendCommand(object AISender, ExecutedRoutedEventArgs AIArgs) {
            // This value is what ShowDialog returns to TErrorReportingClient.
            this.DialogResult = true;
            this.Close();
        }

        private void OnExecuteCancelCommand(object AISender, ExecutedRoutedEventArgs AIArgs) {
            this.DialogResult = false;
            this.Close();
        }
        #endregion

        #region ' Constructors '
        public TErrorReportingUserInfoWindow(bool AIIsInputRequired) {
            InitializeComponent();
            // Stored before the bindings exist and read on every CanExecute query.
            _isInputRequired = AIIsInputRequired;

            AddCommandBindings();
        }
        #endregion

        #region ' Properties '
        /// <summary>
        /// Returned exactly as entered, which may be empty when input is not required.
        /// </summary>
        public string Contact {
            get {
                return _textBox_Contact.Text;
            }
        }

        public string EMail {
            get {
                return _textBox_EMail.Text;
            }
        }

        public string Description {
            get {
                return _textBox_Description.Text;
            }
        }
        #endregion
    }
}
