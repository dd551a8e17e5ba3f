using System;

namespace BELNORO.MasterData.Types
{
    /// <summary>
    /// Betreffend - Strukturklasse mit Details
    /// </summary>
    [Serializable]
    public class TMDValueConnection : IComparable
    {
        /// <summary>
        /// IndexOfValueList starts null. IndexOfProperty starts at -1 and only the int constructor
        /// sets it.
        /// </summary>
        private int[] _IndexOfValueList;
        private int _IndexOfProperty = -1;

        /// <summary>
        /// Liste mit Indizes des Merkmalswertes
        /// </summary>
        public int[] IndexOfValueList
        {
            get
            {
                return this._IndexOfValueList;
            }
            set
            {
                this._IndexOfValueList = value;
            }
        }

        /// <summary>
        /// Index des Merkmals
        /// </summary>
        public int IndexOfProperty
        {
            get
            {
                return this._IndexOfProperty;
            }
        }

        /// <summary>
        /// Betreffend - Strukturklasse mit Details
        /// </summary>
        public TMDValueConnection() { }
        /// <summary>
        /// Betreffend - Strukturklasse mit Details
        /// </summary>
        public TMDValueConnection(int aIndexOfProperty)
        {
            this._IndexOfProperty = aIndexOfProperty;
        }

        /// <summary>
        /// IComparable
        /// </summary>
        public int CompareTo(Object obj)
        {
            // Exact type match; subclass instances throw. A null obj throws NullReferenceException
            // here.
            if (obj.GetType() != this.GetType())
            {
                throw new ArgumentException("obj hat nicht denselben Typ wie diese Instanz.");
            }
            TMDValueConnection o = obj as TMDValueConnection;

            // Orders by property index only, so the value list plays no part. Two connections to
            // the same property compare as 0.
            return this._IndexOfProperty.CompareTo(o._IndexOfProperty);
        }
    }
}
