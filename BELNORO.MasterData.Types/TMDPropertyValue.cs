using System;
using System.Collections;

namespace BELNORO.MasterData.Types
{
    /// <summary>
    /// Merkmal - Wert - Strukturklasse mit Details
    /// </summary>
    [Serializable]
    public class TMDPropertyValue : IComparable
    {
        /// <summary>
        /// All list fields start null and are never allocated here; readers must treat null as an
        /// empty list.
        /// </summary>
        private TMDDescriptorInfo[] _DescriptorInfoList;
        private TMDScorePointerDIN276[] _DIN276ScorePointerList;
        private TMDExtraInfo[] _ExtraInfoList;
        private TMDFormulaPointer[] _FormulaPointerList;
        private TMDFormulaPointerSubGroup[] _FormulaPointerSubGroupList;
        private TMDNormInfo[] _NormInfoList;
        private TMDScorePointerSubGroup[] _MDSubGroupScorePointerList;
        private TMDScorePointerSubGroupValue[] _MDSubGroupPropertyValueScorePointerList;
        /// <summary>
        /// ArticleArray is null until assigned; its length is whatever the builder of the BitArray
        /// chose.
        /// </summary>
        private BitArray _ArticleArray;
        private bool _LineBreak;
        private bool _IsSumDescr;
        private bool _IsSubDescr;
        /// <summary>
        /// NaN marks "no constant set". Every comparison with NaN is false, even NaN == NaN, so
        /// test with double.IsNaN.
        /// </summary>
        private double _VariableValue = double.NaN;
        /// <summary>
        /// _ID has no setter; only the int constructor assigns it, and the parameterless
        /// constructor leaves 0.
        /// </summary>
        private int _ID;
        private int _SortValueAuto;
        private int _SortValueView;
        private string _Annotation;
        private string _LongText;
        private string _ShortTextItem;
        private string _ShortTextScreen;
        private string _PriceTabHeader;
        private string _PriceTabText;
        private TMDExclusions _Exclusions;

        /// <summary>
        /// Array mit Verweisen von den Merkmalswerten auf Schlagworte
        /// </summary>
        public TMDDescriptorInfo[] DescriptorInfoList
        {
            get
            {
                return this._DescriptorInfoList;
            }
            set
            {
                this._DescriptorInfoList = value;
            }
        }

        /// <summary>
        /// Array mit Verweisen von den Merkmalswerten auf Raumgruppen
        /// </summary>
        public TMDScorePointerDIN276[] DIN276ScorePointerList
        {
            get
            {
                return this._DIN276ScorePointerList;
            }
            set
            {
                this._DIN276ScorePointerList = value;
            }
        }

