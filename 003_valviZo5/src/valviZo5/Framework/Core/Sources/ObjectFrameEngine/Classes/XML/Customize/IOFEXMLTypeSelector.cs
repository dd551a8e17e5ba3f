namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine
{
    using nsPersistent = global::nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsPersistent;

    public interface IOFEXMLTypeSelector
    {
        nsPersistent.TTypeConfig GetTypeConfig(nsPersistent.TTypeView AIView);
    }
}
