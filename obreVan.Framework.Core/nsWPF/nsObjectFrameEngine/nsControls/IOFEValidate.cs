/*
 * Single-method validation check that a control answers with true or false.
 */
namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsControls
{
    public interface IOFEValidate
    {
        bool IsValid();
    }
}
