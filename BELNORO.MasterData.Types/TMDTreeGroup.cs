/*
 * Represents a group in the master data tree, identified by catalog name, group type and ID, which
 * only the three-argument constructor sets. It stores the numbers of its parent and ancestor nodes
 * as plain int arrays, together with caption, annotation and extra info. CompareTo sorts groups by
 * catalog name, then type, then ID, and requires the other object to be of exactly this type.
 */
using System;

namespace BELNORO.MasterData.Types
{
    /// <summary>
    /// MasteratenBaum Gruppen - Strukturklasse mit Details
    /// </summary>
    [Serializable]
    public class TMDTreeGroup : IComparable
    {
        /// <summary>
        /// These arrays hold node numbers, not node objects. The class neither checks nor sorts
        /// them, and both stay null until assigned.
        /// </summary>
        private int[] _ParentNodeList;
        private int[] _AncestorNodeList;
        private int _ID;
        private string _Annotation;
        private string _CatalogName;
        private string _Caption;
        private string _GroupType;
        private TMDExtraInfo[] _ExtraInfoList;

        /// <summary>
        /// Datenstruktur mit Eltern Knotennummern
        /// </summary>
        public int[] ParentNodeList
        {
            get
            {
                return this._ParentNodeList;
            }
            set
            {
                this._ParentNodeList = value;
            }
        }

        /// <summary>
        /// Datenstruktur mit Vorfahren Knotennummern
        /// </summary>
        public int[] AncestorNodeList
        {
            get
            {
                return this._AncestorNodeList;
            }
            set
            {
                this._AncestorNodeList = value;
            }
        }

        /// <summary>
        /// Datenstruktur mit Extra-Info
        /// </summary>
        public TMDExtraInfo[] ExtraInfoList
        {
            get
            {
                return this._ExtraInfoList;
            }
            set
            {
                this._ExtraInfoList = value;
            }
        }

        /// <summary>
        /// Identifikator(ID) der Gruppe
        /// </summary>
        public int ID
        {
            get
            {
                return this._ID;
            }
        }

        /// <summary>
        /// Anmerkung
        /// </summary>
        public string Annotation
        {
            get
            {
                return this._Annotation;
            }
            set
            {
                this._Annotation = value;
            }
        }

        /// <summary>
        /// Katalogname
        /// </summary>
        public string CatalogName
        {
            get
            {
                return this._CatalogName;
            }
        }

        /// <summary>
        /// Caption
        /// </summary>
        public string Caption
        {
            get
            {
                return this._Caption;
            }
            set
            {
                this._Caption = value;
            }
        }

        /// <summary>
        /// Typ
        /// </summary>
        public string GroupType
        {
            get
            {
                return this._GroupType;
            }
        }

        /// <summary>
        /// MasterData-Elemente Struktur-Klasse mit Details
        /// </summary>
        public TMDTreeGroup() { }

        /// <summary>
        /// MasterData-Elemente Struktur-Klasse mit Details
        /// </summary>
        public TMDTreeGroup(string aCatalogName, string aGroupType, int aID)
        {
            // CatalogName and GroupType have no setters, so these assignments fix the sort keys
            // for the object's lifetime. The parameterless constructor leaves them null.
            this._CatalogName = aCatalogName;
            this._GroupType = aGroupType;
            this._ID = aID;
        }

        /// <summary>
        /// IComparable
        /// </summary>
        public int CompareTo(Object obj)
        {
            if (obj.GetType() != this.GetType())
            {
                throw new ArgumentException("obj hat nicht denselben Typ wie diese Instanz.");
            }
            TMDTreeGroup o = obj as TMDTreeGroup;

            // This calls CompareTo on this instance's own strings, so this object's CatalogName
            // and GroupType must be non-null. A null value on the other object sorts before this
            // one. Unlike TMDSubGroup, which uses string.Compare, both comparisons here are
            // culture-sensitive instance calls.
            int erg = this._CatalogName.CompareTo(o._CatalogName);
            if (erg != 0)
                return erg;

            erg = this._GroupType.CompareTo(o._GroupType);
            if (erg != 0)
                return erg;

            // Example: ("K", "G", 4) against ("K", "G", 9) ties on both strings, so comparing 4
            // with 9 gives a negative result.
            return this._ID.CompareTo(o._ID);
        }
    }
}
