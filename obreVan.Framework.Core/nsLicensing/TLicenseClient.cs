using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using nsvalviZo.nsFramework.nsCore.nsLogging;


namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
    /// <summary>
    /// Client side of lease handling. Between Open and Close it holds the leases locked on the
    /// server, and a background task refreshes each one. The client counts as open exactly while
    /// _dLockedLicenses is not null.
    /// </summary>
    public class TLicenseClient
    {
        private object _oLock_This;
        private ILicenseServer _licenseServer;
        private Dictionary<Guid, TLicenseLease> _dLockedLicenses;
        private ILogger _logger;
        private CancellationTokenSource _ctsHeartBeatTask;


        private void AssertOpened()
        {
            if (_dLockedLicenses == null)
            {
                throw new InvalidOperationException(TLicenseClientRES.Exception_NotOpen);
            }
        }

        private void AssertClosed()
        {
            if (_dLockedLicenses != null)
            {
                throw new InvalidOperationException(TLicenseClientRES.Exception_NotClosed);
            }
        }

        /// <summary>
        /// A failure on one lease is logged, and the remaining leases are still unlocked.
        /// </summary>
        private void UnlockLicenses()
        {
            foreach (TLicenseLease License in _dLockedLicenses.Values)
            {
                try
                {
                    _licenseServer.UnlockLicense(License);
                }
                catch (Exception Exception)
                {
                    // well, his lease will expire anyway, so there's nothing we can do
                    _logger.Write(Exception, System.Diagnostics.TraceEventType.Error);
                }
            }
        }

        /// <summary>
        /// The source is cleared even if Cancel throws, so a later Open starts a new heartbeat.
        /// Cancel only signals; the loop stops at its next token check.
        /// </summary>
        private void StopHeartbeat()
        {
            try
            {
                _ctsHeartBeatTask.Cancel();
            }
            catch (Exception Exception)
            {
                _logger.Write(Exception, System.Diagnostics.TraceEventType.Error);
            }
            finally
            {
                _ctsHeartBeatTask = null;
            }
        }

        /// <summary>
        /// Removes by ID. Leases already gone from the dictionary are ignored.
        /// </summary>
        private void LostLease(List<TLicenseLease> AILostLeases)
        {
            foreach (TLicenseLease Lease in AILostLeases)
            {
                _dLockedLicenses.Remove(Lease.ID);
            }
        }

        /// <summary>
        /// Heartbeat loop that runs until the token is cancelled and checks all leases about once a
        /// second. A lease is dropped when the server returns null for it or the refresh throws.
        /// Otherwise the server's instance replaces it under the returned ID.
        /// </summary>
        private Object RefreshLicenseLeases(CancellationToken AIToken)
        {
            while (!AIToken.IsCancellationRequested)
            {
                try
                {
                    List<TLicenseLease> LostLeases = new List<TLicenseLease>();
                    lock (_oLock_This)
                    {
                        if (_dLockedLicenses == null) { continue; }
                        // Iterates a snapshot because the loop writes back into _dLockedLicenses,
                        // which would break an enumerator over Values.
                        TLicenseLease[] LockedLicensesSnapshot = new TLicenseLease[_dLockedLicenses.Count];
                        _dLockedLicenses.Values.CopyTo(LockedLicensesSnapshot, 0);
                        foreach (TLicenseLease Lease in LockedLicensesSnapshot)
                        {
                            if (NeedRefresh(Lease))
                            {
                                try
                                {
                                    // we have to use a temp variable because the server is allowed to modify the lease, but c# does not support reference types
                                    TLicenseLease RefreshedLease = Lease;
                                    _licenseServer.RefreshLease(ref RefreshedLease);

                                    if (RefreshedLease == null)
                                    {
                                        // lease is out of date, server does not have license anymore
                                        LostLeases.Add(Lease);
                                    }
                                    else
                                    {
                                        _dLockedLicenses[RefreshedLease.ID] = RefreshedLease;
                                    }
                                }
                                catch (ThreadAbortException)
                                {
                                    // this one has to be rethrown, even if we are the catch-all!
                                    // kind of a "reset" exception used by cancellation tokens or signals
                                    throw;
                                }
                                catch (Exception Exception)
                                {
                                    // could be server is out of reach, communication, server problem, out of memory
                                    // server could maybe(!) inform us that there was a problem server side
                                    _logger.Write(Exception, System.Diagnostics.TraceEventType.Error);
                                    LostLeases.Add(Lease);
                                }
                            }
                        }
                    }
                    if (LostLeases.Count > 0) { LostLease(LostLeases); }
                    // The sleep is outside the lock, so lock, unlock and query calls can run
                    // between rounds.
                    Thread.Sleep((int)(1000));
                }
                catch (ThreadAbortException)
                {
                    // this one has to be rethrown, even if we are the catch-all!
                    throw;
                }
                catch (Exception Exception)
                {
                    // Any other error is logged and the loop continues; only cancellation ends it.
                    _logger.Write(Exception, System.Diagnostics.TraceEventType.Error);
                }
            }
            return null;
        }

        /// <summary>
        /// client uses this method to determine if the lease needs to be refreshed at the moment
        /// </summary>
        private Boolean NeedRefresh(TLicenseLease AILease)
        {
            DateTime now = DateTime.Now;
            // A refresh is due once 75% of the lease time has passed. For example, a lease
            // acquired at 10:00:00 with 60 s is refreshed after 10:00:45, which leaves 15 s before
            // it expires.
            DateTime refreshDate = AILease.Acquired.AddMilliseconds(AILease.Expiration.TotalMilliseconds * 0.75);
            return now > refreshDate;
        }



        /// <summary>
        /// Nothing is opened here. The logger is a TTraceLogger until SetLogger replaces it.
        /// </summary>
        public TLicenseClient(ILicenseServer AIServer)
        {
            if (AIServer == null) { throw new ArgumentNullException("AIServer"); }

            _licenseServer = AIServer;
            _oLock_This = new object();

            _logger = new TTraceLogger();
        }

        public void Open()
        {
            // Open on an open client throws. After Close the client can be opened again.
            AssertClosed();

            lock (_oLock_This)
            {
                // didn't we already open it within our context?
                // (note: also prolongs life time using a use count semantic)
                if (!_licenseServer.IsOpen) { _licenseServer.Open(); }

                _dLockedLicenses = new Dictionary<Guid, TLicenseLease>();

                _ctsHeartBeatTask = new CancellationTokenSource();
                // The token is captured here, so the task keeps the token of this run even after
                // StopHeartbeat clears the source.
                var ct = _ctsHeartBeatTask.Token;
                // The token is also passed to StartNew, so a cancel before the task starts means
                // it never runs.
                Task.Factory.StartNew(() => RefreshLicenseLeases(ct), ct);
            }
        }

        /// <summary>
        /// Close on a closed client does nothing. Errors are logged and never thrown. Even if
        /// stopping or unlocking fails, the client ends up closed and the server's Close is called.
        /// </summary>
        public void Close()
        {
            try
            {
                lock (_oLock_This)
                {
                    if (_dLockedLicenses == null) { return; }

                    try
                    {
                        // first stop heartbeat for refreshing leases
                        StopHeartbeat();

                        // unlock all leases
                        UnlockLicenses();
                    }
                    finally
                    {
                        // this is the "passivated" part of the implementation, we can be reassigned to another context after being closed.
                        _dLockedLicenses = null;

                        // release server instance, only closes the server if nobody else is interested anymore
                        _licenseServer.Close();
                    }
                }
            }
            catch (Exception Exception)
            {
                // bad, because we lose all transaction privileges (if open)
                _logger.Write(Exception, System.Diagnostics.TraceEventType.Error);
            }
        }

        /// <summary>
        /// AssertOpened runs outside the try, so a closed client gets an InvalidOperationException.
        /// Any server error is wrapped in TLicenseClientException.
        /// </summary>
        public IEnumerable<TLicense> GetAvailableLicenses() /*throws TLicenseClientException*/
        {
            AssertOpened();

            lock (_oLock_This)
            {
                try
                {
                    return _licenseServer.GetAvailableLicenses();
                }
                catch (Exception Exception)
                {
                    throw new TLicenseClientException(TLicenseClientRES.Exception_GetLicensesFailed, Exception);
                }
            }
        }

        /// <summary>
        /// Same rules as GetAvailableLicenses: the open check is not wrapped, and server errors
        /// are.
        /// </summary>
        public IEnumerable<TLicense> GetAvailableLicensesForProductApplication(TProduct AIProduct, String AIApplicationName) /*throws TLicenseClientException*/
        {
            AssertOpened();
            lock (_oLock_This)
            {
                try
                {
                    return _licenseServer.GetAvailableLicensesForProductApplication(AIProduct, AIApplicationName);
                }
                catch (Exception Exception)
                {
                    throw new TLicenseClientException(TLicenseClientRES.Exception_GetLicensesFailed, Exception);
                }
            }
        }

        /// <summary>
        /// Every failure inside the try is wrapped as LockLicenseFailed, including the
        /// LicenseNotLocked exception for a null lease, which becomes its inner exception. A lease
        /// ID that is already held makes Dictionary.Add throw, which is wrapped the same way.
        /// </summary>
        public TLicenseLease LockLicense(TLicense AILicense)
        {
            AssertOpened();

            try
            {
                lock (_oLock_This)
                {
                    TLicenseLease Lease = _licenseServer.LockLicense(AILicense);
                    if (Lease == null)
                    {
                        throw new TLicenseClientException(TLicenseClientRES.Exception_LicenseNotLocked);
                    }
                    _dLockedLicenses.Add(Lease.ID, Lease);
                    return Lease;
                }
            }
            catch (Exception Exception)
            {
                throw new TLicenseClientException(TLicenseClientRES.Exception_LockLicenseFailed, Exception);
            }
        }

        /// <summary>
        /// The local entry is dropped whatever the server does, so the heartbeat stops refreshing
        /// it. The server's error still reaches the caller as TLicenseClientException.
        /// </summary>
        public void UnlockLicense(TLicenseLease AILease)
        {
            AssertOpened();
            if (AILease == null) { throw new ArgumentNullException("AILease"); }

            try
            {
                lock (_oLock_This)
                {
                    try
                    {
                        _licenseServer.UnlockLicense(AILease);
                    }
                    finally
                    {
                        // server rejected unlocking license, but too bad...
                        _dLockedLicenses.Remove(AILease.ID);
                    }
                }
            }
            catch (Exception Exception)
            {
                throw new TLicenseClientException(TLicenseClientRES.Exception_UnlockLicenseFailed, Exception);
            }
        }

        /// <summary>
        /// Only allowed while closed, so the heartbeat never switches loggers in the middle of a
        /// run.
        /// </summary>
        public void SetLogger(ILogger AILogger)
        {
            AssertClosed();
            if (AILogger == null) { throw new ArgumentNullException("AILogger"); }

            lock (_oLock_This)
            {
                _logger = AILogger;
            }
        }
    }
}
