/*
 * Represents a node in the master data tree with an ID, caption, annotation, extra info, its
 * parent node numbers and a set of child pointers. Each TMDTreeChildPointer carries an IsGroup
 * flag and a list index, so one node can reference both group children and node children.
 * CompareTo orders nodes by ID alone.
 */
using System;

namespace BELNORO.MasterData.Types
{
    /// <summary>
    /// MasterData-Elemente Struktur-Klasse mit Details
    /// </summary>
    [Serializable]
    public class TMDTreeNode : IComparable
    {
        private int[] _ParentNodeList;
        /// <summary>
        /// Children may be nodes or groups, while ParentNodeList holds plain ints. Both arrays
        /// remain null until assigned.
        /// </summary>
        private TMDTreeChildPointer[] _ChildNodeList;
        private TMDExtraInfo[] _ExtraInfoList;
        private int _ID;
        /// <summary>
        /// Stored as given; nothing in this class counts groups, so the value is only as current as
        /// the code that last set it.
        /// </summary>
        private int _ReachableGroups;
        private string _Annotation;
        private string _Caption;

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
        /// Datenstruktur mit Kind Knotennummern
        /// </summary>
        public TMDTreeChildPointer[] ChildNodeList
        {
            get
            {
                return this._ChildNodeList;
            }
            set
            {
                this._ChildNodeList = value;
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
        /// Identifikator(ID) des Knotens
        /// </summary>
        public int ID
        {
            get
            {
                return this._ID;
            }
        }

        /// <summary>
        /// Anzahl erreichbarer Gruppen
        /// </summary>
        public int ReachableGroups
        {
            get
            {
                return this._ReachableGroups;
            }
            set
            {
                this._ReachableGroups = value;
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
        /// MasterData-Elemente Struktur-Klasse mit Details
        /// </summary>
        public TMDTreeNode() { }

        /// <summary>
        /// MasterData-Elemente Struktur-Klasse mit Details
        /// </summary>
        public TMDTreeNode(int aID)
        {
            this._ID = aID;
        }

        /// <summary>
        /// IComparable
        /// </summary>
        public int CompareTo(Object obj)
        {
            // obj must be non-null and exactly a TMDTreeNode, otherwise an exception is thrown.
            if (obj.GetType() != this.GetType())
            {
                throw new ArgumentException("obj hat nicht denselben Typ wie diese Instanz.");
            }
            TMDTreeNode o = obj as TMDTreeNode;

            // Only the ID is compared, so two nodes with equal IDs but different captions or
            // children compare as 0.
            return this._ID.CompareTo(o._ID);
        }
    }
}
