/*
 * Abstract base for license stores. It records which backing kind a store is (a registry hive, an
 * XML file or SQL Server) and declares the write, read and delete operations on the container that
 * subclasses implement.
 */
using Microsoft.Win32;

using nsvalviZo.nsFramework.nsCore.nsLicensing.Registry;


namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
	public enum TLicenseContainerStoreType
	{
		cmStoreNone,
		cmStoreLocalMachine, 
		cmStoreCurrentUser, 
		cmStoreXMLFile,
		cmStoreSQLServer
	}


		
	public abstract class TLicenseContainerStore
	{
		private TLicenseContainerStoreType fLicenseStoreType;


		public TLicenseContainerStore(TLicenseContainerStoreType aLicenseStoreType)
		{
			fLicenseStoreType = aLicenseStoreType;
		}

		#region DataAccess
		public abstract void WriteLicenseContainer(TLicenseContainer AILicenseContainer);
		public abstract TLicenseContainer GetLicenseContainer();
		public abstract void DeleteLicenseContainer();
		#endregion

		public TLicenseContainerStoreType LicenseStoreType
		{
			get { return fLicenseStoreType; }
		}
	}
}
