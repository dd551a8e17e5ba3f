using System;

namespace BELNORO.MasterData.Types
{
    /// <summary>
    /// Merkmalswert - Punktinformation - Strukturklasse mit Details
    /// </summary>
    [Serializable()]
    public class TMDScorePointerDIN276
    {
        /// <summary>
        /// Both fields are read-only. The parameterless constructor leaves Score 0 and the index
        /// -1, a value outside any array position.
        /// </summary>
        private int _Score;
        private int _IndexOfDIN276 = -1;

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
        public int IndexOfDIN276
        {
            get
            {
                return this._IndexOfDIN276;
            }
        }

        /// <summary>
        /// Merkmalswert - Punktinformation - Strukturklasse mit Details
        /// </summary>
        public TMDScorePointerDIN276() { }

        /// <summary>
        /// Merkmalswert - Punktinformation - Strukturklasse mit Details
        /// </summary>
        public TMDScorePointerDIN276(int aScore, int aIndexOfDIN276)
        {
            // The index is stored unchecked; any int, including negatives, is accepted.
            this._Score = aScore;
            this._IndexOfDIN276 = aIndexOfDIN276;
        }
    }
}
