/*
 * Keeps the leases lent to one client, identified by a client key and tied to its owning
 * collection. Leases hands out a copy, so callers can enumerate it while the pool is cleared or
 * pruned. RemoveExpiredLeases drops every lease whose acquisition time plus its own expiration
 * lies before the current time.
 */
using System;
using System.Collections.Generic;

namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
    /// <summary>The leases that a licence server has lent to one client (see TLeasePoolCollection).</summary>
    class TLeasePool
    {
        #region variables
        private TLeasePoolCollection _collection;
        private String _clientKey;
        private TimeSpan _leaseExpiration;
        private List<TLicenseLease> _leases;
        #endregion


        #region constructor/destructor
        internal TLeasePool(TLeasePoolCollection AICollection, String AIClientKey, TimeSpan AILeaseExpiration)
        {
            _collection = AICollection;
            _clientKey = AIClientKey;
            _leaseExpiration = AILeaseExpiration;
            _leases = new List<TLicenseLease>();
        }
        #endregion


        #region methods
        internal String ClientKey
        {
            get { return _clientKey; }
        }

        internal IEnumerable<TLicenseLease> Leases
        {
            // ToArray returns a snapshot; changes to the pool after the call do not show in it.
            get { return _leases.ToArray(); }
        }

        internal void Clear()
        {
            _leases.Clear();
        }

        internal void RemoveExpiredLeases()
        {
            DateTime now = DateTime.Now;
            // Uses each lease's own Expiration. Example: acquired 10:00 with 5 minutes is removed
            // once now is after 10:05; at exactly 10:05 it stays. The comparison uses local time.
            _leases.RemoveAll(lease => lease.Acquired + lease.Expiration < now);
        }
        #endregion
    }
}
