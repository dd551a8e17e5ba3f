using System;

namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
    /// <summary>
    /// A licence lent to a client by a licence server for a limited time; the client refreshes it before it expires.
    /// </summary>
    public class TLicenseLease
    {
        #region properties
        public Guid ID
        {
            get { return _gID; }
        }

        public DateTime Acquired
        {
            get { return _dtAcquired; }
        }

        /// <summary>
        /// Expiration is a length of time (TimeSpan), not a point in time, unlike Acquired.
        /// </summary>
        public TimeSpan Expiration
        {
            get { return _tsExpiration; }
        }

        public TLicense License
        {
            get { return _lLicense; }
        }
        #endregion


        #region variables
        private Guid _gID;
        private DateTime _dtAcquired;
        private TimeSpan _tsExpiration;
        private TLicense _lLicense;
        #endregion
    }
}
