/*
 * Returns a new store for the given type; FileIO is the only value handled, and any other value
 * raises TLicenseException.
 */
namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
    internal static class TLicenseContainerStoreFactory
    {
        internal static ILicenseContainerStore Create(TLicenseContainerStoreType AIStoreType)
        {
            switch (AIStoreType)
            {
                case TLicenseContainerStoreType.FileIO:
                    return new TLicenseContainerStoreFileIO();

                default:
                    throw new TLicenseException(12u, 23u, 1u);
            }
        }
    }
}
