using System;

namespace BELNORO.MasterData.Types
{
    /// <summary>
    /// EditLogBuch-Eintrag - Strukturklasse mit Details
    /// </summary>
    [Serializable]
    public class TMDGroupChangeLogEntry : IComparable
    {
        /// <summary>
        /// LogBuch-Eintrag - Strukturklasse mit Details
        /// </summary>
        public TMDGroupChangeLogEntry() {}
        /// <summary>
        /// LogBuch-Eintrag - Strukturklasse mit Details
        /// </summary>
        public TMDGroupChangeLogEntry(Guid aId)
        {
            // The parameterless constructor leaves Id at Guid.Empty; only this constructor gives
            // the entry an identity, and Id stays settable afterwards.
            Id = aId;
        }

        /// <summary>
        /// Identifikator
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Nutzerkennziffer
        /// </summary>
        public string ChangeUsername { get; set; }

        /// <summary>
        /// Bezeichnung
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// interner EintragsTyp?
        /// </summary>
        public bool IsInternal { get; set; }

        /// <summary>
        /// EintragsDatum
        /// </summary>
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Quellenangabe
        /// </summary>
        public string Quellenangabe { get; set; }

        /// <summary>
        /// IComparable
        /// </summary>
        public int CompareTo(Object obj)
        {
            // Exact type match: an instance of a subclass and one of this class never compare. A
            // null obj throws NullReferenceException here, not ArgumentException.
            if (obj.GetType() != this.GetType())
            {
                throw new ArgumentException("obj hat nicht denselben Typ wie diese Instanz.");
            }
            TMDGroupChangeLogEntry o = obj as TMDGroupChangeLogEntry;

            // Orders by Id only, so a sorted log comes out in Guid order, not by CreationDate.
            return this.Id.CompareTo(o.Id);
        }
    }
}
