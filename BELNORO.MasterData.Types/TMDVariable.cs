using System;

namespace BELNORO.MasterData.Types
{
    /// <summary>
    /// Variable - Strukturklasse mit Details
    /// </summary>
    [Serializable]
    public class TMDVariable : IComparable
    {
        private string _Caption;
        private string _Name;
        private string _Type;
        private string _Unit;
        private TMDFormula _Formula;
        /// <summary>
        /// The default bounds are the infinities, so there is no limit on either side until they
        /// are set.
        /// </summary>
        private double _UpperBound = double.PositiveInfinity;
        private double _LowerBound = double.NegativeInfinity;
        /// <summary>
        /// Index and sort position both start at -1 until assigned.
        /// </summary>
        private int _IndexOfProperty = -1;
        private int _Sort = -1;

        /// <summary>
        /// Bezeichnung des temporären Merkmals 
        /// </summary>
        public string Caption
        {
            get { return _Caption; }
            set { _Caption = value; }
        }

        /// <summary>
        /// Name der Variablen
        /// </summary>
        public string Name
        {
            // No setter. Only the string constructor sets Name; the parameterless constructor
            // leaves it null, and CompareTo then throws on Name.ToUpper().
            get { return _Name; }
        }

        /// <summary>
        /// Typ der Variablen
        /// </summary>
        public string Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        /// <summary>
        /// Maßeinheit des temporären Merkmals 
        /// </summary>
        public string Unit
        {
            get { return _Unit; }
            set { _Unit = value; }
        }

        /// <summary>
        /// eingebettete Formel
        /// </summary>
        public TMDFormula Formula
        {
            get { return _Formula; }
            set { _Formula = value; }
        }

        /// <summary>
        /// Variable - Strukturklasse mit Details
        /// </summary>
        public TMDVariable() { }

        /// <summary>
        /// Variable - Strukturklasse mit Details
        /// </summary>
        public TMDVariable(string aName)
        {
            _Name = aName;
        }
        /// <summary>
        /// Obere Grenze des temporären Merkmals
        /// </summary>
        public double UpperBound
        {
            get { return _UpperBound; }
            set { _UpperBound = value; }
        }
        /// <summary>
        /// Untere Grenze des temporären Merkmals
        /// </summary>
        public double LowerBound
        {
            get { return _LowerBound; }
            set { _LowerBound = value; }
        }
        /// <summary>
        /// IndexOfProperty
        /// </summary>
        public int IndexOfProperty
        {
            set { _IndexOfProperty = value; }
            get { return _IndexOfProperty; }
        }
        /// <summary>
        /// SortierKennzeichen in Preistabelle
        /// </summary>
        public int Sort
        {
            set { _Sort = value; }
            get { return _Sort; }
        }
        /// <summary>
        /// IComparable
        /// </summary>
        public int CompareTo(Object obj)
        {
            // A plain string is accepted as a lookup key. Only Name is upper-cased, so the
            // argument must already be in upper case. For example, "abc" against Name "abc" gives
            // a non-zero result.
            if (obj.GetType() == typeof(string))
            {
                return String.CompareOrdinal(Name.ToUpper(), (string)obj);
            }

            // Checked after the string case so both names and instances work; any other type
            // throws.
            if (obj.GetType() != this.GetType())
            {
                throw new ArgumentException("obj hat nicht denselben Typ wie diese Instanz.");
            }

            TMDVariable o = obj as TMDVariable;
            // Upper-casing both sides makes the order case-insensitive, e.g. "Length" and "LENGTH"
            // compare as 0. ToUpper uses the current culture, so the order can differ between
            // cultures.
            return String.CompareOrdinal(Name.ToUpper(), o.Name.ToUpper());
        }
    }
}
