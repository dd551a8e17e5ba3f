/*
 * Decides for each member whether it is hidden, read-only, or editable.
 */
namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine
{
    public interface IOFEXMLMemberSelector
    {
        TMemberVisibility GetMemberDisplayState(TOFEXMLMemberInfo AIMemberInfo);
    }
}
