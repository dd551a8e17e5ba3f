/*
 * License kinds with explicit values, where None is zero and so the enum default.
 */
namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
    public enum TLicenseType
    {
        None    = 0,

        Evaluation = 1,

        Trail   = 2,

        Open    = 3,

        Normal  = 4
    }
}
