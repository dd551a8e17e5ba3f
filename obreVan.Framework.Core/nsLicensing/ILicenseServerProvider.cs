/*
 * Tracks which license server is current for one product and application, choosing among the
 * listed server informations.
 */
namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
    /// <summary>
    /// Inherits INotifyPropertyChanged so bound views can observe property changes.
    /// </summary>
    public interface ILicenseServerProvider : System.ComponentModel.INotifyPropertyChanged
    {
        void Init();

        void DeInit();

        /// <summary>
        /// A change made here is bracketed by the before and after current-server events below.
        /// </summary>
        void SetCurrentLicenseServer(TLicenseServerInfo AILicenseServerInfo);

        /// <summary>
        /// Raised without data, unlike the demo and server-change events, which carry provider
        /// event arguments.
        /// </summary>
        event System.EventHandler NoLicenseAvailable;

        event System.EventHandler<TLicenseServerProviderEventArgs> DemoLicenseAvailable;

        event System.EventHandler<TLicenseServerProviderEventArgs> BeforCurrentLicenseServerChanged;

        event System.EventHandler<TLicenseServerProviderEventArgs> AfterCurrentLicenseServerChanged;

        System.Collections.Generic.IEnumerable<TLicenseServerInfo> ServerInformations { get; }

        TLicenseServerInfo CurrentLicenseServer { get; }

        TProduct Product { get; }

        string ApplicationName { get; }
    }
}
