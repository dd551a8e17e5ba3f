namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Hardware ID of this machine: a hash over what the runtime tells about the machine (name, operating system,
    /// processors) and a point in time that belongs to the installation (creation time of the licence container folder).
    /// </summary>
    internal static class THardwareID
    {
        /// <summary>
        /// Any change in machine name, OS platform or version, 64-bit flag, processor count or the
        /// given time gives a different ID. The time is taken as UTC ticks, so the local time zone
        /// does not change the ID. The result is 64 uppercase hex characters, the 32 SHA-256 bytes
        /// with the dashes removed.
        /// </summary>
        internal static string CreateID(DateTime AIInstallationTime)
        {
            var lMachine = string.Join("|", Environment.MachineName, Environment.OSVersion.Platform, Environment.OSVersion.Version,
                Environment.Is64BitOperatingSystem, Environment.ProcessorCount, AIInstallationTime.ToUniversalTime().Ticks);

            using (var lHash = SHA256.Create())
            {
                return BitConverter.ToString(lHash.ComputeHash(Encoding.UTF8.GetBytes(lMachine))).Replace("-", string.Empty);
            }
        }

        /// <summary>Only an ID equal to the one of this machine passes; an empty ID never does.</summary>
        internal static TValidationResult Validate(string AIExpected, string AIActual)
        {
            // The != comparison is ordinal and case-sensitive, so IDs that differ only in letter
            // case fail.
            if (string.IsNullOrEmpty(AIExpected) || string.IsNullOrEmpty(AIActual) || AIExpected != AIActual)
            {
                return new TValidationResult(false, TLicenseRES.UI_Failure_HardwareChanged);
            }

            return new TValidationResult(true, string.Empty);
        }
    }
}
