/*
 * Lists interface type names as string constants. IsKA groups three of them together.
 */
namespace BELNORO.MasterData.Logic
{
    public class TInterfaceType
    {
        #region public constants

        public const string KE2 = "KE2";
        public const string TE = "TE";
        public const string BT = "BT";
        public const string KKBT = "KKBT";
        public const string KA = "KA";
        public const string sageKA = "sageKA";
        public const string BELNOROExtrakt = "BELNOROExtrakt";
        public const string LVe = "LVe";
        public const string BauCheck = "BauCheck";
        #endregion

        #region public functions

        /// <summary>
        /// Uses ordinary string equality, so it is case-sensitive: only exactly KA, sageKA or
        /// BELNOROExtrakt return true, and null returns false.
        /// </summary>
        public static bool IsKA(string aType)
        {
            if ((aType == KA) || (aType == sageKA) || (aType == BELNOROExtrakt))
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
