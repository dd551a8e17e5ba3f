/*
 * Describes one sub-group entry of a catalog, keyed by catalog name, group type, a database ID and
 * a group index; only the four-argument constructor can set these keys. It also carries a sort
 * value, index texts, and arrays of property-value links and variables. CompareTo orders instances
 * by the four keys in turn, so sorting an array of them groups entries by catalog, then by type.
 */
using System;

namespace BELNORO.MasterData.Types
{
    /// <summary>
    /// Zur Klasse gehörige Informationen - Strukturklasse mit Details
    /// </summary>
    [Serializable]
    public class TMDSubGroup : IComparable
    {
        /// <summary>
        /// Both arrays stay null until assigned because the class never creates them. Code reading
        /// PropertyValueList or VariableList must handle null as well as empty.
        /// </summary>
        private TMDSubGroupPropertyValue[] _PropertyValueList;
        private TMDVariable[] _VariableList;
        /// <summary>
        /// These four key fields have getters only, so after construction they never change and an
        /// entry keeps its place in a sorted list. SortValue, IndexCaption and IndexName are not
        /// used by CompareTo.
        /// </summary>
        private int _ID;
        private int _GroupIndex;
        private int _SortValue;
        private string _CatalogName;
        private string _GroupType;
        private string _IndexCaption;
        private string _IndexName;

        /// <summary>
        /// Datenstruktur mit Merkmal-Wert-Infos
        /// </summary>
        public TMDSubGroupPropertyValue[] PropertyValueList
        {
            get
            {
                return this._PropertyValueList;
            }
            set
            {
                this._PropertyValueList = value;
            }
        }

        /// <summary>
        /// Variablenliste mit Variable
        /// </summary>
        public TMDVariable[] VariableList
        {
            get
            {
                return this._VariableList;
            }
            set
            {
                this._VariableList = value;
            }
        }

        /// <summary>
        /// DBID des Eintrags
        /// </summary>
        public int ID
        {
            get
            {
                return this._ID;
            }
        }

        /// <summary>
        /// Index des Eintrags
        /// </summary>
        public int GroupIndex
        {
            get
            {
                return this._GroupIndex;
            }
        }

        /// <summary>
        /// Sortierwert
        /// </summary>
        public int SortValue
        {
            get
            {
                return this._SortValue;
            }
            set
            {
                this._SortValue = value;
            }
        }

        /// <summary>
        /// Name des Katalogs
        /// </summary>
        public string CatalogName
        {
            get
            {
                return this._CatalogName;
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
        /// Bezeichnungsindex
        /// </summary>
        public string IndexCaption
        {
            get
            {
                return this._IndexCaption;
            }
            set
            {
                this._IndexCaption = value;
            }
        }

        /// <summary>
        /// Name für Index
        /// </summary>
        public string IndexName
        {
            get
            {
                return this._IndexName;
            }
            set
            {
                this._IndexName = value;
            }
        }

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public TMDSubGroup() { }

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public TMDSubGroup(string aCatalogName, string aGroupType, int aID, int aGroupIndex)
        {
            this._CatalogName = aCatalogName;
            this._GroupType = aGroupType;
            this._ID = aID;
            this._GroupIndex = aGroupIndex;
        }

        /// <summary>
        /// IComparable
        /// </summary>
        public int CompareTo(Object obj)
        {
            // obj must be non-null and of exactly this type. An instance of a subclass counts as a
            // different type and is rejected with ArgumentException.
            if (obj.GetType() != this.GetType())
            {
                throw new ArgumentException("obj hat nicht denselben Typ wie diese Instanz.");
            }
            TMDSubGroup o = obj as TMDSubGroup;

            // string.Compare is culture-sensitive and places a null string before any non-null
            // one, so entries without a catalog name or type sort first rather than throwing.
            int erg = string.Compare(this._CatalogName, o._CatalogName);
            if (erg != 0)
                return erg;

            erg = string.Compare(this._GroupType, o._GroupType);
            if (erg != 0)
                return erg;

            // Example: ("A", "X", 5, 2) against ("A", "X", 5, 3) ties on name, type and ID, so the
            // group index decides and the result is negative.
            erg = this._ID.CompareTo(o._ID);
            if (erg != 0)
                return erg;
            return this._GroupIndex.CompareTo(o._GroupIndex);
        }
    }
}
