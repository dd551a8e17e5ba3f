using System;

namespace BELNORO.MasterData.Types
{
    /// <summary>
    /// MasterDataTrees Kindzeiger - Strukturklasse mit Details
    /// </summary>
    [Serializable]
    public class TMDTreeChildPointer
    {
        /// <summary>
        /// Both fields are fixed at construction. The parameterless constructor gives IsGroup false
        /// and ListIndex -1.
        /// </summary>
        private bool _IsGroup;
        private int _ListIndex = -1;

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public TMDTreeChildPointer(bool aIsGroup, int aListIndex)
        {
            // ListIndex is an array position, not an ID, and is stored unchecked.
            this._IsGroup = aIsGroup;
            this._ListIndex = aListIndex;
        }
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public TMDTreeChildPointer() {}

        /// <summary>
        /// Kennzeichen, ob Knoten Gruppe ist
        /// </summary>
        public bool IsGroup
        {
            get
            {
                return this._IsGroup;
            }
        }
        /// <summary>
        /// Listenindex im Referenzarray
        /// </summary>
        public int ListIndex
        {
            get
            {
                return this._ListIndex;
            }
        }
    }
}
