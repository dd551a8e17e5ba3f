/*
 * Lets a control receive its owner, typed only as object.
 */
namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsControls
{
    public interface IOFESetMyOwner
    {
        void SetOwner(object AIOwner);
    }
}
