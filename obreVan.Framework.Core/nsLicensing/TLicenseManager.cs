using nsvalviZo.nsCommon.nsMisc.nsExceptions;
using nsvalviZo.nsCommon.nsMisc.nsLicensing;
using nsvalviZo.nsCommon.nsMisc.nsLicensing.nsServerContainer;

namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
    /// <summary>
    /// Every method forwards to LicenseStore from the base connection, so whether a service or a
    /// container file is used is fixed at construction.
    /// </summary>
    public class TLicenseManager : TLicenseContainerConnection
    {
        #region Constructor/Destructor

        /// <summary>Default constructor.
        ///   <para>
        /// Instances of component 'TLicenseManager' are client connections to a license container service or a license container.
        /// </para>
        ///   <para>
        /// If the store is a service, the client constructs a connection to that service. In the
        /// event that the service cannot be found, an exception is thrown.</para>
        /// </summary>
        /// <param name="AIStoreType">Informs the client whether the container to use is a service or a license container.</param>
        /// <param name="AILicenseConnection">
        /// If AIStoreType is slnsStoreTypeService then AILicenseConnection must be the name of the TdwsLicenseContainerService.<para>
        /// If AIStoreType is slnsStoreTypeContainer then AILicenseConnection must be the full path to a TdwsLicenseContainer.</para></param>
        public TLicenseManager(TLicenseContainerStoreType AIStoreType, string AILicenseConnection)
            : base(AIStoreType, AILicenseConnection)
        {
        }

        #endregion Constructor/Destructor

        #region Methods

        /// <summary>Creates a backup of the license container</summary>
        public void CreateBackup(string AIPath)
        {
            LicenseStore.CreateBackup(AIPath);
        }

        /// <summary>
        /// Restores product licenses from a backup of the license container
        /// </summary>
        public void RestoreBackup(string AIPath)
        {
            // This check runs before the store is touched, so the restore starts only after it
            // returns.
            AssertNotDestroyed();

            LicenseStore.RestoreBackup(AIPath);
        }

        /// <summary>
        /// Resets the licenses of the given product in the store.
        /// </summary>
        public void Reset(string AIProductID, string AIProductVersion)
        {
            // The ID and version are combined into one TProduct for the store; this method always
            // passes false as the second argument.
            LicenseStore.Reset(new TProduct(AIProductID, AIProductVersion), false);
        }

        #endregion Methods
    }
}
