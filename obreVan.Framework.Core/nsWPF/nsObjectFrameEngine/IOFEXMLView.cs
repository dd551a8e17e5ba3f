/*
 * Minimal view contract whose single member asks the view to refresh.
 */
namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine
{
    public interface IOFEXMLView
    {
        void Refresh();
    }
}