        /// <summary>
        /// Array mit Verweisen von den Merkmalswerten auf Ausschlussinformationen
        /// </summary>
        public TMDExclusions Exclusions
        {
            // Exclusions is a single object, unlike the array lists, and is null until set.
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
        /// Array mit Verweisen von den Merkmalswerten auf zusätzliche Informationen 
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
        /// Array mit Verweisen von den Merkmalswerten auf allgemeine Merkmalswert-Formeln
        /// </summary>
        public TMDFormulaPointer[] FormulaPointerList
        {
            get
            {
                return this._FormulaPointerList;
            }
            set
            {
                this._FormulaPointerList = value;
            }
        }

        /// <summary>
        /// Array mit Verweisen von den Merkmalswerten auf Merkmalswert-Formeln für Raumgruppen
        /// </summary>
        public TMDFormulaPointerSubGroup[] FormulaPointerSubGroupList
        {
            get
            {
                return this._FormulaPointerSubGroupList;
            }
            set
            {
                this._FormulaPointerSubGroupList = value;
            }
        }

        /// <summary>
        /// Array mit Verweisen von den Merkmalswerten auf Norminformationen
        /// </summary>
        public TMDNormInfo[] NormInfoList
        {
            get
            {
                return this._NormInfoList;
            }
            set
            {
                this._NormInfoList = value;
            }
        }

        /// <summary>
        /// Array mit Verweisen von den Merkmalswerten auf Punktinformationen für Raumgruppen
        /// </summary>
        public TMDScorePointerSubGroup[] MDSubGroupScorePointerList
        {
            get
            {
                return this._MDSubGroupScorePointerList;
            }
            set
            {
                this._MDSubGroupScorePointerList = value;
            }
        }

        /// <summary>
        /// Array mit Verweisen von den Merkmalswerten auf Punktinformationen für Raumgruppenwerte
        /// </summary>
        public TMDScorePointerSubGroupValue[] MDSubGroupPropertyValueScorePointerList
        {
            get
            {
                return this._MDSubGroupPropertyValueScorePointerList;
            }
            set
            {
                this._MDSubGroupPropertyValueScorePointerList = value;
            }
        }

        /// <summary>
        /// BitArray für die zugehöre Artikel
        /// </summary>
        public BitArray ArticleArray
        {
            get
            {
                return this._ArticleArray;
            }
            set
            {
                this._ArticleArray = value;
            }
        }

        /// <summary>
        /// Zeilenumbruch in Wertauswahl legen
        /// </summary>
        public bool LineBreak
        {
            get
            {
                return this._LineBreak;
            }
            set
            {
                this._LineBreak = value;
            }
        }

        /// <summary>
        /// ID des Merkmalswertes
        /// </summary>
        public int ID
        {
            // With no setter, the key used by CompareTo cannot change while the object sits in a
            // sorted array.
            get
            {
                return this._ID;
            }
        }

        /// <summary>
        /// Sortierkennzeichen für die Merkmalswerte
        /// </summary>
        public int SortValueAuto
        {
            // SortValueAuto and SortValueView are separate orderings. CompareTo uses neither, so
            // sorting these objects ignores both.
            get
            {
                return this._SortValueAuto;
            }
            set
            {
                this._SortValueAuto = value;
            }
        }

        /// <summary>
        /// Sortierkennzeichen für die Merkmalswerte in der Anzeige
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
        /// Merkmalswert Anmerkung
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
        /// Merkmalswert SummenKennzeichen
        /// </summary>
        public bool IsSumDescr
        {
            // IsSumDescr and IsSubDescr are independent flags. Both can be true at once, since no
            // setter clears the other.
            get
            {
                return this._IsSumDescr;
            }
            set
            {
                this._IsSumDescr = value;
            }
        }

        /// <summary>
        /// Merkmalswert SubPosLangtext-Kennzeichen
        /// </summary>
        public bool IsSubDescr
        {
            get
            {
                return this._IsSubDescr;
            }
            set
            {
                this._IsSubDescr = value;
            }
        }

        /// <summary>
        /// LangtextPostion des Merkmalwertes (für Preistabelle)
        /// </summary>
        public string LongText
         {
            get
            {
                return this._LongText;
            }
            set
            {
                this._LongText = value;
            }
        }

        /// <summary>
        /// Kurztext für Preistabellen
        /// </summary>
        public string ShortTextItem
        {
            get
            {
                return this._ShortTextItem;
            }
            set
            {
                this._ShortTextItem = value;
            }
        }

        /// <summary>
        /// ShortTextScreen des Merkmalswertes
        /// </summary>
        public string ShortTextScreen
        {
            get
            {
                return this._ShortTextScreen;
            }
            set
            {
                this._ShortTextScreen = value;
            }
        }

        /// <summary>
        /// Merkmalswert Konstante
        /// </summary>
        public double VariableValue
        {
            // Returns NaN when no constant was ever assigned.
            get
            {
                return this._VariableValue;
            }
            set
            {
                this._VariableValue = value;
            }
        }

        /// <summary>
        /// Merkmalswert Tabellen-Info: Überschrift
        /// </summary>
        public string PriceTabHeader
        {
            get
            {
                return this._PriceTabHeader;
            }
            set
            {
                this._PriceTabHeader = value;
            }
        }

        /// <summary>
        /// Merkmalswert Tabellen-Info: Text
        /// </summary>
        public string PriceTabText
        {
            get
            {
                return this._PriceTabText;
            }
            set
            {
                this._PriceTabText = value;
            }
        }

        /// <summary>
        /// Merkmal-Wert-Strukturklasse mit Details
        /// </summary>
        public TMDPropertyValue() { }

        /// <summary>
        /// Merkmal-Wert-Strukturklasse mit Details
        /// </summary>
        public TMDPropertyValue(int aID)
        {
            // Only this constructor sets the ID; it takes any int, including duplicates and
            // negatives.
            this._ID = aID;
        }

        /// <summary>
        /// IComparable
        /// </summary>
        public int CompareTo(Object obj)
        {
            // Exact type match, so subclasses are rejected. A null obj throws
            // NullReferenceException before this check.
            if (obj.GetType() != this.GetType())
            {
                throw new ArgumentException("obj hat nicht denselben Typ wie diese Instanz.");
            }
            TMDPropertyValue o = obj as TMDPropertyValue;

            // Orders by ID; two values with the same ID compare as 0, so their relative order
            // after sorting is not fixed.
            return this._ID.CompareTo(o._ID);
        }
    }
}
