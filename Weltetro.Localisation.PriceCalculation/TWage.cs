using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;

namespace Weltetro.Localisation.PriceCalculation
{
    /// <summary>
    /// Table Wage
    /// </summary>
    [Serializable]
    public class TWage : TTable
    {
        // column names
        private String _stateId;
        private String _craftId;
        private String _wage;

        #region initialize
        /// <summary>
        /// Base initialization. 
        /// </summary>
        private TWage() : base (ConfigurationManager.AppSettings.Get("Price_Table_Wage"))
        {
            // The state column is also used as the filter column in the DataTable constructor, so
            // it must be set first.
            _stateId = ConfigurationManager.AppSettings.Get("Price_Wage_StateId");
            _craftId = ConfigurationManager.AppSettings.Get("Price_Wage_CraftId");
            _wage = ConfigurationManager.AppSettings.Get("Price_Wage_Wage");
            // The order is state, craft, then wage.
            _ColumnNames = new String[] { _stateId, _craftId, _wage};
        }
        /// <summary>
        /// Initialize with DBConnection
        /// </summary>
        /// <param name="pConnection"></param>
        public TWage(DbConnection pConnection)
            : this()
        {
            // _ColumnNames is already filled by the private constructor.
            Initialize(pConnection, _ColumnNames);
        }
        /// <summary>
        /// Initialize with minimizedString
        /// </summary>
        /// <param name="pMinimizedString"></param>
        public TWage(String pMinimizedString)
            : this()
        {
            Initialize(pMinimizedString);
        }
        /// <summary>
        /// Initialize with a database table from check database
        /// </summary>
        /// <param name="pDataTable"></param>
        /// <param name="pStateId"></param>
        public TWage(DataTable pDataTable, String pStateId = null)
            : this()
        {
            // A null or empty state id passes null instead of an array. Otherwise exactly one
            // state id is passed as the filter value for the state column.
            Initialize(pDataTable, _stateId, String.IsNullOrEmpty(pStateId) ? null : new String[1] { pStateId });
        }
        /// <summary>
        /// Initialize with a given file
        /// </summary>
        /// <param name="pStream"></param>
        public TWage(Stream pStream)
            : this()
        {
            Initialize(pStream);
        }
        #endregion initialize

        #region Methods Wage
        /// <summary>
        /// Wage for given Craft in selected State
        /// </summary>
        /// <param name="pStateId"></param>
        /// <param name="pCraftId"></param>
        /// <returns></returns>
        public decimal w_S_C(String pStateId, String pCraftId)
        {
            // Both ids are escaped because each is placed inside its own quoted literal, and the
            // two conditions are joined by AND.
            return this.GetValue<decimal>(_stateId + "='" + EscapeLiteral(pStateId) + "' AND " + _craftId + "='" + EscapeLiteral(pCraftId) + "'", _wage);
        }

        private static String EscapeLiteral(String pValue)
        {
            // Single quotes are doubled so that a quote inside an id cannot end the literal early.
            // A null id stays null.
            return pValue == null ? null : pValue.Replace("'", "''");
        }
    }
        #endregion Methods Wage
}
