/*
 * Keeps one lease pool per client key, all created with the same lease duration, and guards every
 * read and write of the pool dictionary with one private lock. Pools are created on first request
 * and then handed back to callers. The collection can clear every pool, sweep expired leases from
 * every pool, or count the leases of one license that are held by clients other than a given one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
    class TLeasePoolCollection
    {
        #region variables
        private TimeSpan _leaseExpiration = TimeSpan.Zero;
        private Dictionary<string, TLeasePool> _leasePools;
        private object _thisLock;
        #endregion


        #region constructor/destructor
        internal TLeasePoolCollection(TimeSpan AILeaseExpiration)
        {
            // Zero or negative durations are rejected, so every pool created later receives a
            // positive expiration.
            if (AILeaseExpiration <= TimeSpan.Zero) { throw new ArgumentOutOfRangeException("AILeaseExpiration"); }

            _leaseExpiration = AILeaseExpiration;
            _leasePools = new Dictionary<string, TLeasePool>();
            _thisLock = new object();
        }
        #endregion


        #region methods
        internal TLeasePool AcquireClientPool(String AIClientKey)
        {
            lock (_thisLock)
            {
                // The key check runs inside the lock, and a null or an empty key both raise
                // ArgumentNullException.
                if (String.IsNullOrEmpty(AIClientKey)) { throw new ArgumentNullException("AIClientKey"); }

                // Repeated calls with the same key return the same pool instance rather than
                // replacing it, so the leases already held in it survive.
                if (!_leasePools.ContainsKey(AIClientKey))
                {
                    _leasePools[AIClientKey] = new TLeasePool(this, AIClientKey, _leaseExpiration);
                }

                return _leasePools[AIClientKey];
            }
        }

        internal void Clear()
        {
            lock (_thisLock)
            {
                foreach (var pool in _leasePools.Values)
                {
                    // Each pool is emptied, but the pools stay in the dictionary under their keys.
                    pool.Clear();
                }
            }
        }


        internal int CountLeasesForLicense(TLicense AILicense, String AIExcludingClientKey)
        {
            int result;

            lock (_thisLock)
            {
                result = 0;

                // Count leases of all other clients
                IEnumerable<TLeasePool> OtherPools = _leasePools.Values.Where(pool => pool.ClientKey != AIExcludingClientKey);
                foreach (var pool in OtherPools)
                {
                    // Leases are matched by license ID, not by reference. A key that has no pool
                    // excludes nothing, so every pool is counted.
                    result += pool.Leases.Where(lease => lease.License.ID == AILicense.ID).Count();
                }
            }

            return result;
        }

        internal void CollectExpiredLeases()
        {
            lock (_thisLock)
            {
                foreach (var pool in _leasePools.Values)
                {
                    pool.RemoveExpiredLeases();
                }
            }
        }

        #endregion
    }
}
