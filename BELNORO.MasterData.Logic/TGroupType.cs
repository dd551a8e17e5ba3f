/*
 * Holds single-letter string codes for group types in two sets: four plain codes and five whose
 * names start with KGR_. No logic is attached.
 */
namespace BELNORO.MasterData.Logic {
    public class TGroupType {
        #region public constant strings

        public const string IFC = "I";
        public const string BTG = "B";
        public const string TLG = "T";
        public const string PRG = "M";

        public const string KGR_Z = "Z";
        public const string KGR_ML = "L";
        public const string KGR_RSV = "R";
        public const string KGR_S = "S";
        public const string KGR_P = "P";
        #endregion
    }
}
