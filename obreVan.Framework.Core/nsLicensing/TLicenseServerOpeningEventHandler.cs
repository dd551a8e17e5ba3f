/*
 * Handler signature taking a sender and license-server-opening event arguments.
 */
namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
    public delegate void TLicenseServerOpeningEventHandler(object AISender, TLicenseServerOpeningEventArgs AIEventArgs);
}
