/*
 * Holds one element of a specification, identified by a position ID and a sort index. It carries
 * flags for the element's kind, its short and long texts, catalog data and the results of
 * comparing text complements. The setters keep two pairs of flags exclusive: Hinweis against
 * Position, and Frei against STLB. Four read-only properties each combine one flag from each pair.
 * Many setters are internal, so only code in the same assembly can fill in texts, complement lists
 * and status flags, while any caller can set the kind flags, Kurztext, OZ and the catalog fields.
 */
using System;
using System.Collections.Generic;

namespace SBCheck.Model
{
    /// <summary>
    /// Mutable holder whose identity fields are fixed at construction; every other field starts at
    /// false, an empty string or an empty list.
    /// </summary>
    public class GAEBElement
    {
        #region private members

        /// <summary>
        /// Has no setter, so the sort index passed to the constructor can never change afterwards.
        /// </summary>
        private int _SortIndex = 0;
        private bool _IstHinweis = false;
        private bool _IstPosition = false;
        private bool _IstSTLB = false;
        private bool _IstFrei = false;
        private bool _HatTextergaenzung = false;
        private bool _IstTextComplementUnComplete = false;
        private bool _IstLangtextAenderung = false;
        private bool _IstKurztextAenderung = false;
        private bool _IstUnvollstaendig = false;
        private bool _IstNichtAktuell = false;
        private bool _IstSTLBNumericUnComplete = false;
        private string _PositionID = string.Empty;
        private string _Kurztext = string.Empty;
        private string _Langtext = string.Empty;
        /// <summary>
        /// Starts as an empty list rather than null, so callers can enumerate it without a null
        /// check unless the internal setter assigns null.
        /// </summary>
        private List<int> _NumericTextComplementArtChrIdents = new List<int>();
        private string _OZ = string.Empty;
        private string _Katalogname = string.Empty;
        private string _KatalogVersion = string.Empty;

        private List<Position_TextComplementStrings> _TextComplementStrings = new List<Position_TextComplementStrings>();

        private string _STLBKurztext = string.Empty;
        private string _STLBLangtext = string.Empty;

        #endregion

        #region constructors
        public GAEBElement(string positionID, int sortIndex)
        {
            // Rejects null, empty and whitespace-only IDs alike, all with ArgumentNullException;
            // for example "  " throws even though it is not null.
            if (string.IsNullOrWhiteSpace(positionID)) { throw new ArgumentNullException("positionID"); }
            _PositionID = positionID;
            _SortIndex = sortIndex;
        }

        #endregion

        #region public properties

        public string PositionID
        {
            get
            {
                return _PositionID;
            }
        }

        public int Sortindex
        {
            get
            {
                return _SortIndex;
            }
        }

        /// <summary>
        /// Setting true clears IstPosition. Setting false leaves IstPosition untouched, so both
        /// flags can be false but the setters never leave both true.
        /// </summary>
        public bool IstHinweis
        {
            get
            {
                return _IstHinweis;
            }
            set
            {
                if(value)
                {
                    _IstPosition = false;
                }
                _IstHinweis = value;
            }
        }

        public bool IstPosition
        {
            get
            {
                return _IstPosition;
            }
            set
            {
                if (value)
                {
                    _IstHinweis = false;
                }
                _IstPosition = value;
            }
        }

        /// <summary>
        /// Mirrors the Hinweis/Position rule for Frei and STLB: setting one true clears the other,
        /// and setting one false changes only itself.
        /// </summary>
        public bool IstFrei
        {
            get
            {
                return _IstFrei;
            }
            set
            {
                if (value)
                {
                    _IstSTLB = false;
                }
                _IstFrei = value;
            }
        }

        public bool IstSTLB
        {
            get
            {
                return _IstSTLB;
            }
            set
            {
                if (value)
                {
                    _IstFrei = false;
                }
                _IstSTLB = value;
            }
        }


        /// <summary>
        /// Each of these four derived flags needs one flag from each exclusive pair. If IstHinweis
        /// is true but neither IstFrei nor IstSTLB was set, all four return false.
        /// </summary>
        public bool IstFreierHinweis
        {
            get
            {
                return _IstHinweis && _IstFrei;
            }
        }

        public bool IstFreiePosition
        {
            get
            {
                return _IstPosition && _IstFrei;
            }
        }

        public bool IstSTLBPosition
        {
            get
            {
                return _IstPosition && _IstSTLB;
            }
        }

        public bool IstSTLBHinweis
        {
            get
            {
                return _IstHinweis && _IstSTLB;
            }
        }

