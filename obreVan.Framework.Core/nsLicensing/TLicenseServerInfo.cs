/*
 * Declares a public type with no members and no state.
 */
namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
    public class TLicenseServerInfo
    {
    }
}
