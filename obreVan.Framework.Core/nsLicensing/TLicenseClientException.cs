using System;

namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
    /// <summary>A licence server call of TLicenseClient failed (see TLicenseClientRES for the messages).</summary>
    [Serializable]
    public class TLicenseClientException : Exception
    {
        /// <summary>
        /// Thrown without an inner exception when the server returns no lease.
        /// </summary>
        public TLicenseClientException(String AIMessage)
            : base(AIMessage)
        {
        }

        public TLicenseClientException(String AIMessage, Exception AIInnerException)
            : base(AIMessage, AIInnerException)
        {
        }
    }
}
