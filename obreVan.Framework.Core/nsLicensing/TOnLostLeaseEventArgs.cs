/*
 * Event arguments with no members; they carry no data beyond EventArgs.
 */
namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
    public class TOnLostLeaseEventArgs : System.EventArgs
    {
    }
}
