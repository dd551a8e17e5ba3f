namespace SBCheck.Userinterface
{
    using System;

    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
    using Microsoft.Win32;


    /// <summary>
    /// Provides information about system requirements and general UI settings.
    /// </summary>
    public class UIInfo
    {
        #region Application static information
        /// <summary>
        /// Required version of .NET Framework.
        /// Value stored in constant and not in the resources since it is
        /// a static declaration and changing it should imply UI code change as well.
        /// </summary>
        public const string FrameworkDotNetVersion = "4";
        /// <summary>
        /// Type of .NET installation required: Full or Client Profile.
        /// </summary>
        public const string FrameworkDotNetSetupType = "Full";
        /// <summary>
        /// Required Service Pack / FIX of .NET Framework.
        /// It's currently unused, but could be set and it is currently set to the Windows OS default,
        /// meaning that only the GDR runtimes will be searched for.
        /// </summary>
        public const int FrameworkDotNetServicePack = 0;

        #endregion
        #region .NET check methods


        /// <summary>
        /// Checks .NET is installed has the required version, FullSetup and correct Service Pack
        /// </summary>
        /// <returns>true if required .NET framework is available, false otherwise</returns>
        public static bool IsRequiredDotNetRuntimeAvailable()
        {
            try
            {
                // If this key is missing, OpenSubKey returns null and the next call throws; the
                // catch below then reports it and the method returns false.
                RegistryKey installedVersions = Registry.LocalMachine.OpenSubKey(UIInfoRES.Value_RegistryKeyName);
                try
                {
                    string[] versionNames = installedVersions.GetSubKeyNames();
                    // An empty subkey list is thrown as an exception so it goes through the same
                    // policy handling and ends in false.
                    if (versionNames == null || versionNames.Length < 1)
                        throw new Exception(UIInfoRES.Exception_NoDotNetInstalled);
                    // The first subkey that passes the check ends the search.
                    foreach (string v in versionNames)
                    {
                        if (CheckDotNetRuntimeVersion(v, FrameworkDotNetVersion, installedVersions))
                            return true;
                    }
                }
                finally
                {
                    installedVersions.Close();
                }
            }
            catch (Exception ex)
            {
                // HandleException's return value is ignored, so every handled error falls through
                // to false.
                ExceptionPolicy.HandleException(ex, UIInfoRES.Exception_Policy);}
            return false;
        }

        /// <summary>
        /// Encapsulates checking the version in registry
        /// </summary>
        /// <param name="currentVersion">current .NET Framework version found</param>
        /// <param name="dotNetRequiredVersion">required .NET framework version</param>
        /// <returns>true if version check passed</returns>
        private static Boolean CheckDotNetRuntimeVersion(string currentVersion, string dotNetRequiredVersion, RegistryKey installedVersions)
        {
            try
            {
                if (string.IsNullOrEmpty(currentVersion))
                    return false;
                // Drops the first character, e.g. "v4" becomes "4"; "v4.0.30319" becomes
                // "4.0.30319", which fails the exact comparison below.
                string version = currentVersion.Remove(0, 1); //starts with 'v'
                // A name of just one character leaves an empty string, and a name whose second
                // character is not a digit is rejected.
                if (string.IsNullOrEmpty(version) || !Char.IsDigit(version[0]))
                    return false;
                // Exact, case-sensitive string match; only a subkey named "v4" passes.
                if (version != dotNetRequiredVersion)
                    return false;
                RegistryKey frameworkSetups = installedVersions.OpenSubKey(currentVersion);
                try
                {
                    // Passes only if the version key has a child named exactly "Full".
                    foreach (string s in frameworkSetups.GetSubKeyNames())
                    {
                        if (s == FrameworkDotNetSetupType)
                            return true;
                    }
                }
                finally
                {
                    frameworkSetups.Close();
                }
            }
            catch (Exception ex)
            {
                // Any registry failure here counts as a failed check.
                ExceptionPolicy.HandleException(ex, UIInfoRES.Exception_Policy);
            }
            return false;
        }
        #endregion
    }
}
