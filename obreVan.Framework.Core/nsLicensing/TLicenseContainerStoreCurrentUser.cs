/*
 * Keeps license data in the current-user registry hive. A write opens the key for writing, writes
 * the given values and closes it. A read fills a fresh value set only when the key opens.
 */
using Microsoft.Win32;

using nsvalviZo.nsFramework.nsCore.nsLicensing.Registry;


namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
	public class TLicenseContainerStoreCurrentUser : TLicenseContainerStoreRegistry
	{
		public TLicenseContainerStoreCurrentUser() : base(TLicenseContainerStoreType.cmStoreCurrentUser)
		{
		}

		protected override void DoWriteRegistry(string AIKeyPath, TRegistryValues AIValues)
		{
			TRegistryCurrentUserKey RegKey = new TRegistryCurrentUserKey();
			RegKey.Key = AIKeyPath;
			RegKey.OpenForWrite();
			RegKey.WriteRegistryValues(AIValues);
			RegKey.Close();
		}
		protected override TRegistryKeyValues DoReadRegistry(string AIKeyPath)
		{

			TRegistryValues RegistryValues = TRegistryValues.Create();
			TRegistryCurrentUserKey RegKey = new TRegistryCurrentUserKey();
			TRegistryKeyValues Result = new TRegistryKeyValues();
			RegKey.Key = AIKeyPath;
			// When the key can't be opened, Result comes back with KeyName and RegistryKeyValues
			// left unset rather than as null.
			if (RegKey.OpenForRead())
			{
				RegKey.ReadRegistryValues(RegistryValues);
				Result.KeyName = AIKeyPath;
				Result.RegistryKeyValues = RegistryValues;
			}
			// Close runs whether or not the open succeeded.
			RegKey.Close();

			return Result;
		}
	}
}
