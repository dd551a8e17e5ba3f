namespace nsvalviZo.nsFramework.nsCore.nsInterface
{
    /// <summary>
    /// Hilfsfunktionen für einen Designer der OFE-Konfiguration (auch über AppDomain-Grenzen).
    /// </summary>
    public interface IOFEXMLConfigHelper
    {
        string[] GetUsedValueNameList(object AIConfig);

        /// <summary>
        /// The config is passed as object, so callers need no reference to its concrete type.
        /// </summary>
        string[] Validate(object AIConfig);
    }
}
