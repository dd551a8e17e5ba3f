using System;

namespace BELNORO.MasterData.Types
{
    /// <summary>
    /// Merkmal - Strukturklasse mit Details
    /// </summary>
    [Serializable]
    public class TMDProperty : IComparable
    {
        private TMDExclusions _Exclusions;
        private TMDExtraInfo[] _ExtraInfoList;
        private TMDPropertyValue[] _MDPropertyValueList;
        private bool _IsRequired;
        private bool _IsSecondary;
        private bool _ShowArticle;
        private int _PropertyID;
        private int _PropertyIndex;
        private int _SortValueLongText;
        private int _SortValueView;
        private string _Annotation;
        private string _Caption;
        private string _IndexCaption;
        private string _LongTextBody;
        private string _LongTextCaption;
        private string _LongTextTail;
        private string _Type;
        private string _Unit;
        //Initialisierung setzen, da es auch 0 als gültigen Wert geben kann!
        private bool _IsVisible = true;
        /// <summary>
        /// These three start at -1 so a real 0 can be told apart from an unset value. For example,
        /// VariableIndex 0 refers to the first variable.
        /// </summary>
        private int _SmeSet = -1;
        private int _SortValuePriceTable = -1;
        private int _VariableIndex = -1;

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public TMDProperty() { }

        /// <summary>
        /// StandardKonstruktor
        /// </summary>
        public TMDProperty(int aPropertyID, int aPropertyIndex)
        {
            this._PropertyID = aPropertyID;
            this._PropertyIndex = aPropertyIndex;
        }

        /// <summary>
        /// Datenstruktur mit Meta-Informationen
        /// </summary>
        public TMDExclusions Exclusions
        {
            get
            {
                return this._Exclusions;
            }
            set
            {
                this._Exclusions = value;
            }
        }

        /// <summary>
        /// Datenstruktur mit Extra-Informationen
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
        /// Datenstruktur mit den möglichen Merkmalswerten
        /// </summary>
        public TMDPropertyValue[] MDPropertyValueList
        {
            get
            {
                return this._MDPropertyValueList;
            }
            set
            {
                this._MDPropertyValueList = value;
            }
        }

        /// <summary>
        /// Kennzeichen, ob es sich um ein Pflichtmerkmal("=") handelt.
        /// </summary>
        public bool IsRequired
        {
            get
            {
                return this._IsRequired;
            }
            set
            {
                this._IsRequired = value;
            }
        }
        /// <summary>
        /// Ist dieses Merkmal sichtbar?
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return _IsVisible;
            }
            set
            {
                _IsVisible = value;
            }
        }

        /// <summary>
        /// Kennzeichen, ob es sich um ein Zusatzmerkmal("+") handelt.
        /// </summary>
        public bool IsSecondary
        {
            get
            {
                return this._IsSecondary;
            }
            set
            {
                this._IsSecondary = value;
            }
        }

        /// <summary>
        /// Kennzeichen, ob es sich um ein Textergänzungsmerkmal handelt.
        /// </summary>
        public bool IsTextComplement
        {
            get
            {
                // True only when the value list is null. An empty array still counts as a
                // selection property.
                return (MDPropertyValueList == null);
            }
        }
        /// <summary>
        /// Kennzeichen ob speziell bei diesem Merkmal die Artikelzuordnung eingeblendet werden soll.
        /// </summary>
        public bool ShowArticle
        {
            get
            {
                return this._ShowArticle;
            }
            set
            {
                this._ShowArticle = value;
            }
        }

        /// <summary>
        /// Merkmal-ID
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
        /// Merkmal Gruppen Liste, die die darauffolgenden Merkmale zusammenfasst.
        /// </summary>
        public Int32 SmeSet
        {
            get
            {
                return _SmeSet;
            }
            set
            {
                _SmeSet = value;
            }
        }

        /// <summary>
        /// Sortierkennzeichen für die Merkmalswerte in der automatischen Anzeige
        /// </summary>
        public int SortValueLongText
        {
            get
            {
                return this._SortValueLongText;
            }
            set
            {
                this._SortValueLongText = value;
            }
        }

        /// <summary>
        /// Sortierkennzeichen für die Merkmalswerte in der Preisübersicht
        /// </summary>
        public int SortValuePriceTable
        {
            get
            {
                return _SortValuePriceTable;
            }
            set
            {
                _SortValuePriceTable = value;
            }
        }

        /// <summary>
        /// Sortierkennzeichen für die Merkmale in der Anzeige
        /// </summary>
        public int SortValueView
        {
            get
            {
                return this._SortValueView;
            }
            set
            {
                this._SortValueView = value;
            }
        }
        /// <summary>
        /// Merkmalsanmerkung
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
        /// Bezeichnung des Merkmals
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
        /// Merkmal Index Bezeichnung
        /// </summary>
        public string IndexCaption
        {
            get
            {
                return _IndexCaption;
            }
            set
            {
                _IndexCaption = value;
            }
        }
        /// <summary>
        /// Merkmal Textergänzung - Text
        /// </summary>
        public string LongTextBody
        {
            get
            {
                return this._LongTextBody;
            }
            set
            {
                this._LongTextBody = value;
            }
        }
        /// <summary>
        /// Merkmal Textergänzung - Darstellung
        /// </summary>
        public string LongTextCaption
        {
            get
            {
                return this._LongTextCaption;
            }
            set
            {
                this._LongTextCaption = value;
            }
        }
        /// <summary>
        /// Abschnitt? - Zusatztexte
        /// </summary>
        public string LongTextTail
        {
            get
            {
                return this._LongTextTail;
            }
            set
            {
                this._LongTextTail = value;
            }
        }
        /// <summary>
        /// Typ des Merkmals - Zahl, Freitext oder Auswahl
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
        /// <summary>
        /// Maßeinheit des Merkmals
        /// </summary>
        public string Unit
        {
            get
            {
                return this._Unit;
            }
            set
            {
                this._Unit = value;
            }
        }
        /// <summary>
        /// Index der Merkmalsvariablen für die Preisberechnung
        /// </summary>
        public int VariableIndex
        {
            get
            {
                return _VariableIndex;
            }
            set
            {
                _VariableIndex = value;
            }
        }
        /// <summary>
        /// IComparable
        /// </summary>
        public int CompareTo(Object obj)
        {
            // obj must be exactly TMDProperty. A subclass throws ArgumentException, and a null obj
            // throws NullReferenceException at GetType.
            if (obj.GetType() != this.GetType())
            {
                throw new ArgumentException("obj hat nicht denselben Typ wie diese Instanz.");
            }
            TMDProperty o = obj as TMDProperty;

            int erg = _PropertyID.CompareTo(o._PropertyID);
            if (erg != 0)
                return erg;

            return _PropertyIndex.CompareTo(o._PropertyIndex);
        }
    }
}
