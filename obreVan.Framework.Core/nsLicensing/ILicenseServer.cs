/*
 * Lists available licenses, optionally by product and application name, and turns a locked license
 * into a lease that is unlocked or refreshed later.
 */
namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
    public interface ILicenseServer
    {
        System.Collections.Generic.IEnumerable<TLicense> GetAvailableLicenses();

        System.Collections.Generic.IEnumerable<TLicense> GetAvailableLicensesForProductApplication(TProduct AIProduct, string AIApplicationName);

        TLicenseLease LockLicense(TLicense AILicense);

        void UnlockLicense(TLicenseLease AILease);

        /// <summary>
        /// Passed by ref, so an implementation may replace the caller's lease.
        /// </summary>
        void RefreshLease(ref TLicenseLease AILease);

        void Open();

        void Close();

        bool IsOpen { get; }

        bool IsLocal { get; }
    }
}
