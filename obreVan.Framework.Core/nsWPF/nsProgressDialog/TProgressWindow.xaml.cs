using System.Windows;

namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsProgressDialog
{
    /// <summary>
    /// Fortschrittsfenster; wird von TProgressWindowManager auf einem eigenen STA-Thread angezeigt.
    /// </summary>
    public partial class TProgressWindow : Window
    {
        /// <summary>
        /// Created, shown and closed only on the dialog thread. Its controls are changed only
        /// through that thread's dispatcher.
        /// </summary>
        public TProgressWindow()
        {
            InitializeComponent();
        }
    }
}
