/*
 * Exposes two application-scoped settings, ApplicationName and Company, read from the host
 * application's configuration through one shared synchronized instance. Both default to an empty
 * string, which TExceptionDialog treats as not set and refuses to send a report.
 */
namespace nsvalviZo.nsFramework.nsCore.nsExceptionHandling.nsExceptionDialog {
    using System.Configuration;

    /// <summary>
    ///     Einstellungen der Exception- und Warndialoge (applicationSettings der Host-Anwendung).
    /// </summary>
    public sealed class TExceptionDialogSettings : ApplicationSettingsBase {
        #region ' Fields '
        /// <summary>
        /// Synchronized returns a thread-safe wrapper, so Default can be read from any thread.
        /// </summary>
        private static TExceptionDialogSettings _default =
            (TExceptionDialogSettings)ApplicationSettingsBase.Synchronized(new TExceptionDialogSettings());
        #endregion

        #region ' Properties '
        public static TExceptionDialogSettings Default {
            get {
                return _default;
            }
        }

        /// <summary>
        /// Application-scoped settings are read-only at run time, which is why neither property has
        /// a setter.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string ApplicationName {
            get {
                return (string)this["ApplicationName"];
            }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string Company {
            get {
                return (string)this["Company"];
            }
        }
        #endregion
    }
}
