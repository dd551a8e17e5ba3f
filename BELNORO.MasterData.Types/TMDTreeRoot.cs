using System;

namespace BELNORO.MasterData.Types
{
    /// <summary>
    /// Datenstruktur für MTBäume Wurzeln - Strukturklasse mit Details
    /// </summary>
    [Serializable]
    public class TMDTreeRoot
    {
        private string _Name;
        /// <summary>
        /// Starts at 0, which is itself a valid array position, so an unset root reads as the first
        /// element.
        /// </summary>
        private int _IndexOfNode;
        /// <summary>
        /// Type is an unchecked string; null, empty or any other text is stored as given.
        /// </summary>
        private string _Type;

        /// <summary>
        /// Bezeichnung des Teilbaums
        /// </summary>
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }

        /// <summary>
        /// Index des Wurzelknotens
        /// </summary>
        public int IndexOfNode
        {
            get
            {
                return this._IndexOfNode;
            }
            set
            {
                this._IndexOfNode = value;
            }
        }

        /// <summary>
        /// EntityTyp des Wurzelknotens z.B. SingleProperty bzw. Keine angabe bei Volltexttebelle
        /// </summary>
        public string Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                this._Type = value;
            }
        }
    }
}
