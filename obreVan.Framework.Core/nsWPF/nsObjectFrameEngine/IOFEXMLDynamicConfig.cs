/*
 * Takes an array of member configurations and returns an updated array.
 */
namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine
{

    public interface IOFEXMLDynamicConfig
    {
        nsPersistent.TMemberConfig[] UpdateMemberConfig(nsPersistent.TMemberConfig[] AIMemberConfigs);
    }
}
