// Stand-in for the obreVan licence server (ILicenseServer; the real one is a company service that can't be had): it refuses every licence.
namespace nsvalviZo.nsFramework.nsCore.nsLicensing.nsServer
{
    using System.Collections.Generic;
    using nsvalviZo.nsFramework.nsCore;

    /// <summary>
    /// In-process licence server that grants nothing: it offers no licences, refuses every lock (null lease)
    /// and drops every lease on refresh. Licences stay in force.
    /// </summary>
    public sealed class TLicenseServer : ILicenseServer
    {
        public IEnumerable<TLicense> GetAvailableLicenses()
        {
            return new TLicense[0];
        }

        public IEnumerable<TLicense> GetAvailableLicensesForProductApplication(TProduct AIProduct, string AIApplicationName)
        {
            return new TLicense[0];
        }

        public TLicenseLease LockLicense(TLicense AILicense)
        {
            return null;
        }

        public void UnlockLicense(TLicenseLease AILease)
        {
        }

        public void RefreshLease(ref TLicenseLease AILease)
        {
            AILease = null;
        }

        public void Open()
        {
            IsOpen = true;
        }

        public void Close()
        {
            IsOpen = false;
        }

        public bool IsOpen { get; private set; }

        public bool IsLocal
        {
            get { return false; }
        }
    }
}
