/*
 * Serializable record for one group: its identity (type and ID), captions and texts, per-day
 * rates, and arrays of properties, variables, sub-groups, norm infos, descriptor infos, extra
 * infos, article formula pointers and change-log entries. Only GroupType and ID come from the
 * two-argument constructor; everything else is set through properties after construction. Groups
 * sort by GroupType and then by ID, so a sorted array keeps each type together. A jagged
 * PriceTable is stored alongside two property indexes that default to -1.
 */
using System;

namespace BELNORO.MasterData.Types {
    [Serializable]
    public class TMDGroup : System.IComparable {
        int _ID;
        int _NumberOfArticles;
        /// <summary>
        /// Level starts at 1, not 0, so a group built with either constructor has level 1 until it
        /// is changed.
        /// </summary>
        float _Level = 1; //default ist 1
        string _Annotation; string _GroupType; string _Caption;
        string _WorkCategoryLongText;
        string _WorkCategoryShortText;
        TMDArticleFormulaPointer[] _ArticleFormulaPointerList;
        TMDDescriptorInfo[] _DescriptorInfoList;
        TMDDIN276[] _DIN276List;
        /// <summary>
        /// A single entry held apart from DIN276List; nothing here requires it to appear in that
        /// list.
        /// </summary>
        Types.TMDDIN276 _GlobaleDIN276fuerKE2;
        TMDExtraInfo[] _ExtraInfoList;
        TMDProperty[] _MDPropertyList;
        TMDNormInfo[] _NormInfoList;
        TMDSubGroup[] _MDSubGroupList;
        TMDVariable[] _VariableList;
        TMDGroupChangeLogEntry[] _ChangeLog;
        bool _IsRemark;
        float _AVRPerWorkDay;
        float _MaterialPerWorkDay;
        float _OperationHoursPerWorkDay;
        float _WageHoursPerOperationHour;
        /// <summary>
        /// -1 marks that no index has been set, so callers must check for it before indexing with
        /// the value.
        /// </summary>
        int _IndexOfPriceProperty1 = -1;
        int _IndexOfPriceProperty2 = -1;
        /// <summary>
        /// Jagged: each row is its own TMDPriceinfo array, and rows may differ in length or be
        /// null.
        /// </summary>
        TMDPriceinfo[][] _PriceTable;
        public TMDArticleFormulaPointer[] ArticleFormulaPointerList {
            get { return _ArticleFormulaPointerList; }
            set { _ArticleFormulaPointerList = value; }
        }
        public TMDDescriptorInfo[] DescriptorInfoList {
            get { return _DescriptorInfoList; }
            set { _DescriptorInfoList = value; }
        }
        public TMDDIN276[] DIN276List {
            get { return _DIN276List; }
            set { _DIN276List = value; }
        }
        public Types.TMDDIN276 GlobaleDIN276fuerKE2 {
            get { return _GlobaleDIN276fuerKE2; }
            set { _GlobaleDIN276fuerKE2 = value; }
        }
        public TMDExtraInfo[] ExtraInfoList {
            get { return _ExtraInfoList; }
            set { _ExtraInfoList = value; }
        }
        public TMDProperty[] MDPropertyList {
            get { return _MDPropertyList; }
            set { _MDPropertyList = value; }
        }
        public TMDNormInfo[] NormInfoList {
            get { return _NormInfoList; }
            set { _NormInfoList = value; }
        }
        public TMDSubGroup[] MDSubGroupList {
            get { return _MDSubGroupList; }
            set { _MDSubGroupList = value; }
        }
        public TMDVariable[] VariableList {
            get { return _VariableList; }
            set { _VariableList = value; }
        }
        public TMDGroupChangeLogEntry[] ChangeLog {
            get { return _ChangeLog; }
            set { _ChangeLog = value; }
        }
        public bool IsRemark {
            get { return _IsRemark; }
            set { _IsRemark = value; }
        }
        public float AVRPerWorkDay {
            get { return _AVRPerWorkDay; }
            set { _AVRPerWorkDay = value; }
        }
        public float Level {
            get { return _Level; }
            set { _Level = value; }
        }
        public float MaterialPerWorkDay {
            get { return _MaterialPerWorkDay; }
            set { _MaterialPerWorkDay = value; }
        }
        public float OperationHoursPerWorkDay {
            get { return _OperationHoursPerWorkDay; }
            set { _OperationHoursPerWorkDay = value; }
        }
        public float WageHoursPerOperationHour {
            get { return _WageHoursPerOperationHour; }
            set { _WageHoursPerOperationHour = value; }
        }
        /// <summary>
        /// No setter: ID and GroupType come from the constructor or from deserialization, so a
        /// parameterless instance keeps ID 0 and a null GroupType.
        /// </summary>
        public int ID {
            get { return _ID; }
        }
        /// <summary>
        /// A stored count that is set on its own; nothing here ties it to the length of
        /// ArticleFormulaPointerList.
        /// </summary>
        public int NumberOfArticles {
            get { return _NumberOfArticles; }
            set { _NumberOfArticles = value; }
        }
        public string Annotation {
            get { return _Annotation; }
            set { _Annotation = value; }
        }
        public string Caption {
            get { return _Caption; }
            set { _Caption = value; }
        }
        public string GroupType {
            get { return _GroupType; }
        }
        public string WorkCategoryLongText {
            get { return _WorkCategoryLongText; }
            set { _WorkCategoryLongText = value; }
        }
        public string WorkCategoryShortText {
            get { return _WorkCategoryShortText; }
            set { _WorkCategoryShortText = value; }
        }
        public int IndexOfPriceProperty1 {
            get { return _IndexOfPriceProperty1; }
            set { _IndexOfPriceProperty1 = value; }
        }
        public int IndexOfPriceProperty2 {
            get { return _IndexOfPriceProperty2; }
            set { _IndexOfPriceProperty2 = value; }
        }
        public TMDPriceinfo[][] PriceTable {
            get { return _PriceTable; }
            set { _PriceTable = value; }
        }
        //Konstruktoren
        public TMDGroup() {
        }
        /// <summary>
        /// The only code path that sets GroupType and ID, which CompareTo relies on.
        /// </summary>
        public TMDGroup(string aGroupType, int aID) {
            _GroupType = aGroupType;
            _ID = aID;
        }

        //Methoden
        public int CompareTo(object obj) {
            // Exact-type check: obj must be non-null and a TMDGroup, not a subclass.
            if (obj.GetType() != GetType()) {
                throw new ArgumentException("obj hat nicht denselben Typ wie diese Instanz.");
            }
            TMDGroup md = (obj as TMDGroup);
            // Culture-sensitive compare on GroupType, which must be non-null on this side; for
            // example ("A", 9) sorts before ("B", 1), and ("A", 2) sorts before ("A", 9).
            int erg = _GroupType.CompareTo(md._GroupType);
            if (erg != 0) {
                return erg;
            }
            return _ID.CompareTo(md._ID);

        }
    }
}

//### END OF FILE , do not write after this comment ###
