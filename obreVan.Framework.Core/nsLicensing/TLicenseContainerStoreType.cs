/*
 * Serializable enum of license container store kinds, whose only member is FileIO.
 */
namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
    [global::System.Serializable()]
    public enum TLicenseContainerStoreType
    {
        FileIO = 0
    }
}
