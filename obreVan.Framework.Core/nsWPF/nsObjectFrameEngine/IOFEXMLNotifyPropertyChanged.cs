/*
 * Exposes its own property-changed event, separate from INotifyPropertyChanged's PropertyChanged.
 */
namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine
{
    public interface IOFEXMLNotifyPropertyChanged
    {
        event global::System.ComponentModel.PropertyChangedEventHandler OFEXMLPropertyChanged;
    }
}
