/*
 * Hook for adjusting object frame engine member and type metadata, each call taking optional extra
 * arguments through params.
 */
namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine
{
    public interface IOFEXMLCustomize
    {
        void CustomizeMember(TOFEXMLMemberInfo AIMemberInfo, params object[] AIArgs);
        
        void CustomizeType(TOFEXMLTypeInfo AITypeInfo, params object[] AIArgs);
    }
}
