namespace SBCheck.Userinterface
{
    using System.Windows;

    /// <summary>
    /// Interaction logic for NotImportedElementsV.xaml
    /// </summary>
    public partial class NotImportedElementsV : Window
    {
        /// <summary>
        /// DataContext is set by the caller before Show, not here.
        /// </summary>
        public NotImportedElementsV()
        {
            InitializeComponent();
        }
    }
}
