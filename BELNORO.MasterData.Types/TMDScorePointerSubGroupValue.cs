using System;

namespace BELNORO.MasterData.Types
{
    /// <summary>
    /// Merkmalswert - Punktinformation für Raumgruppe-Werte - Strukturklasse mit Details
    /// </summary>    
    [Serializable]
    public class TMDScorePointerSubGroupValue
    {
        /// <summary>
        /// All three fields are read-only. The two indices start at -1 and are set together only by
        /// the three-argument constructor.
        /// </summary>
        private int _Score;
        private int _IndexOfSubGroup = -1;
        private int _IndexOfSubGroupValue = -1;

        /// <summary>
        /// Merkmalswert - Punktinformation
        /// </summary>
        public int Score
        { 
            get
            {
                return this._Score;
            }
        }

        /// <summary>
        /// Index für Raumgruppe
        /// </summary>
        public int IndexOfSubGroup
        {
            get
            {
                return this._IndexOfSubGroup;
            }
        }

        /// <summary>
        /// Index für Raumgruppenwert
        /// </summary>
        public int IndexOfSubGroupValue
        {
            get
            {
                return this._IndexOfSubGroupValue;
            }
        }

        /// <summary>
        /// Merkmalswert - Punktinformation
        /// </summary>
        public TMDScorePointerSubGroupValue() { }

        /// <summary>
        /// Merkmalswert - Punktinformation
        /// </summary>
        public TMDScorePointerSubGroupValue(int aScore, int aIndexOfSubGroup, int aIndexOfSubGroupValue)
        {
            // Values are stored unchecked. A caller can pass a value index without a valid
            // subgroup index, and neither is verified.
            this._Score = aScore;
            this._IndexOfSubGroup = aIndexOfSubGroup;
            this._IndexOfSubGroupValue = aIndexOfSubGroupValue;
        }
    }
}
