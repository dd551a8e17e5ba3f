namespace SBCheck.Userinterface
{
    using System.Windows;
    using SBCheck.Userinterface.Base.ViewModelHandling;

    /// <summary>
    /// Interaction logic for InfoFenster.xaml
    /// </summary>
    public partial class InfoFenster : WindowViewBase
    {
        public InfoFenster()
        {
            // The XAML must set an InfoFensterVM as DataContext during InitializeComponent;
            // otherwise this cast throws.
            InitializeComponent();
            
            // Register the Event for close Window
            ((InfoFensterVM)DataContext).OnClose += InfoFensterVM_OnClose;
        }

        private void InfoFensterVM_OnClose()
        {
            Close();
        }
    }
}
