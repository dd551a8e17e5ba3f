/*
 * The constructor sets the static DevExpress AllowInfiniteGridSize flag, affecting every grid,
 * before InitializeComponent builds this control's XAML.
 */
namespace SBCheck.Userinterface {
    using System.Windows.Controls;
    using DevExpress.Xpf.Grid;
    
    
    /// <summary>
    /// Interaction logic for Leistungsverzeichnis.xaml
    /// </summary>
    public partial class Leistungsverzeichnis : UserControl {
        
        public Leistungsverzeichnis() {
            DataControlBase.AllowInfiniteGridSize = true;
            this.InitializeComponent();
        }
    }
}
