using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;

namespace Weltetro.Localisation.PriceCalculation
{
    /// <summary>
    /// Tabelle Craft
    /// </summary>
    [Serializable]
    public class TCraft : TTable
    {
        // column names
        private readonly String _id ;
        private readonly String _fPC ;
        private readonly String _fSEC ;

        #region constructor
        /// <summary>
        /// Base initialization. 
        /// </summary>
        private TCraft()
            : base(ConfigurationManager.AppSettings.Get("Price_Table_Craft"))
        {
            // These settings are set before Initialize is called, because the public constructors
            // chain through here.
            _id = ConfigurationManager.AppSettings.Get("Price_Craft_Id");
            _fPC = ConfigurationManager.AppSettings.Get("Price_Craft_f_P_C");
            _fSEC = ConfigurationManager.AppSettings.Get("Price_Craft_f_SE_C");
            // The Id column comes first, followed by the two value columns read by f_P_C and
            // f_SE_C.
            _ColumnNames = new String[] { _id, _fPC, _fSEC };
        }
        /// <summary>
        /// Initialize with DBConnection
        /// </summary>
        /// <param name="pConnection"></param>
        public TCraft(DbConnection pConnection) : this()
        {
            Initialize(pConnection, _ColumnNames);
        }
        /// <summary>
        /// Initialize with minimizedString
        /// </summary>
        /// <param name="pMinimizedString"></param>
        public TCraft(String pMinimizedString) : this()
        {
            Initialize(pMinimizedString);
        }
        /// <summary>
        /// Initialize with a database table from check database
        /// </summary>
        /// <param name="pDataTable"></param>
        public TCraft(DataTable pDataTable) : this()
        {
            Initialize(pDataTable, null, null);
        }
        /// <summary>
        /// Initialize with a given file
        /// </summary>
        /// <param name="pStream"></param>
        public TCraft(Stream pStream) : this()
        {
            Initialize(pStream);
        }
        #endregion constructor

        #region methods craft
        /// <summary>
        /// Standardlohnstundensatz
        /// </summary>
        /// <param name="pCraftId"></param>
        /// <returns></returns>
        public decimal f_P_C(String pCraftId)
        {
            // The craft id is escaped because it is placed inside a quoted filter literal.
            return this.GetValue<decimal>(_id + "='" + EscapeLiteral(pCraftId) + "'", _fPC);
        }
        /// <summary>
        /// Anzahl der Direktlohnempfaenger
        /// </summary>
        /// <param name="pCraftId"></param>
        /// <returns></returns>
        public decimal f_SE_C(String pCraftId)
        {
            return this.GetValue<decimal>(_id + "='" + EscapeLiteral(pCraftId) + "'", _fSEC);
        }

        private static String EscapeLiteral(String pValue)
        {
            // Single quotes are doubled so that an id such as O'Neil becomes O''Neil and stays
            // inside the literal. A null id stays null, and concatenating null gives an empty
            // literal.
            return pValue == null ? null : pValue.Replace("'", "''");
        }
        #endregion methods craft
    }
}
