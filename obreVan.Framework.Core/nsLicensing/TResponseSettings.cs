/*
 * Holds the values granted by an activation response, with every string argument turned from null
 * into empty, so readers never get null. The activation time is stamped with local time when the
 * object is built, and RefreshActivated can stamp it again. No other value changes after
 * construction.
 */
namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
    using System;

    /// <summary>
    /// The activation response: what was granted (licence type, name, kind, package, catalogue, users, time limit)
    /// and when it was activated.
    /// </summary>
    [Serializable()]
    sealed internal class TResponseSettings
    {
        #region Variables

        /// <summary>
        /// Stored as given; a zero or negative user count is not checked here.
        /// </summary>
        private int _iUserCount = 0;
        private string _sLicenseName = string.Empty;
        private string _sLicenseDescription = string.Empty;
        private string _sLicenseType = string.Empty;
        private string _sLicenseKind = string.Empty;
        private string _sPackageID = string.Empty;
        private string _sCatalogName = string.Empty;
        /// <summary>
        /// Stays TimeSpan.Zero only if the constructor receives zero; any span, including negative,
        /// is kept as passed.
        /// </summary>
        private TimeSpan _tsExpirationTotal = TimeSpan.Zero;
        private DateTime _dActivated = DateTime.MinValue;

        #endregion

        #region Public interfaces

        internal TResponseSettings(int AIUserCount, string AILicenseName, string AILicenseSubType, string AILicenseType, string AILicenseKind, string AIPackageID, string AICatalogName, TimeSpan AIExpirationTotal)
        {
            _iUserCount = AIUserCount;
            _sLicenseName = AILicenseName ?? string.Empty;
            // The sub-type argument is the one stored as the description and returned by
            // LicenseDescription.
            _sLicenseDescription = AILicenseSubType ?? string.Empty;
            _sLicenseType = AILicenseType ?? string.Empty;
            _sLicenseKind = AILicenseKind ?? string.Empty;
            _sPackageID = AIPackageID ?? string.Empty;
            _sCatalogName = AICatalogName ?? string.Empty;
            _tsExpirationTotal = AIExpirationTotal;
            // Local time of construction, not of the server's answer, so a response object created
            // later carries that later time.
            _dActivated = DateTime.Now;
        }

        internal int UserCount
        {
            get { return _iUserCount; }
        }

        internal string LicenseName
        {
            get { return _sLicenseName; }
        }

        internal string LicenseDescription
        {
            get { return _sLicenseDescription; }
        }

        /// <summary>OPEN, NORMAL, TRIAL or EVALUATION (see TLicenseFactory).</summary>
        internal string LicenseType
        {
            get { return _sLicenseType; }
        }

        internal string LicenseKind
        {
            get { return _sLicenseKind; }
        }

        internal string PackageID
        {
            get { return _sPackageID; }
        }

        internal string CatalogName
        {
            get { return _sCatalogName; }
        }

        internal TimeSpan ExpirationTotal
        {
            get { return _tsExpirationTotal; }
        }

        internal DateTime Activated
        {
            get { return _dActivated; }
        }

        /// <summary>
        /// Overwrites the activation time with the current local time; the other granted values
        /// stay unchanged.
        /// </summary>
        internal void RefreshActivated()
        {
            _dActivated = DateTime.Now;
        }

        #endregion
    }
}
