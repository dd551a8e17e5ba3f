using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.IO;

namespace Weltetro.Localisation.PriceCalculation
{
    [Serializable]
    public class TState : TTable
    {
        private String _Id, _fWS1, _fWS2, _Caption, _CountryId;

        /// <summary>
        /// konstruktor tridy, naplni privatni instancni promenne, ktere nam pak jdou do base konstruktoru ziskat hodnoty z konfigurace pro cteni databazove tabulky
        /// </summary> 
        /// <remarks>tento konstruktor je pouze pomocny proto je private pro naplneni dalsiho konstruktoru </remarks>
        private TState() :
            base(System.Configuration.ConfigurationManager.AppSettings.Get("Price_Table_State"))
        {
            _Id = System.Configuration.ConfigurationManager.AppSettings.Get("Price_State_Id");
            _fWS1 = System.Configuration.ConfigurationManager.AppSettings.Get("Price_State_f_W_S_1");
            _fWS2 = System.Configuration.ConfigurationManager.AppSettings.Get("Price_State_f_W_S_2");
            _Caption = System.Configuration.ConfigurationManager.AppSettings.Get("Price_State_Caption");
            _CountryId = System.Configuration.ConfigurationManager.AppSettings.Get("Price_State_Country");
            // Column names are read from configuration here, so the chained this() call fills
            // _ColumnNames before any public constructor body uses it.
            _ColumnNames = new string[] { _Id, _fWS1, _fWS2, _Caption, _CountryId };
        }

        /// <summary>
        /// konstruktor tridy, nacte data z databaze
        /// </summary> 
        public TState(DbConnection pConnection) :
            this()
        {
            Initialize(pConnection, _ColumnNames);
        }

        /// <summary>
        /// konstruktor tridy, nacte data z minimalizovaneho retezce
        /// </summary> 
        public TState(String pMinimizedString) :
            this()
        {
            Initialize(pMinimizedString);
        }

        /// <summary>
        /// konstruktor tridy, nacte data z tabulky, pripadne jen pro dany stat
        /// </summary> 
        public TState(DataTable pDataTable, string pStateId = null) :
        this()
        {
            // A null or empty state id passes null rather than a one-element list, so no single
            // state is asked for.
            Initialize(pDataTable, _Id, String.IsNullOrEmpty(pStateId) ? null : new String[] { pStateId });
        }

        /// <summary>
        /// konstruktor tridy, nacte data ze streamu
        /// </summary> 
        public TState(Stream pStream) :
            this()
        {
            Initialize(pStream);
        }

        /// <summary>
        /// Doubles single quotes so the id can sit inside a quoted filter literal, e.g. O'Neil
        /// becomes O''Neil; null is treated as an empty string.
        /// </summary>
        private static string EscapeFilterValue(string pValue)
        {
            return (pValue ?? "").Replace("'", "''");
        }

        public decimal f_W_S_1(string pStateId)
        {
            return GetValue<decimal>(_Id + "='" + EscapeFilterValue(pStateId) + "'", _fWS1);
        }

        public decimal f_W_S_2(string pStateId)
        {
            return GetValue<decimal>(_Id + "='" + EscapeFilterValue(pStateId) + "'", _fWS2);
        }

        public string StateName(string pStateId)
        {
            // Trims the caption, the same way StateList trims names.
            return GetValue<string>(_Id + "='" + EscapeFilterValue(pStateId) + "'", _Caption).Trim();
        }

        /// <summary>
        /// pro danny parametr state kod vrati id zeme
        /// </summary>
        /// <param name="pStateId">id statu</param>
        /// <returns>String</returns>
        public string CountryId(string pStateId)
        {
            return GetValue<string>(_Id + "='" + EscapeFilterValue(pStateId) + "'", _CountryId);
        }

        /// <summary>
        /// seznam vsech statu
        /// </summary> 
        /// <remarks>vraci dictionary (id statu, nazev statu) </remarks>
        public System.Collections.Generic.Dictionary<string, string> StateList()
        {
            string lFilter = "";
            string[] lNames = GetValues<string>(lFilter, _Caption);
            string[] lIds = GetValues<string>(lFilter, _Id);

            var lStateList = new System.Collections.Generic.Dictionary<string, string>();
            for (int i = 0; i < lNames.Length; i++)
            {
                // Names and ids come from two separate lookups with the same filter, so pairing
                // them by index assumes both return rows in the same order. Add throws if two ids
                // are equal after trimming.
                lStateList.Add(lIds[i].Trim(), lNames[i].Trim());
            }

            return lStateList;

        }

        /// <summary>
        /// seznam statu dane zeme
        /// </summary> 
        /// <remarks> vraci dictionary (id statu, nazev statu) pouze pro predanou zemi </remarks>
        public System.Collections.Generic.Dictionary<string, string> StateList(string pCountryId)
        {
            // Keeps only states whose country column equals pCountryId, quoted and escaped like
            // the id lookups.
            string lFilter = _CountryId + "='" + EscapeFilterValue(pCountryId) + "'";
            string[] lNames = GetValues<string>(lFilter, _Caption);
            string[] lIds = GetValues<string>(lFilter, _Id);

            var lStateList = new System.Collections.Generic.Dictionary<string, string>();
            for (int i = 0; i < lNames.Length; i++)
            {
                lStateList.Add(lIds[i].Trim(), lNames[i].Trim());
            }

            return lStateList;

        }



    }

}
