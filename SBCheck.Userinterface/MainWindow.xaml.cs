namespace SBCheck.Userinterface
{
    using System.Windows;
    using DevExpress.Xpf.Grid;
    using SBCheck.Userinterface.Base.ViewModelHandling;

    /// <summary>
    /// The main window.
    /// </summary>
    public partial class MainWindow : WindowViewBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MainWindow"/> class.
        /// </summary>
        public MainWindow()
        {
            // This must run first: navBar and nbg_LV are created from the XAML and are null until
            // it has run.
            this.InitializeComponent();

            //  Default-Aktiv Leistungsverzeichnis gruppe
            this.navBar.ActiveGroup = this.nbg_LV;
            this.nbg_LV.IsExpanded = true;            
        }
    }
}
