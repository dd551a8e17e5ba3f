using System;

namespace BELNORO.MasterData.Types
{
    /// <summary>
    /// Merkmalswert - Punktinformation für Raumgruppen - Strukturklasse mit Details
    /// </summary>
    [Serializable]
    public class TMDScorePointerSubGroup
    {
        /// <summary>
        /// Read-only after construction. The parameterless constructor leaves Score 0 and
        /// IndexOfSubGroup -1, which is no valid array position.
        /// </summary>
        private int _Score;
        private int _IndexOfSubGroup = -1;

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
        /// Merkmalswert - Punktinformation
        /// </summary>
        public TMDScorePointerSubGroup() { }

        /// <summary>
        /// Merkmalswert - Punktinformation
        /// </summary>
        public TMDScorePointerSubGroup(int aScore, int aIndexOfSubGroup)
        {
            // Score and index are stored as given, without a range check.
            this._Score = aScore;
            this._IndexOfSubGroup = aIndexOfSubGroup;
        }
    }
}
