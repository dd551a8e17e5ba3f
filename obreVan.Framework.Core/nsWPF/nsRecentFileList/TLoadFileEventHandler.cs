/*
 * Handler signature for load-file events, carrying TLoadFileEventArgs alongside the sender.
 */
namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsRecentFileList
{
    public delegate void TLoadFileEventHandler(object AISender, TLoadFileEventArgs AIEventArgs);
}
