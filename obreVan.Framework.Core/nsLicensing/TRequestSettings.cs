namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
    using System;
    using System.IO;

    /// <summary>
    /// The activation request: what was asked for (product, application, delivery number) from which licence container
    /// (the folder of the container under the common application data) and on which machine (hardware ID).
    /// </summary>
    [Serializable()]
    sealed internal class TRequestSettings
    {
        #region Variables

        private Guid _gID = Guid.Empty;
        private DateTime _dRequested = DateTime.MinValue;
        private string _sLicenseConnection = string.Empty;
        private TProduct _pProduct = null;
        private string _sApplicationName = string.Empty;
        private string _sLicenseID = string.Empty;
        private string _sNamespace = string.Empty;
        private string _sHardwareID = string.Empty;

        #endregion

        #region Public interfaces

        internal TRequestSettings(Guid AIID, DateTime AIRequested, string AILicenseConnection, string AIProductID, string AIProductVersion, string AIApplicationName, string AILicenseID, string AINamespace, string AIHardwareID)
        {
            _gID = AIID;
            _dRequested = AIRequested;
            _sLicenseConnection = AILicenseConnection ?? string.Empty;
            // The product is always created, even from null ID and version, so _pProduct is never
            // null here.
            _pProduct = new TProduct(AIProductID ?? string.Empty, AIProductVersion ?? string.Empty);
            _sApplicationName = AIApplicationName ?? string.Empty;
            _sLicenseID = AILicenseID ?? string.Empty;
            _sNamespace = AINamespace ?? string.Empty;
            _sHardwareID = AIHardwareID ?? string.Empty;
        }

        internal Guid ID
        {
            get { return _gID; }
        }

        internal DateTime Requested
        {
            get { return _dRequested; }
        }

        internal TProduct Product
        {
            get { return _pProduct; }
        }

        internal string ApplicationName
        {
            get { return _sApplicationName; }
        }

        internal string Namespace
        {
            get { return _sNamespace; }
        }

        internal string HardwareID
        {
            get { return _sHardwareID; }
        }

        /// <summary>Folder of the licence container (common application data + licence connection).</summary>
        internal string LicensePath
        {
            // Path.Combine returns _sLicenseConnection alone if it is a rooted path, and the
            // common data folder itself if it is empty.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), _sLicenseConnection); }
        }

        /// <summary>Binds the request to this machine and to the licence container folder.</summary>
        internal void RefreshHardwareID()
        {
            // The ID is built from the container folder's creation time, so it is tied to that
            // folder as well as to this machine.
            _sHardwareID = THardwareID.CreateID(new DirectoryInfo(LicensePath).CreationTime);
        }

        /// <summary>Is AIResponseRequest (the request as the response repeats it) the same request as this one?</summary>
        internal bool IsValid(TRequestSettings AIResponseRequest, ref string ARError)
        {
            if (AIResponseRequest == null)
            {
                throw new ArgumentNullException("AIResponseRequest");
            }

            // The product ID is compared case-insensitively and every other field exactly.
            // HardwareID is not part of the comparison.
            if (_gID != AIResponseRequest._gID || _dRequested != AIResponseRequest._dRequested
                || _pProduct.ID.ToUpper() != AIResponseRequest._pProduct.ID.ToUpper() || _pProduct.Version != AIResponseRequest._pProduct.Version
                || _sApplicationName != AIResponseRequest._sApplicationName || _sLicenseID != AIResponseRequest._sLicenseID
                || _sNamespace != AIResponseRequest._sNamespace || _sLicenseConnection != AIResponseRequest._sLicenseConnection)
            {
                // ARError is written only on failure; on success the caller's value is left as it
                // was.
                ARError = TLicenseRES.UI_Failure_RequestChanged;
                return false;
            }

            return true;
        }

        #endregion
    }
}
