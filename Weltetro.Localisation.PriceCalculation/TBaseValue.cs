/*
 * Exposes calculation base values held as a key/value table, where each row pairs an identifier
 * column with a numeric value column. Both the column names and the identifier of each base value
 * come from app settings, read once per instance as the fields initialize and the private
 * constructor runs. Each public constructor chains to that private one, so _ColumnNames is set
 * before the inherited Initialize loads rows from a connection, DataTable, stream or minimized
 * string. Properties then filter by identifier on every access. Scalar properties return the
 * stored value divided by 100, while the min/mid/max triples come back as M3Vector with no
 * scaling.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;

namespace Weltetro.Localisation.PriceCalculation
{
    /// <summary>
    /// Tabelle fuer die Basisgroessen
    /// </summary>
    [Serializable]
    public class TBaseValue : TTable
    {
        // column names
        private readonly String _Id ;
        /// <summary>
        /// Both column names stay null until the private constructor assigns them; every property
        /// filter concatenates them, so they must be set before any lookup.
        /// </summary>
        private readonly String _Value ;

        /// <summary>
        /// Identifiers of the individual rows, one config key each; field initializers run before
        /// the base constructor call, so these are set by the time any constructor body executes,
        /// and a missing key gives null from AppSettings.Get.
        /// </summary>
        private readonly String _m = ConfigurationManager.AppSettings.Get("Price_BaseValue_m");
        private readonly String _fWmin = ConfigurationManager.AppSettings.Get("Price_BaseValue_f_W_min");
        private readonly String _fWmid = ConfigurationManager.AppSettings.Get("Price_BaseValue_f_W_mid");
        private readonly String _fWmax = ConfigurationManager.AppSettings.Get("Price_BaseValue_f_W_max");
        private readonly String _fW1 = ConfigurationManager.AppSettings.Get("Price_BaseValue_f_W_1");
        private readonly String _fW2 = ConfigurationManager.AppSettings.Get("Price_BaseValue_f_W_2");
        private readonly String _pW = ConfigurationManager.AppSettings.Get("Price_BaseValue_p_W");
        private readonly String _sM = ConfigurationManager.AppSettings.Get("Price_BaseValue_s_M");
        private readonly String _sU = ConfigurationManager.AppSettings.Get("Price_BaseValue_s_U");
        private readonly String _sO = ConfigurationManager.AppSettings.Get("Price_BaseValue_s_O");
        /// <summary>
        /// Each of the f_M, f_U and f_O triples needs three rows, read as min, mid and max in that
        /// order.
        /// </summary>
        private readonly String _fMmin = ConfigurationManager.AppSettings.Get("Price_BaseValue_f_M_min");
        private readonly String _fMmid = ConfigurationManager.AppSettings.Get("Price_BaseValue_f_M_mid");
        private readonly String _fMmax = ConfigurationManager.AppSettings.Get("Price_BaseValue_f_M_max");
        private readonly String _fUmin = ConfigurationManager.AppSettings.Get("Price_BaseValue_f_U_min");
        private readonly String _fUmid = ConfigurationManager.AppSettings.Get("Price_BaseValue_f_U_mid");
        private readonly String _fUmax = ConfigurationManager.AppSettings.Get("Price_BaseValue_f_U_max");
        private readonly String _fOmin = ConfigurationManager.AppSettings.Get("Price_BaseValue_f_O_min");
        private readonly String _fOmid = ConfigurationManager.AppSettings.Get("Price_BaseValue_f_O_mid");
        private readonly String _fOmax = ConfigurationManager.AppSettings.Get("Price_BaseValue_f_O_max");

        #region constructor
        /// <summary>
        /// Base initialization. 
        /// </summary>
        private TBaseValue()
            : base(ConfigurationManager.AppSettings.Get("Price_Table_BaseValues"))
        {
            // Set here rather than in initializers so that _ColumnNames below can list them; the
            // array order, id then value, is what Initialize receives in the connection case.
            _Id = ConfigurationManager.AppSettings.Get("Price_BaseValue_Id");
            _Value = ConfigurationManager.AppSettings.Get("Price_BaseValue_Value");
            _ColumnNames = new String[] { _Id, _Value };
        }

        /// <summary>
        /// Initialize with DBConnection
        /// </summary>
        /// <param name="pConnection"></param>
        public TBaseValue(DbConnection pConnection) : this()
        {
            // _ColumnNames was filled by this() before this body runs, so the column list is
            // complete.
            Initialize(pConnection, _ColumnNames);
        }
        /// <summary>
        /// Initialize with a database table from check database
        /// </summary>
        /// <param name="pDataTable"></param>
        public TBaseValue(DataTable pDataTable) : this()
        {
            // Takes the table as given, passing no key column and no key list, so no row
            // restriction is applied.
            Initialize(pDataTable, null, null);
        }
        /// <summary>
        /// Initialize with a given file
        /// </summary>
        /// <param name="pStream"></param>
        public TBaseValue(Stream pStream) : this()
        {
            Initialize(pStream);
        }
        /// <summary>
        /// Initialize with minimizedString
        /// </summary>
        /// <param name="pMinimizedString"></param>
        public TBaseValue(String pMinimizedString) : this()
        {
            Initialize(pMinimizedString);
        }
        #endregion constructor

        #region properties BaseValue
        /// <summary>
        /// Gesamtanzahl Stunden im Monat
        /// </summary>
        public decimal m
        {
            get
            {
                // Stored in hundredths: a stored 17300 yields 173.00; this class caches nothing,
                // so the lookup repeats on every get.
                return this.GetValue<decimal>(_Id + "='" + _m + "'", _Value) / 100.0M;
            }
        }
        /// <summary>
        /// tagesbezogene Kosten für gewerblichen Mitarbeiter in variabler Ausbctfsung - gesamt
        /// </summary>
        public M3Vector f_W
        {
            get
            {
                // Three separate lookups, min, mid and max, with no division by 100, unlike the
                // scalar properties.
                return new M3Vector(
                    this.GetValue<decimal>(_Id + "='" + _fWmin + "'", _Value),
                    this.GetValue<decimal>(_Id + "='" + _fWmid + "'", _Value),
                    this.GetValue<decimal>(_Id + "='" + _fWmax + "'", _Value));
            }
        }

        /// <summary>
        /// tagesbezogene Kosten für gewerblichen Mitarbeiter in variabler Ausbildung - 1. Beschaeftigungsmonat
        /// </summary>
        public decimal f_W_1
        {
            get
            {
                // Same hundredths scaling as m: a stored 250 returns 2.50.
                return this.GetValue<decimal>(_Id + "='" + _fW1 + "'", _Value) / 100.0M;
            }
        }

        /// <summary>
        /// Reads the row keyed by _fW2 and scales it by 1/100, like f_W_1.
        /// </summary>
        public decimal f_W_2
        {
            get
            {
                return this.GetValue<decimal>(_Id + "='" + _fW2 + "'", _Value) / 100.0M;
            }
        }

        public decimal p_W
        {
            get
            {
                // Reads the row keyed by _pW, scaled by 1/100.
                return this.GetValue<decimal>(_Id + "='" + _pW + "'", _Value) / 100.0M;
            }
        }
        /// <summary>
        /// Anteil der Materialkosten an der Bezugsgroesse
        /// </summary>
        public decimal s_M
        {
            get
            {
                // s_M, s_U and s_O are shares scaled from hundredths, so a stored 35 becomes 0.35.
                return this.GetValue<decimal>(_Id + "='" + _sM + "'", _Value) / 100.0M;
            }
        }
        /// <summary>
        /// Anteil Unternehmeranteil an der Bezugsgroesse
        /// </summary>
        public decimal s_U
        {
            get
            {
                return this.GetValue<decimal>(_Id + "='" + _sU + "'", _Value) / 100.0M;
            }
        }
        /// <summary>
        /// Anteil der Gemeinkosten an der Bezugsgroesse
        /// </summary>
        public decimal s_O
        {
            get
            {
                return this.GetValue<decimal>(_Id + "='" + _sO + "'", _Value) / 100.0M;
            }
        }
        /// <summary>
        /// Materialkostenfaktor
        /// </summary>
        public M3Vector f_M
        {
            get
            {
                // Unscaled min/mid/max triple, built the same way as f_W.
                return new M3Vector(
                    this.GetValue<decimal>(_Id + "='" + _fMmin + "'", _Value),
                    this.GetValue<decimal>(_Id + "='" + _fMmid + "'", _Value),
                    this.GetValue<decimal>(_Id + "='" + _fMmax + "'", _Value));
            }
        }
        /// <summary>
        ///  Beiwert des Schwierigkeitsfaktors für den Bereich Unternehmer
        /// </summary>
        public M3Vector f_U
        {
            get
            {
                // Same unscaled min/mid/max pattern, reading the three f_U rows.
                return new M3Vector(
                    this.GetValue<decimal>(_Id + "='" + _fUmin + "'", _Value),
                    this.GetValue<decimal>(_Id + "='" + _fUmid + "'", _Value),
                    this.GetValue<decimal>(_Id + "='" + _fUmax + "'", _Value));
            }
        }
        /// <summary>
        ///  Beiwert des Schwierigkeitsfaktors für den Bereich allgemeine Betriebskosten
        /// </summary>
        public M3Vector f_O
        {
            get
            {
                // Same unscaled min/mid/max pattern, reading the three f_O rows.
                return new M3Vector(
                    this.GetValue<decimal>(_Id + "='" + _fOmin + "'", _Value),
                    this.GetValue<decimal>(_Id + "='" + _fOmid + "'", _Value),
                    this.GetValue<decimal>(_Id + "='" + _fOmax + "'", _Value));
            }
        }
        #endregion properties BaseValue
    }
}
