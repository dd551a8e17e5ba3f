/*
 * Tests the file-based licence container, kept in a folder named after a unique connection string
 * under the common application data folder. Each test opens a TLicenseManager and a TLicenseInfo
 * on that connection. It changes the container through Reset, backup and restore, a flipped byte
 * or an added licence, then reads the container back. The checks cover its product, its licences
 * and its destroyed state. Dispose removes the folder and the temp backup file after each test.
 */
namespace nsvalviZo.nsFramework.nsCore.nsLicensing.nsTests
{
    using System;
    using System.IO;
    using Xunit;

    /// <summary>Licence container administration (FileIO store under the common application data folder).</summary>
    public class TLicenseManagerTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own GUID and its own
        /// container folder.
        /// </summary>
        private readonly string _sConnection = "obreVanTest_" + Guid.NewGuid().ToString("N");
        /// <summary>
        /// GetTempFileName creates an empty file. CreateBackup writes into it, and Dispose deletes
        /// it.
        /// </summary>
        private readonly string _sBackup = Path.GetTempFileName();

        private string ContainerFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), _sConnection); }
        }

        public void Dispose()
        {
            if (Directory.Exists(ContainerFolder)) { Directory.Delete(ContainerFolder, true); }
            File.Delete(_sBackup);
        }

        [Fact]
        public void FreshContainerIsEmpty_ResetBackupAndRestoreGiveBackTheSameContainer()
        {
            var lManager = new TLicenseManager(TLicenseContainerStoreType.FileIO, _sConnection);
            var lInfo = new TLicenseInfo(TLicenseContainerStoreType.FileIO, _sConnection);

            // Reading the container creates lc.dat, which then holds an empty product, no licences
            // and no destroyed flag.
            var lFresh = lInfo.GetLicenseContainer();
            Assert.True(File.Exists(Path.Combine(ContainerFolder, "lc.dat")));
            Assert.True(lFresh.Product.IsEmpty);
            Assert.False(lFresh.IsDestroyed);
            Assert.Empty(lFresh.GetLicenses());
            Assert.Empty(lFresh.GetLicensesAvailable());

            lManager.Reset("PID", "1.0");
            lManager.CreateBackup(_sBackup);
            // Resetting with an empty id and version leaves an empty product, so the restore below
            // must bring back PID and 1.0.
            lManager.Reset(string.Empty, string.Empty);
            Assert.True(lInfo.GetLicenseContainer().Product.IsEmpty);

            lManager.RestoreBackup(_sBackup);
            var lRestored = lInfo.GetLicenseContainer();
            Assert.Equal("PID", lRestored.Product.ID);
            Assert.Equal("1.0", lRestored.Product.Version);
            Assert.False(lRestored.IsDestroyed);
            Assert.Empty(lRestored.GetLicenses());
        }

        [Fact]
        public void ChangedByte_ContainerIsDestroyedWithReason_AndRestoreIsRefused()
        {
            var lManager = new TLicenseManager(TLicenseContainerStoreType.FileIO, _sConnection);
            lManager.Reset("PID", "1.0");
            lManager.CreateBackup(_sBackup);

            var lFile = Path.Combine(ContainerFolder, "lc.dat");
            var lBytes = File.ReadAllBytes(lFile);
            // Flipping the lowest bit of the middle byte changes the content but keeps the file
            // length.
            lBytes[lBytes.Length / 2] ^= 0x01;
            File.WriteAllBytes(lFile, lBytes);

            var lContainer = new TLicenseInfo(TLicenseContainerStoreType.FileIO, _sConnection).GetLicenseContainer();
            Assert.True(lContainer.IsDestroyed);
            Assert.False(string.IsNullOrEmpty(lContainer.ReasonForDestroy));
            // Restore throws while the container is destroyed, even with a backup taken before the
            // change.
            Assert.Throws<TLicenseException>(() => lManager.RestoreBackup(_sBackup));
        }

        [Fact]
        public void LicenseOfAnotherMachine_ContainerIsDestroyedWithHardwareChanged()
        {
            var lManager = new TLicenseManager(TLicenseContainerStoreType.FileIO, _sConnection);
            lManager.Reset("PID", "1.0");
            // The request's last argument is a 64-character string. Adding the licence built from
            // it makes the container report UI_Failure_HardwareChanged.
            var lRequest = new TRequestSettings(Guid.NewGuid(), DateTime.Now, _sConnection, "PID", "1.0", "App", "1", "ns", new string('0', 64));
            var lResponse = new TResponseSettings(1, "Normal", string.Empty, "NORMAL", string.Empty, string.Empty, string.Empty, TimeSpan.MaxValue);
            lManager.LicenseStore.AddLicense(new TLicenseNormal(new TActivationSettings(lRequest, lResponse), "obreVan"));

            var lContainer = new TLicenseInfo(TLicenseContainerStoreType.FileIO, _sConnection).GetLicenseContainer();
            Assert.True(lContainer.IsDestroyed);
            Assert.Equal(TLicenseRES.UI_Failure_HardwareChanged, lContainer.ReasonForDestroy);
        }
    }
}
