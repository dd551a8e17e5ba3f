/*
 * Builds a license store from a store type through a factory, initializes it with a connection
 * string, and keeps it for the object's lifetime. Subclasses reach the store through LicenseStore.
 * TLicenseInfo hands out its container, and AssertNotDestroyed throws when that container reports
 * itself destroyed.
 */
using System.ServiceModel;
using System.ServiceModel.Discovery;

namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
	// ------------------------------------------------------------------------------------
	// TLicenseContainerConnection
	// ------------------------------------------------------------------------------------
	public class TLicenseContainerConnection
	{
		private ILicenseContainerStore fLicenseStore;
		
		public TLicenseContainerConnection(TLicenseContainerStoreType AIStoreType, string AILicenseConnection)
		{
			fLicenseStore = TLicenseContainerStoreFactory.Create(AIStoreType);
			// Init runs straight after creation, and fLicenseStore is set only here, so every
			// later read uses this initialized store.
			fLicenseStore.Init(AILicenseConnection);
		}
        

		#region Data Access
		internal ILicenseContainerStore LicenseStore
		{
            get { return fLicenseStore; }
		}

		protected void AssertNotDestroyed()
		{
			// The container is fetched anew from the store on each call, not cached.
			if (LicenseStore.GetLicenseContainer().IsDestroyed)
				throw new TLicenseException(15u, 29u, 1u);
		}
		#endregion
	}

	// ------------------------------------------------------------------------------------
	// TLicenseInfo
	// ------------------------------------------------------------------------------------
	public sealed class TLicenseInfo : TLicenseContainerConnection
	{
		public TLicenseInfo(TLicenseContainerStoreType AIStoreType, string AILicenseConnection) : base(AIStoreType, AILicenseConnection)
		{
		}

		#region Licensing
		public TLicenseContainer GetLicenseContainer()
		{
			return LicenseStore.GetLicenseContainer();
		}

		#endregion
	}
}
