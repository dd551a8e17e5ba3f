/*
 * Extends the license server contract with overloads that take a client key, so listing and
 * locking licenses can be scoped to one caller.
 */
namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
    public interface IClientKeyedLicenseServer : ILicenseServer
    {
        System.Collections.Generic.IEnumerable<TLicense> GetAvailableLicenses(string AIClientKey);

        System.Collections.Generic.IEnumerable<TLicense> GetAvailableLicensesForProductApplication(TProduct AIProduct, string AIApplicationName, string AIClientKey);

        TLicenseLease LockLicense(TLicense AILicenseToLock, string AIClientKey);
    }
}
