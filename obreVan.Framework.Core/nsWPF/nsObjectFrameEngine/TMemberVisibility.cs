/*
 * Member display states ordered from hidden at 0 to read-write at 2.
 */
namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine
{
    public enum TMemberVisibility
    {
        InVisible				= 0,

        VisibleRead				= 1,

        VisibleReadWrite		= 2
    }
}