        /// <summary>
        /// Stored independently of TextComplementStrings, so it is not recomputed from that list's
        /// count and the two can disagree.
        /// </summary>
        public bool HatTextergaenzungen
        {
            get
            {
                return _HatTextergaenzung;
            }
            set
            {
                _HatTextergaenzung = value;
            }
        }

        public bool IstTextComplementUnComplete
        {
            get
            {
                return _IstTextComplementUnComplete;
            }
            internal set
            {
                _IstTextComplementUnComplete = value;
            }
        }

        /// <summary>
        /// The getter returns the live list, so callers can add or remove entries even though only
        /// the assembly can replace the list.
        /// </summary>
        public List<Position_TextComplementStrings> TextComplementStrings
        {
            get
            {
                return _TextComplementStrings;
            }
            // Assigns the reference as given, with no null check or copy.
            internal set
            {
                _TextComplementStrings = value;
            }
        }

        public List<int> NumericTextComplementArtChrIdents
        {
            get
            {
                return _NumericTextComplementArtChrIdents;
            }
            internal set
            {
                _NumericTextComplementArtChrIdents = value;
            }
        }

        public string Kurztext
        {
            get
            {
                return _Kurztext;
            }
            set
            {
                _Kurztext = value;
            }
        }

        /// <summary>
        /// Unlike Kurztext, the long text can only be set from inside the assembly.
        /// </summary>
        public string Langtext
        {
            get
            {
                return _Langtext;
            }
            internal set
            {
                _Langtext = value;
            }
        }

        public string OZ
        {
            get
            {
                return _OZ;
            }
            set
            {
                _OZ = value;
            }
        }

        public string Katalogname
        {
            get
            {
                return _Katalogname;
            }
            set
            {
                _Katalogname = value;
            }
        }

        public string Katalogversion
        {
            get
            {
                return _KatalogVersion;
            }
            set
            {
                _KatalogVersion = value;
            }
        }

        public bool IstLangtextAenderung
        {
            get
            {
                return _IstLangtextAenderung;
            }
            internal set
            {
                _IstLangtextAenderung = value;
            }
        }

        public bool IstKurztextAenderung
        {
            get
            {
                return _IstKurztextAenderung;
            }
            internal set
            {
                _IstKurztextAenderung = value;
            }
        }

        /// <summary>
        /// These STLB texts are stored apart from Kurztext and Langtext, so an element can carry
        /// both versions side by side.
        /// </summary>
        public string STLBKurztext
        {
            get
            {
                return _STLBKurztext;
            }
            internal set
            {
                _STLBKurztext = value;
            }
        }

        public string STLBLangtext
        {
            get
            {
                return _STLBLangtext;
            }
            internal set
            {
                _STLBLangtext = value;
            }
        }

        /// <summary>
        /// Like the other status flags below, it is only stored here and never derived from the
        /// texts or lists of this class.
        /// </summary>
        public bool IstSTLBNumericUnComplete
        {
            get
            {
                return _IstSTLBNumericUnComplete;
            }
            internal set
            {
                _IstSTLBNumericUnComplete = value;
            }
        }

        public bool IstUnvollstaendig
        {
            get
            {
                return _IstUnvollstaendig;
            }
            internal set
            {
                _IstUnvollstaendig = value;
            }
        }

        public bool IstNichtAktuell
        {
            get
            {
                return _IstNichtAktuell;
            }
            internal set
            {
                _IstNichtAktuell = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// One text complement, keyed by ArtChrIdent. It holds paired GAEB and STLB strings for the
    /// kind, caption and tail, so the two sources can be compared field by field.
    /// </summary>
    public class Position_TextComplementStrings
    {
        public int ArtChrIdent { get; set; }
        /// <summary>
        /// Each string property defaults to null, not an empty string.
        /// </summary>
        public string MarkLblString { get; set; }
        public string GAEBKindString { get; set; }
        public string STLBKindString { get; set; }
        public string GAEBComplCaptionString { get; set; }
        public string STLBComplCaptionString { get; set; }
        public string GAEBComplTailString { get; set; }
        public string STLBComplTailString { get; set; }

        /// <summary>
        /// Starts true and is never recomputed here, so it only becomes false when a caller
        /// explicitly sets it after changing the strings.
        /// </summary>
        public bool IsAllIdentic { get; set; } = true;//Flag represents whether GAEBKindString,STLBKindString,GAEBComplCaptionString,STLBComplCaptionString,GAEBComplTailString,STLBComplTailString all Identic 
    }

}
