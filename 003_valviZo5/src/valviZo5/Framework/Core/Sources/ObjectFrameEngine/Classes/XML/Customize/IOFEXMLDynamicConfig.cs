namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine
{
    using nsPersistent = global::nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsPersistent;

    public interface IOFEXMLDynamicConfig
    {
        nsPersistent.TMemberConfig[] UpdateMemberConfig(nsPersistent.TMemberConfig[] AIMemberConfigs);
    }
}
