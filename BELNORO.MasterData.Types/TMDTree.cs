using System;

namespace BELNORO.MasterData.Types
{
    /// <summary>
    /// Strukturbaum Strukturklasse mit Details
    /// </summary>
    [Serializable]
    public class TMDTree
    {
        /// <summary>
        /// All lists start null. The tree links its parts through int positions, so reordering a
        /// list breaks every index that points into it.
        /// </summary>
        private TMDTreeNode[] _NodeList;
        private TMDTreeGroup[] _GroupList;
        private TMDTreePacket[] _PacketList;
        private TMDTreeRoot[] _RootList;
        /// <summary>
        /// -1 means no root node chosen. A valid value is a position in NodeList, e.g. 0 for its
        /// first element.
        /// </summary>
        private int _IndexOfRootNode = -1;

        /// <summary>
        /// Datenstruktur mit Knoten
        /// </summary>
        public TMDTreeNode[] NodeList
        {
            get
            {
                return this._NodeList;
            }
            set
            {
                this._NodeList = value;
            }
        }

        /// <summary>
        /// Datenstruktur mit Gruppen
        /// </summary>
        public TMDTreeGroup[] GroupList
        {
            get
            {
                return this._GroupList;
            }
            set
            {
                this._GroupList = value;
            }
        }

        /// <summary>
        /// Datenstruktur für Pakete
        /// </summary>
        public TMDTreePacket[] PacketList
        {
            get
            {
                return this._PacketList;
            }
            set
            {
                this._PacketList = value;
            }
        }

        /// <summary>
        /// Datenstruktur für Roots bzw. Teilbäume innerhalb von Elternknoten
        /// </summary>
        public TMDTreeRoot[] RootList
        {
            get
            {
                return this._RootList;
            }
            set
            {
                this._RootList = value;
            }
        }

        /// <summary>
        /// Index des Wurzelknotens in der Knotenliste
        /// </summary>
        public int IndexOfRootNode
        {
            get
            {
                return this._IndexOfRootNode;
            }
            // No range check against NodeList.Length, so a bad value only surfaces when it is used
            // as an index.
            set
            {
                this._IndexOfRootNode = value;
            }
        }
    }
}
