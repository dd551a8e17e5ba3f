/*
 * Holds three license type codes as short string constants.
 */
namespace BELNORO.MasterData.Logic {
    public class TLicenseType {

        #region public constants

        public const string TE = "TE";
        public const string KA = "KA";
        public const string BP = "BP";
        #endregion
    }
}
