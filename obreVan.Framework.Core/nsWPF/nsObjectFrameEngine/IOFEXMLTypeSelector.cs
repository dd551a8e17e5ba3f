/*
 * Maps a type view to the type configuration used for it.
 */
namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine
{

    public interface IOFEXMLTypeSelector
    {
        nsPersistent.TTypeConfig GetTypeConfig(nsPersistent.TTypeView AIView);
    }
}
