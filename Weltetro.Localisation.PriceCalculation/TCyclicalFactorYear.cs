using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;

namespace Weltetro.Localisation.PriceCalculation
{
    /// <summary>
    /// Tabelle fuer zyklischen Kostenfaktor f_(P,H).
    /// </summary>
    [Serializable]
    public class TCyclicalFactorYear : TTable
    {
        private readonly String _Id;
        private readonly String _fPY;

        #region initialize
        /// <summary>
        /// Base initialization. 
        /// </summary>
        private TCyclicalFactorYear()
            : base(ConfigurationManager.AppSettings.Get("Price_Table_Year"))
        {
            // Both column names are set before any public constructor body calls Initialize.
            _Id = ConfigurationManager.AppSettings.Get("Price_Year_Id");
            _fPY = ConfigurationManager.AppSettings.Get("Price_Year_f_P_Y");
            _ColumnNames = new String[]{
                _Id,
                _fPY
            };
        }

        /// <summary>
        /// Initialize with DBConnection
        /// </summary>
        /// <param name="pConnection"></param>
        public TCyclicalFactorYear(DbConnection pConnection)
            : this()
        {
            // _ColumnNames is already filled by the private constructor.
            Initialize(pConnection, _ColumnNames);
        }
        /// <summary>
        /// Initialize with minimizedString
        /// </summary>
        /// <param name="pMinimizedString"></param>
        public TCyclicalFactorYear(String pMinimizedString)
            : this()
        {
            Initialize(pMinimizedString);
        }
        /// <summary>
        /// Initialize with a database table from check database
        /// </summary>
        /// <param name="pDataTable"></param>
        public TCyclicalFactorYear(DataTable pDataTable)
            : this()
        {
            // No filter column or values are passed for this source.
            Initialize(pDataTable, null, null);
        }
        /// <summary>
        /// Initialize with a given file
        /// </summary>
        /// <param name="pStream"></param>
        public TCyclicalFactorYear(Stream pStream)
            : this()
        {
            Initialize(pStream);
        }
        #endregion initialize

        #region Methods CyclicalFactorYear

        /// <summary>
        /// Makes the adjustment by year for a day given in the chosen year
        /// </summary>
        /// <param name="pYear"></param>
        /// <returns></returns>
        public decimal f_P_Y(int pYear)
        {
            // The year is written as its decimal text, so 2 gives Id='2'. An int needs no quote
            // escaping. Values outside the table are passed on to GetValue unchecked.
            return this.GetValue<decimal>(_Id + "='" + pYear + "'", _fPY);
        }

        #endregion Methods CyclicalFactorYear
    }
}
