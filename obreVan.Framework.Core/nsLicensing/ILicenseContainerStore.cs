/*
 * Internal store for a license container: initialized from a connection string, it adds, removes
 * or resets licenses, reports changes, and backs up or restores by path.
 */
namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
    internal interface ILicenseContainerStore
    {
        void Init(string AILicenseConnection);

        void AddLicense(TLicense AILicense);

        void RemoveLicense(TLicense AILicense);

        void Reset(TProduct AIProduct, bool AIIsDestroyed);

        void DeInit();

        void CreateBackup(string AIPath);

        void RestoreBackup(string AIPath);

        TLicenseContainer GetLicenseContainer();

        bool IsInitialized();

        bool HasChanged();
    }
}
