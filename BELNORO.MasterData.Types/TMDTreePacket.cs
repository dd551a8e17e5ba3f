using System;

namespace BELNORO.MasterData.Types
{
    /// <summary>
    /// Mastertree Packet - Strukturklasse mit Details
    /// </summary>
    [Serializable]
    public class TMDTreePacket
    {
        /// <summary>
        /// GroupList holds ints, not TMDTreeGroup objects, and starts null.
        /// </summary>
        private int[] _GroupList;
        /// <summary>
        /// IsDemo starts false unless it is set.
        /// </summary>
        private bool _IsDemo;
        /// <summary>
        /// ID and Caption are read-only. Only the two-argument constructor sets them, and the
        /// parameterless one leaves 0 and null.
        /// </summary>
        private int _ID;
        private string _Caption;

        /// <summary>
        /// Datenstruktur für Teilbaum-Pakete
        /// </summary>
        public int[] GroupList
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
        /// Demopaket?
        /// </summary>
        public bool IsDemo
        {
            get
            {
                return this._IsDemo;
            }
            set
            {
                this._IsDemo = value;
            }
        }

        /// <summary>
        /// ID des Pakets
        /// </summary>
        public int ID
        {
            get
            {
                return this._ID;
            }
        }

        /// <summary>
        /// Bezeichnung des Pakets
        /// </summary>
        public string Caption
        {
            get
            {
                return this._Caption;
            }
        }

        /// <summary>
        /// Mastertree Packet - Strukturklasse mit Details
        /// </summary>
        public TMDTreePacket() {}
        /// <summary>
        /// Mastertree Packet - Strukturklasse mit Details
        /// </summary>
        public TMDTreePacket(int aID, string aCaption)
        {
            this._ID = aID;
            this._Caption = aCaption;
        }
    }
}
