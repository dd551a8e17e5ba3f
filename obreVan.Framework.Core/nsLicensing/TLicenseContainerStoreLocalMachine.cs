/*
 * Keeps license data in the local-machine registry hive, using the same write and read steps as
 * the current-user store but through a local-machine key.
 */
using Microsoft.Win32;

using nsvalviZo.nsFramework.nsCore.nsLicensing.Registry;


namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
	public class TLicenseContainerStoreLocalMachine : TLicenseContainerStoreRegistry
	{
		public TLicenseContainerStoreLocalMachine() : base(TLicenseContainerStoreType.cmStoreLocalMachine)
		{
		}

		protected override void DoWriteRegistry(string AIKeyPath, TRegistryValues AIValues)
		{
			TRegistryLocalMachineKey RegKey = new TRegistryLocalMachineKey();
			RegKey.Key = AIKeyPath;
			RegKey.OpenForWrite();
			RegKey.WriteRegistryValues(AIValues);
			RegKey.Close();
		}
		protected override TRegistryKeyValues DoReadRegistry(string AIKeyPath)
		{
			TRegistryValues RegistryValues = TRegistryValues.Create();
			TRegistryLocalMachineKey RegKey = new TRegistryLocalMachineKey();
			TRegistryKeyValues Result = new TRegistryKeyValues();
			RegKey.Key = AIKeyPath;
			// On a failed open, Result keeps KeyName and RegistryKeyValues unset, so callers get
			// an unfilled object, not null.
			if (RegKey.OpenForRead())
			{
				RegKey.ReadRegistryValues(RegistryValues);
				Result.KeyName = AIKeyPath;
				Result.RegistryKeyValues = RegistryValues;
			}
			// The key is closed on both paths.
			RegKey.Close();

			return Result;
		}
	}
}
