/*
 * Links a property, identified by ID and index, to one chosen value ID; all three are set by the
 * constructor and read-only afterwards. CompareTo sorts by property ID, then property index, then
 * value ID, so a sorted list keeps all values of one property together.
 */
using System;

namespace BELNORO.MasterData.Types
{
    /// <summary>
    /// Kombiniert Merkmal-Ist-Wert mit Sollwert - Strukturklasse mit Details
    /// </summary>
    [Serializable]
    public class TMDSubGroupPropertyValue : IComparable
    {
        private int _PropertyID;
        private int _PropertyIndex;
        private int _ValueID;

        /// <summary>
        /// ID des Merkmals
        /// </summary>
        public int PropertyID
        {
            get
            {
                return this._PropertyID;
            }
        }

        /// <summary>
        /// Index des Merkmals
        /// </summary>
        public int PropertyIndex
        {
            get
            {
                return this._PropertyIndex;
            }
        }

        /// <summary>
        /// Merkmalswert
        /// </summary>
        public int ValueID
        {
            get
            {
                return this._ValueID;
            }
        }

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public TMDSubGroupPropertyValue() { }

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public TMDSubGroupPropertyValue(int aPropertyID, int aPropertyIndex, int aValueID)
        {
            this._PropertyID = aPropertyID;
            this._PropertyIndex = aPropertyIndex;
            this._ValueID = aValueID;
        }

        /// <summary>
        /// IComparable
        /// </summary>
        public int CompareTo(Object obj)
        {
            // obj must be non-null and of exactly this type, otherwise an exception is thrown.
            if (obj.GetType() != this.GetType())
            {
                throw new ArgumentException("obj hat nicht denselben Typ wie diese Instanz.");
            }
            TMDSubGroupPropertyValue o = obj as TMDSubGroupPropertyValue;

            int erg = this._PropertyID.CompareTo(o._PropertyID);
            if (erg != 0)
                return erg;

            // Example: (7, 0, 12) against (7, 1, 3) ties on ID 7, and index 0 is less than 1, so
            // the result is negative even though 12 exceeds 3.
            erg = this._PropertyIndex.CompareTo(o._PropertyIndex);
            if (erg != 0)
                return erg;

            return this._ValueID.CompareTo(o._ValueID);
        }
    }
}
