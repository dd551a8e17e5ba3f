/*
 * Handler signature for lost-lease events, taking a sender and TOnLostLeaseEventArgs.
 */
namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
    public delegate void TOnLostLeaseEventHandler(object AISender, TOnLostLeaseEventArgs AIEventArgs);
}
