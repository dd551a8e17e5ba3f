using System.ServiceModel;
using System.ServiceModel.Discovery;

namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
	// ------------------------------------------------------------------------------------
	// TLicenseContainerConnection
	// ------------------------------------------------------------------------------------
	public class TLicenseContainerConnection
	{
		private TLicenseContainerStore fLicenseStore;
		
		public TLicenseContainerConnection(TLicenseContainerStoreType AIStoreType, string AILicenseConnection)
		{
			switch (AIStoreType)
			{
					case TLicenseContainerStoreType.cmStoreXMLFile :
						fLicenseStore = null;
						break;
					case TLicenseContainerStoreType.cmStoreSQLServer :
						fLicenseStore = new TLicenseContainerStoreSQLServer(AILicenseConnection);
						break;
			}
		}
        

		#region Data Access
		protected TLicenseContainerStore LicenseStore
		{
            get { return fLicenseStore; }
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
